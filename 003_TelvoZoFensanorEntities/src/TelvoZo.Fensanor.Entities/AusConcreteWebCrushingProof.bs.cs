/*
 * Carries the inputs and results of a web crushing check as a data contract: ten double members
 * added to Proof, with no logic of its own.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{

    // Check web crushing
    [DataContract]
    public class AusConcreteWebCrushingProof : Proof
    {
        /// <summary>
        /// Order runs from 1 to 10 in declaration order, so the serialized sequence follows this
        /// listing. Each Name equals its property name, so renaming a property leaves the wire
        /// format unchanged.
        /// </summary>
        [DataMember(Order = 1, Name = "B_w")]
        public double B_w { get; set; }
        [DataMember(Order = 2, Name = "C")]
        public double C { get; set; }
        [DataMember(Order = 3, Name = "D_bl")]
        public double D_bl { get; set; }
        [DataMember(Order = 4, Name = "D_o")]
        public double D_o { get; set; }
        [DataMember(Order = 5, Name = "F_c")]
        public double F_c { get; set; }
        [DataMember(Order = 6, Name = "H")]
        public double H { get; set; }
        [DataMember(Order = 7, Name = "Phi")]
        public double Phi { get; set; }
        [DataMember(Order = 8, Name = "V_Ed")]
        public double V_Ed { get; set; }
        [DataMember(Order = 9, Name = "V_dmax")]
        public double V_dmax { get; set; }
        [DataMember(Order = 10, Name = "V_umax")]
        public double V_umax { get; set; }
    }
}
