/*
 * Extends Proof with a serializable record of doubles, two unsigned counts and a
 * SuspReinfEndOfWallPosition value, with no logic of its own; callers set each auto-property
 * directly and nothing is validated or recomputed.
 */
using torronia.Toolkit.Infrastructure;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class SuspReinfSteelProof : Proof
    {
        [DataMember(Name = "A_sw_req", Order = 1)]
        public double A_sw_req { get; set; }
        [DataMember(Name = "A_sw_tot", Order = 2)]
        public double A_sw_tot { get; set; }
        [DataMember(Name = "D", Order = 3)]
        public double D { get; set; }
        [DataMember(Name = "F_yd", Order = 4)]
        public double F_yd { get; set; }
        [DataMember(Name = "F_yk", Order = 5)]
        public double F_yk { get; set; }
        [DataMember(Name = "Gamma_s", Order = 6)]
        public double Gamma_s { get; set; }
        /// <summary>
        /// N and N_legs are uint, so a negative count cannot be stored, and an int must be cast
        /// explicitly to be assigned to them.
        /// </summary>
        [DataMember(Name = "N", Order = 7)]
        public uint N { get; set; }
        [DataMember(Name = "N_legs", Order = 8)]
        public uint N_legs { get; set; }
        [DataMember(Name = "ReinfPosition", Order = 9)]
        public SuspReinfEndOfWallPosition ReinfPosition { get; set; }
        [DataMember(Name = "S", Order = 10)]
        public double S { get; set; }
        [DataMember(Name = "V_Ed", Order = 11)]
        public double V_Ed { get; set; }
    }
}
