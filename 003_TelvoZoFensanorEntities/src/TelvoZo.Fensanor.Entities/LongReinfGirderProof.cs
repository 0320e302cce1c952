/*
 * Holds the numeric values of one proof as a flat, serializable record with no logic of its own.
 * Every value is an auto-implemented property with a public getter and setter, written by data
 * contract serialization under its own name in Order 1 to 20. Nothing here checks, derives or
 * links these values. Keeping related numbers consistent with each other therefore falls entirely
 * to the code that sets them, before the instance is serialized or read by users of the Proof base
 * type.
 */
using torronia.Toolkit.Collections;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A class to hold the relevant numerical (UI-free) proofs, 
    /// these results can be used in charts, graphs, and calculations.
    /// </summary>
    [DataContract]
    public class LongReinfGirderProof : Proof
    {
        #region Public Properties

        /// <summary>
        /// Because Name is given explicitly, renaming the C# property leaves the serialized element
        /// name unchanged. Order fixes the element sequence. DataContractSerializer writes
        /// base-class data members, if any, before these.
        /// </summary>
        [DataMember(Name = "A_sw_req", Order = 1)]
        public double A_sw_req
        {
            // NoInlining stops the JIT from inlining this accessor, so every read and write stays
            // a real method call.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "A_sw_tot", Order = 2)]
        public double A_sw_tot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "D", Order = 3)]
        public double D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "D_susp", Order = 4)]
        public double D_susp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// The only unsigned property here. It cannot hold a negative count, and a negative value
        /// in serialized data fails to deserialize.
        /// </summary>
        [DataMember(Name = "N_susp", Order = 5)]
        public uint N_susp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "S_susp", Order = 6)]
        public double S_susp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "Alpha", Order = 7)]
        public double Alpha
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "Gamma_s", Order = 8)]
        public double Gamma_s
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "F_yk", Order = 9)]
        public double F_yk
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Stored independently of F_yk and Gamma_s. No property in this class computes one from
        /// the others, so setting one does not update the rest.
        /// </summary>
        [DataMember(Name = "F_yd", Order = 10)]
        public double F_yd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "V_Ed", Order = 11)]
        public double V_Ed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "Z_Rd_hor", Order = 12)]
        public double Z_Rd_hor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Stored alongside Z_Rd_hor, but this class makes no comparison between the two values.
        /// </summary>
        [DataMember(Name = "Z_Ed_hor", Order = 13)]
        public double Z_Ed_hor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "D_ab", Order = 14)]
        public double D_ab
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "L_c", Order = 15)]
        public double L_c
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "H_D", Order = 16)]
        public double H_D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "C_nom", Order = 17)]
        public double C_nom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "C_1", Order = 18)]
        public double C_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// X and Y are plain stored doubles, written last in the serialized order. Adding new
        /// members after them with higher Order values keeps the existing element sequence intact.
        /// </summary>
        [DataMember(Name = "X", Order = 19)]
        public double X
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember(Name = "Y", Order = 20)]
        public double Y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }



        #endregion Public Properties





    }
}
