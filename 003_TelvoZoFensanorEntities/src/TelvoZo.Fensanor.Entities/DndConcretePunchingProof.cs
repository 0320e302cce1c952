/*
 * Holds the values of one punching proof as a flat set of settable properties, with no logic or
 * validation of its own. The DataContract and DataMember attributes let DataContractSerializer
 * write and read an instance. Each member is stored under the given Name and in ascending Order.
 * Outside code fills in every value and reads it back.
 */
using System.Runtime.Serialization;
namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// DataContract makes serialization opt-in, so only members marked DataMember below are written
    /// or read.
    /// </summary>
    [DataContract]
    public class DndConcretePunchingProof : Proof
    {
        /// <summary>
        /// Name fixes the stored element name, so renaming a property does not change the
        /// serialized form. Order sets the member's position among this class's members.
        /// </summary>
        [DataMember(Name = "A_cx", Order = 1)]
        public double A_cx { get; set; }

        [DataMember(Name = "A_cy", Order = 2)]
        public double A_cy { get; set; }

        [DataMember(Name = "A_slx", Order = 3)]
        public double A_slx { get; set; }

        [DataMember(Name = "A_sly", Order = 4)]
        public double A_sly { get; set; }

        [DataMember(Name = "Alpha_cc", Order = 5)]
        public double Alpha_cc { get; set; }

        [DataMember(Name = "B_x", Order = 6)]
        public double B_x { get; set; }

        [DataMember(Name = "B_y", Order = 7)]
        public double B_y { get; set; }

        [DataMember(Name = "Beta", Order = 8)]
        public double Beta { get; set; }

        [DataMember(Name = "C_Rdc", Order = 9)]
        public double C_Rdc { get; set; }

        [DataMember(Name = "C_Rkc", Order = 10)]
        public double C_Rkc { get; set; }

        [DataMember(Name = "C_nom", Order = 11)]
        public double C_nom { get; set; }

        [DataMember(Name = "C_nom_side", Order = 12)]
        public double C_nom_side { get; set; }

        [DataMember(Name = "D", Order = 13)]
        public double D { get; set; }

        [DataMember(Name = "D_l", Order = 14)]
        public double D_l { get; set; }

        [DataMember(Name = "D_q", Order = 15)]
        public double D_q { get; set; }

        [DataMember(Name = "Delta_V_Ed", Order = 16)]
        public double Delta_V_Ed { get; set; }

        [DataMember(Name = "Delta_V_Rd_c", Order = 17)]
        public double Delta_V_Rd_c { get; set; }

        [DataMember(Name = "E_l", Order = 18)]
        public double E_l { get; set; }

        [DataMember(Name = "E_r", Order = 19)]
        public double E_r { get; set; }

        [DataMember(Name = "F_cd", Order = 20)]
        public double F_cd { get; set; }

        [DataMember(Name = "F_ck", Order = 21)]
        public double F_ck { get; set; }

        [DataMember(Name = "F_yd", Order = 22)]
        public double F_yd { get; set; }

        [DataMember(Name = "F_yk", Order = 23)]
        public double F_yk { get; set; }

        [DataMember(Name = "Gamma_c", Order = 24)]
        public double Gamma_c { get; set; }

        [DataMember(Name = "Gamma_s", Order = 25)]
        public double Gamma_s { get; set; }

        [DataMember(Name = "H", Order = 26)]
        public double H { get; set; }

        /// <summary>
        /// The members are not marked IsRequired, so an element missing on read leaves its property
        /// at the default value: false here, and 0 for the doubles.
        /// </summary>
        [DataMember(Name = "IsDynamicLoadAmplitude", Order = 27)]
        public bool IsDynamicLoadAmplitude { get; set; }

        [DataMember(Name = "K", Order = 28)]
        public double K { get; set; }

        [DataMember(Name = "L_c", Order = 29)]
        public double L_c { get; set; }

        /// <summary>
        /// N_l and N_q are uint, so unlike the double members they cannot hold negative or
        /// fractional values.
        /// </summary>
        [DataMember(Name = "N_l", Order = 30)]
        public uint N_l { get; set; }

        [DataMember(Name = "N_q", Order = 31)]
        public uint N_q { get; set; }

        [DataMember(Name = "Nu_min", Order = 32)]
        public double Nu_min { get; set; }

        /// <summary>
        /// Order 42 makes this element the last one written, after V_Rd_c, even though it is
        /// declared here. Changing Order, not moving the declaration, changes where it appears.
        /// </summary>
        [DataMember(Name = "Prefactor_Nu_Min", Order = 42)]
        public double Prefactor_Nu_Min { get; set; }

        /// <summary>
        /// When this element is missing on read, the property keeps its type's default value.
        /// </summary>
        [DataMember(Name = "ProofNorm", Order = 33)]
        public FensanorDndPunchingProofNorm ProofNorm { get; set; }

        [DataMember(Name = "Rho_l", Order = 34)]
        public double Rho_l { get; set; }

        [DataMember(Name = "Rho_l1", Order = 35)]
        public double Rho_l1 { get; set; }

        [DataMember(Name = "Rho_l2", Order = 36)]
        public double Rho_l2 { get; set; }

        [DataMember(Name = "Rho_lx", Order = 37)]
        public double Rho_lx { get; set; }

        [DataMember(Name = "Rho_ly", Order = 38)]
        public double Rho_ly { get; set; }

        [DataMember(Name = "U", Order = 39)]
        public double U { get; set; }

        /// <summary>
        /// Nothing here compares V_Ed with V_Rd_c or limits either to a range; any double,
        /// including NaN, is accepted.
        /// </summary>
        [DataMember(Name = "V_Ed", Order = 40)]
        public double V_Ed { get; set; }

        [DataMember(Name = "V_Rd_c", Order = 41)]
        public double V_Rd_c { get; set; }

        /// <summary>
        /// DataContractSerializer does not run this constructor when reading, so setup added here
        /// would not reach deserialized instances.
        /// </summary>
        public DndConcretePunchingProof()
        {
        }
    }
}
