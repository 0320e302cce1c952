/*
 * Extends Proof with a flat set of double values carried as a data contract, so
 * DataContractSerializer writes and reads them as named elements whose sequence is fixed by each
 * member's Order.
 */
using System.Runtime.Serialization;
using torronia.Toolkit.Collections;

namespace TelvoZo.Fensanor.Entities
{
	/// <summary>
	/// Only members marked DataMember are serialized; members inherited from the base come before
	/// these, and among these the Order values, not the declaration order, set the sequence.
	/// </summary>
	[DataContract]
	public class SiaConcreteLongReinfProof : Proof
	{
        /// <summary>
        /// IsRequired is left at false, so a value missing from incoming data leaves its property
        /// at 0.
        /// </summary>
        [DataMember(Name = "A_cx", Order = 1)]
        public double A_cx { get; set; }
        [DataMember(Name = "A_slx", Order = 2)]
        public double A_slx { get; set; }
        [DataMember(Name = "B_w", Order = 3)]
        public double B_w { get; set; }
        [DataMember(Name = "B_x", Order = 4)]
        public double B_x { get; set; }
        [DataMember(Name = "C_nom", Order = 5)]
        public double C_nom { get; set; }
        [DataMember(Name = "D", Order = 6)]
        public double D { get; set; }
        [DataMember(Name = "D_l", Order = 7)]
        public double D_l { get; set; }
        [DataMember(Name = "D_s", Order = 8)]
        public double D_s { get; set; }
        [DataMember(Name = "E", Order = 9)]
        public double E { get; set; }
        [DataMember(Name = "F_ck", Order = 10)]
        public double F_ck { get; set; }
        [DataMember(Name = "F_sd", Order = 11)]
        public double F_sd { get; set; }
        [DataMember(Name = "F_sk", Order = 12)]
        public double F_sk { get; set; }
        [DataMember(Name = "Gamma_c", Order = 13)]
        public double Gamma_c { get; set; }
        [DataMember(Name = "Gamma_s", Order = 14)]
        public double Gamma_s { get; set; }
        [DataMember(Name = "H", Order = 15)]
        public double H { get; set; }
        [DataMember(Name = "L_c", Order = 16)]
        public double L_c { get; set; }
        /// <summary>
        /// Serialized under the name M_Rd rather than the property name, so payloads must use M_Rd.
        /// </summary>
        [DataMember(Name = "M_Rd", Order = 17)]
        public double M_Rd_line { get; set; }
        [DataMember(Name = "N_l", Order = 18)]
        public double N_l { get; set; }
        [DataMember(Name = "V_Ed_line", Order = 19)]
        public double V_Ed_line { get; set; }
        /// <summary>
        /// Order 25 places V_Rd last, after Z (24), although it is declared before V_Rd_line (20).
        /// </summary>
        [DataMember(Name = "V_Rd", Order = 25)]
        public double V_Rd { get; set; }
        [DataMember(Name = "V_Rd_line", Order = 20)]
        public double V_Rd_line { get; set; }
        [DataMember(Name = "Rho_x", Order = 21)]
        public double Rho_x { get; set; }
        [DataMember(Name = "Tau_cd", Order = 22)]
        public double Tau_cd { get; set; }
        [DataMember(Name = "V_Ed", Order = 23)]
        public double V_Ed { get; set; }
        [DataMember(Name = "Z", Order = 24)]
        public double Z { get; set; }
    }
}
