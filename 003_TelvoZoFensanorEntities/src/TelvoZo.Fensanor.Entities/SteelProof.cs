/*
 * Holds one set of steel proof values as a serializable record that extends Proof with twenty-two
 * double properties and no logic of its own. Each property is an auto-property with no validation
 * or change notification, so callers fill it by plain assignment and any double, including NaN or
 * a negative number, is stored as given. Each DataMember fixes the serialized name to the
 * property's current spelling and gives an order from 1 to 22, which sets the element sequence in
 * the output.
 */
using torronia.Toolkit.Infrastructure;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class SteelProof : Proof
    {
        [DataMember(Name = "D_ab", Order = 1)]
        public double D_ab { get; set; }
        [DataMember(Name = "D_k", Order = 2)]
        public double D_k { get; set; }
        [DataMember(Name = "D_o", Order = 3)]
        public double D_o { get; set; }
        [DataMember(Name = "F_Stroke_Mu_L", Order = 4)]
        public double F_Stroke_Mu_L { get; set; }
        [DataMember(Name = "F_Stroke_Mu_Q", Order = 5)]
        public double F_Stroke_Mu_Q { get; set; }
        [DataMember(Name = "F_sp", Order = 6)]
        public double F_sp { get; set; }
        [DataMember(Name = "F_yk", Order = 7)]
        public double F_yk { get; set; }
        [DataMember(Name = "F_yk_ab", Order = 8)]
        public double F_yk_ab { get; set; }
        [DataMember(Name = "Gamma_s", Order = 9)]
        public double Gamma_s { get; set; }
        [DataMember(Name = "L_acb", Order = 10)]
        public double L_acb { get; set; }
        [DataMember(Name = "V_Ed", Order = 11)]
        public double V_Ed { get; set; }
        [DataMember(Name = "V_Rd_1", Order = 12)]
        public double V_Rd_1 { get; set; }
        [DataMember(Name = "V_Rd_2", Order = 13)]
        public double V_Rd_2 { get; set; }
        [DataMember(Name = "V_Rd_ab", Order = 14)]
        public double V_Rd_ab { get; set; }
        [DataMember(Name = "V_Rd_el", Order = 15)]
        public double V_Rd_el { get; set; }
        [DataMember(Name = "V_Rd_s", Order = 16)]
        public double V_Rd_s { get; set; }
        [DataMember(Name = "V_pl_Rd", Order = 17)]
        public double V_pl_Rd { get; set; }
        [DataMember(Name = "W_pl", Order = 18)]
        public double W_pl { get; set; }
        [DataMember(Name = "X", Order = 19)]
        public double X { get; set; }
        [DataMember(Name = "Z", Order = 20)]
        public double Z { get; set; }
        /// <summary>
        /// Gamma_s_ab and SollabexCorrFakt sit at the end of the order sequence, after Z; a new
        /// member taking order 23 leaves every existing position unchanged.
        /// </summary>
        [DataMember(Name = "Gamma_s_ab", Order = 21)]
        public double Gamma_s_ab { get; set; }
        [DataMember(Name = "SollabexCorrFakt", Order = 22)]
        public double SollabexCorrFakt { get; set; }
    }
}
