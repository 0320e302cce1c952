using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Provides the data for the record of the verification of the concrete punching of slabs in building construction.
    /// </summary>
    [DataContract]
    public class EnConcretePunchingProof : Proof
    {
        /// <summary>
        /// Additional dimension x of the supporting area (see figure 0).
        /// </summary>
        [DataMember(Name = "A_cx", Order = 1)]
        public double A_cx { get; set; }

        /// <summary>
        /// Additional dimension y of the supporting area (see figure 0).
        /// </summary>
        [DataMember(Name = "A_cy", Order = 2)]
        public double A_cy { get; set; }

        /// <summary>
        /// Dimension x of the completely loaded surface for testing in case of shear force load on the slab.
        /// </summary>
        [DataMember(Name = "A_slx", Order = 3)]
        public double A_slx { get; set; }

        /// <summary>
        /// Dimension y of the completely loaded surface for testing in case of shear force load on the slab.
        /// </summary>
        [DataMember(Name = "A_sly", Order = 4)]
        public double A_sly { get; set; }

        /// <summary>
        /// φ, α_cc (Nationale Anlage)
        /// </summary>
        [DataMember(Name = "Alpha_cc", Order = 5)]
        public double Alpha_cc { get; set; }

        /// <summary>
        /// Dimension x of the supporting area.
        /// </summary>
        [DataMember(Name = "B_x", Order = 6)]
        public double B_x { get; set; }

        /// <summary>
        /// Dimension y of the supporting area.
        /// </summary>
        [DataMember(Name = "B_y", Order = 7)]
        public double B_y { get; set; }

        /// <summary>
        /// factor for the increase of the end reaction around the punching (1.10 switched off; 1.15 torsion; 1.40 deflection)
        /// </summary>
        [DataMember(Name = "Beta", Order = 8)]
        public double Beta { get; set; }

        /// <summary>
        /// The Name and Order in each DataMember fix the key and position in serialized data.
        /// Renaming the property leaves stored data readable, but changing Name or Order does not.
        /// </summary>
        [DataMember(Name = "C_Rdc", Order = 9)]
        public double C_Rdc { get; set; }

        /// <summary>
        /// The Order values are unique across the class. Serialized output follows these numbers,
        /// not the order of declaration. For example, E_r carries Order 37, so it is written after
        /// V_Rd_c even though it is declared before F_cd.
        /// </summary>
        [DataMember(Name = "C_Rkc", Order = 10)]
        public double C_Rkc { get; set; }

        /// <summary>
        /// concrete cover of the first longitudinal reinforcement
        /// </summary>
        [DataMember(Name = "C_nom", Order = 11)]
        public double C_nom { get; set; }

        /// <summary>
        /// Concrete cover of the first longitudinal reinforcement for bars that are positioned at the side
        /// </summary>
        [DataMember(Name = "C_nom_side", Order = 12)]
        public double C_nom_side { get; set; }

        /// <summary>
        /// Height of the slab.
        /// </summary>
        [DataMember(Name = "D", Order = 13)]
        public double D { get; set; }

        /// <summary>
        /// Diameter of the anti-punch reinforcement.
        /// </summary>
        [DataMember(Name = "D_l", Order = 14)]
        public double D_l { get; set; }

        /// <summary>
        /// Diameter of the longitudinal rebars (might it be a mean value).
        /// </summary>
        [DataMember(Name = "D_q", Order = 15)]
        public double D_q { get; set; }

        /// <summary>
        /// Spacing between the circumferential reinforcement.
        /// </summary>
        [DataMember(Name = "E_l", Order = 16)]
        public double E_l { get; set; }

        /// <summary>
        /// Interval between the anti-punch reinforcement rows perpendicular to the edge i.e. parallel to the y axis.
        /// </summary>
        [DataMember(Name = "E_r", Order = 37)]
        public double E_r { get; set; }

        /// <summary>
        /// This is stored exactly as assigned. The class derives no member from any other, so this
        /// value is not updated when another strength or factor member changes.
        /// </summary>
        [DataMember(Name = "F_cd", Order = 17)]
        public double F_cd { get; set; }

        /// <summary>
        /// Characteristic value of the cylinder compressive strength of the concrete.
        /// </summary>
        [DataMember(Name = "F_ck", Order = 18)]
        public double F_ck { get; set; }

        /// <summary>
        /// Design value of the steel yield strength.
        /// </summary>
        [DataMember(Name = "F_yd", Order = 19)]
        public double F_yd { get; set; }

        /// <summary>
        /// Characteristic value of the steel yield strength.
        /// </summary>
        [DataMember(Name = "F_yk", Order = 20)]
        public double F_yk { get; set; }

        /// <summary>
        /// Γ_c , Gamma_c
        /// </summary>
        [DataMember(Name = "Gamma_c", Order = 21)]
        public double Gamma_c { get; set; }

        /// <summary>
        /// Γ_s , Gamma_s
        /// </summary>
        [DataMember(Name = "Gamma_s", Order = 22)]
        public double Gamma_s { get; set; }

        /// <summary>
        /// Height of the centre of gravity of the anti-punch reinforcement above the upper face of the slab.
        /// </summary>
        [DataMember(Name = "H", Order = 23)]
        public double H { get; set; }

        /// <summary>
        /// Compression zone height.
        /// </summary>
        [DataMember(Name = "K", Order = 24)]
        public double K { get; set; }

        /// <summary>
        /// The next two members are uint, so serialized data holding a negative or fractional value
        /// for them cannot be read into this type.
        /// </summary>
        [DataMember(Name = "L_c", Order = 25)]
        public double L_c { get; set; }

        /// <summary>
        /// Number of stirrups which intersect a straight line from a load plateau edge.
        /// </summary>
        [DataMember(Name = "N_l", Order = 26)]
        public uint N_l { get; set; }

        /// <summary>
        /// Number of longitudinal rebars at the edge.
        /// </summary>
        [DataMember(Name = "N_q", Order = 27)]
        public uint N_q { get; set; }

        /// <summary>
        /// ν,min, InnereSicht_kappa_min (Nationale Anlage)
        /// </summary>
        [DataMember(Name = "Nu_min", Order = 36)]
        public double Nu_min { get; set; }

        /// <summary>
        /// ρl, p_l (Nationale Anlage)
        /// </summary>
        [DataMember(Name = "Rho_l", Order = 28)]
        public double Rho_l { get; set; }

        /// <summary>
        /// Reinforcement ratio of the tensioned longitudinal reinforcement ρl1.
        /// </summary>
        [DataMember(Name = "Rho_l1", Order = 29)]
        public double Rho_l1 { get; set; }

        /// <summary>
        /// Reinforcement ratio of the tensioned longitudinal reinforcement above ρl2.
        /// </summary>
        [DataMember(Name = "Rho_l2", Order = 30)]
        public double Rho_l2 { get; set; }

        /// <summary>
        /// Reinforcement ratio of the tensioned longitudinal reinforcement ρlx.
        /// </summary>
        [DataMember(Name = "Rho_lx", Order = 31)]
        public double Rho_lx { get; set; }

        /// <summary>
        /// Reinforcement ratio of the tensioned longitudinal reinforcement ρly.
        /// </summary>
        [DataMember(Name = "Rho_ly", Order = 32)]
        public double Rho_ly { get; set; }

        /// <summary>
        /// Clear spacing between the inner sides of reinforcing steel bar.
        /// </summary>
        [DataMember(Name = "U", Order = 33)]
        public double U { get; set; }

        /// <summary>
        /// V_Ed, V_sd (Nationale Anlage)
        /// </summary>
        [DataMember(Name = "V_Ed", Order = 34)]
        public double V_Ed { get; set; }

        /// <summary>
        /// Orders 36 to 38 belong to Nu_min, E_r and Prefactor_Nu_Min. These are written after this
        /// member wherever they are declared. A new member should take 39 or higher to keep every
        /// existing position.
        /// </summary>
        [DataMember(Name = "V_Rd_c", Order = 35)]
        public double V_Rd_c { get; set; }

        /// <summary>
        /// Prefactor_Nu_Min (not existent in Nationale Anlage!)
        /// </summary>
        [DataMember(Name = "Prefactor_Nu_Min", Order = 38)]
        public double Prefactor_Nu_Min { get; set; }

        /// <summary>
        /// DataContractSerializer does not run this constructor when it reads an instance. Setup
        /// placed here would not reach deserialized objects, and members missing from the data keep
        /// their default of zero.
        /// </summary>
        public EnConcretePunchingProof()
        {
        }
    }
}
