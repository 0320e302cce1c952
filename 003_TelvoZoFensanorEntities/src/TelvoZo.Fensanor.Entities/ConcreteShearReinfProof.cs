/*
 * Holds one set of numeric values as a plain data record that extends Proof and is serialized
 * through data contracts. Each value is a public get/set property with an explicit member name and
 * Order, and the serialized output follows those Order numbers, not the order of declaration. No
 * code checks or links the values, so callers fill in and read every property directly.
 */
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Collections;
using torronia.Toolkit.Geometry;using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Entities
{	
	/// <summary>
	/// Under a data contract only members marked DataMember are serialized, so a property added
	/// here without that attribute would not be written or read.
	/// </summary>
	[DataContract]
	public class EnConcreteShearReinfProof : Proof
	{
		[DataMember(Name = "A_sw", Order = 1)]
		public double A_sw { get; set; }
		[DataMember(Name = "A_sw_req", Order = 2)]
		public double A_sw_req { get; set; }
		[DataMember(Name = "Alpha_cc", Order = 3)]
		public double Alpha_cc { get; set; }
		[DataMember(Name = "Alpha_cw", Order = 4)]
		public double Alpha_cw { get; set; }
		[DataMember(Name = "C_nom", Order = 5)]
		public double C_nom { get; set; }
		[DataMember(Name = "C_vi", Order = 6)]
		public double C_vi { get; set; }
		[DataMember(Name = "D", Order = 7)]
		public double D { get; set; }
		/// <summary>
		/// The uint type keeps this value, like N_q, from ever being negative, unlike the
		/// double-typed members.
		/// </summary>
		[DataMember(Name = "D_q", Order = 8)]
		public uint D_q { get; set; }
		[DataMember(Name = "E", Order = 9)]
		public double E { get; set; }
		[DataMember(Name = "F_cd", Order = 10)]
		public double F_cd { get; set; }
		[DataMember(Name = "F_ck", Order = 11)]
		public double F_ck { get; set; }
		[DataMember(Name = "F_yd", Order = 12)]
		public double F_yd { get; set; }
		[DataMember(Name = "F_yk", Order = 13)]
		public double F_yk { get; set; }
		[DataMember(Name = "Gamma_c", Order = 14)]
		public double Gamma_c { get; set; }
		[DataMember(Name = "Gamma_s", Order = 15)]
		public double Gamma_s { get; set; }
		[DataMember(Name = "H", Order = 16)]
		public double H { get; set; }
		[DataMember(Name = "N_q", Order = 17)]
		public uint N_q { get; set; }
		[DataMember(Name = "Nu_1", Order = 18)]
		public double Nu_1 { get; set; }
		[DataMember(Name = "Nu_2", Order = 19)]
		public double Nu_2 { get; set; }
		[DataMember(Name = "Phi", Order = 20)]
		public double Phi { get; set; }
		[DataMember(Name = "S_l", Order = 21)]
		public double S_l { get; set; }
		/// <summary>
		/// The Orders here differ from declaration order: S_t_max (22) is written before S_l_max
		/// (23).
		/// </summary>
		[DataMember(Name = "S_l_max", Order = 23)]
		public double S_l_max { get; set; }
		/// <summary>
		/// With Order 29, S_t is written last, after Z (28), even though it is declared here.
		/// </summary>
		[DataMember(Name = "S_t", Order = 29)]
		public double S_t { get; set; }
		[DataMember(Name = "S_t_max", Order = 22)]
		public double S_t_max { get; set; }
		[DataMember(Name = "V_Ed", Order = 24)]
		public double V_Ed { get; set; }
		[DataMember(Name = "V_Rd_c", Order = 25)]
		public double V_Rd_c { get; set; }
		[DataMember(Name = "V_Rd_s", Order = 26)]
		public double V_Rd_s { get; set; }
		[DataMember(Name = "V_Rd_max", Order = 27)]
		public double V_Rd_max { get; set; }
		[DataMember(Name = "Z", Order = 28)]
		public double Z { get; set; }
        #region Constructor

        /// <summary>
        /// Nothing is set here, so every property starts at zero until a caller assigns it.
        /// </summary>
        public EnConcreteShearReinfProof() : base()
        {
        }

        #endregion
		
	}
}
