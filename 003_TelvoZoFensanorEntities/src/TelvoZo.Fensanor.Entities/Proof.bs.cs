/*
 * Carries the inputs and results of a punching shear check as a data contract on top of Proof,
 * with twenty-two members and no logic. A DataContractSerializer writes them by their Order
 * values, after any data members Proof contributes, and the fixed Name strings keep the element
 * names stable.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{

    // Check punching shear
	[DataContract]
	public class AusConcretePunchingProof :Proof
	{ 
        [DataMember(Order = 1, Name = "B_w")]
		public double B_w { get; set; } 
		[DataMember(Order = 2, Name = "Beta_h")]
		public double Beta_h { get; set; }
		[DataMember(Order = 3, Name = "C")]
		public double C { get; set; }
        [DataMember(Order = 4, Name = "D_bl")]
		public double D_bl { get; set; } 
		[DataMember(Order = 5, Name = "D_bq")]
		public double D_bq { get; set; }
		[DataMember(Order = 6, Name = "D_om")]
		public double D_om { get; set; }
		[DataMember(Order = 7, Name = "E_l")]
		public double E_l { get; set; }
		/// <summary>
		/// Order 22 places E_r last when serialized, after Y at 21, not next to E_l. When reading,
		/// the serializer expects elements in this sequence, so changing the number alters the
		/// format readers depend on.
		/// </summary>
		[DataMember(Order = 22, Name = "E_r")]
		public double E_r { get; set; }
        [DataMember(Order = 8, Name = "F_c")]
		public double F_c { get; set; } 
		[DataMember(Order = 9, Name = "F_cv")]
		public double F_cv { get; set; }
		[DataMember(Order = 10, Name = "F_cv1")]
		public double F_cv1 { get; set; }
		[DataMember(Order = 11, Name = "F_cv2")]
		public double F_cv2 { get; set; }
        [DataMember(Order = 12, Name = "H")]
		public double H { get; set; } 
		[DataMember(Order = 13, Name = "L_c")]
		public double L_c { get; set; }
		/// <summary>
		/// N_l is the only unsigned member, so it cannot hold a negative value, and its serialized
		/// value must fit a uint.
		/// </summary>
		[DataMember(Order = 14, Name = "N_l")]
		public uint N_l { get; set; }
		[DataMember(Order = 15, Name = "Phi")]
		public double Phi { get; set; } 
		[DataMember(Order = 16, Name = "U")]
		public double U { get; set; }
        [DataMember(Order = 17, Name = "V_Ed")]
		public double V_Ed { get; set; } 
		[DataMember(Order = 18, Name = "V_do")]
		public double V_do { get; set; }
		[DataMember(Order = 19, Name = "V_uo")]
		public double V_uo { get; set; }
		[DataMember(Order = 20, Name = "X")]
		public double X { get; set; }
		[DataMember(Order = 21, Name = "Y")]
		public double Y { get; set; }
	}
}
