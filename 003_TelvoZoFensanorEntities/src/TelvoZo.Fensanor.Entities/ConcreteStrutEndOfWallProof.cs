/*
 * Holds the inputs of a concrete strut check as a serializable record: twenty-four public
 * properties, twenty-two double and two uint, each marked as a data member with an explicit name
 * and order. The class only stores values; nothing shown here computes anything or reads one
 * property to derive another. The empty constructor assigns nothing, so every value is zero until
 * set. Every accessor is marked NoInlining, so each get and set stays a separate method call.
 */
using torronia;
using torronia.Toolkit.Geometry;
using System.Runtime.Serialization;
using torronia.Toolkit.Collections;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Fully encapsulates a constraint check on a set of concrete struts at the end of wall
    /// </summary>
    [DataContract]
    public class ConcreteStrutEndOfWallProof : Proof
    {                
       
        //Independent variables                
        [DataMember(Name = "A_r", Order = 1)]
        public double A_r { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Each member's serialized Name spells out the property name, so renaming the C# property
        /// keeps the stored element name only if the Name argument is left unchanged.
        /// </summary>
        [DataMember(Name = "A_rl", Order = 2)]
        public double A_rl { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "Alpha_cc", Order = 3)]
        public double Alpha_cc { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "Alpha_cw", Order = 4)]
        public double Alpha_cw { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The Order values run from 1 to 24 with no gaps or repeats, and the serializer writes
        /// members in ascending Order, so this member always sits between Alpha_cw and B_w in the
        /// output.
        /// </summary>
        [DataMember(Name = "WallWidth", Order = 5)]
        public double WallWidth { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "B_w", Order = 6)]
        public double B_w { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "C_nom", Order = 7)]
        public double C_nom { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "F_cd", Order = 8)]
        public double F_cd { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "F_ck", Order = 9)]
        public double F_ck { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "F_yk", Order = 10)]
        public double F_yk { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "Gamma_c", Order = 11)]
        public double Gamma_c { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "Gamma_s", Order = 12)]
        public double Gamma_s { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "H", Order = 13)]
        public double H { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "H_min", Order = 14)]
        public double H_min { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "L_c", Order = 15)]
        public double L_c { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// N_tot and N_vert are the only unsigned members, so they cannot hold negative values, and
        /// a stored negative or fractional number fails to read back into them instead of being
        /// adjusted.
        /// </summary>
        [DataMember(Name = "N_tot", Order = 16)]
        public uint N_tot { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "N_vert", Order = 17)]
        public uint N_vert { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "Nu_1", Order = 18)]
        public double Nu_1 { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "Nu_2", Order = 19)]
        public double Nu_2 { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "S_min", Order = 20)]
        public double S_min { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// V_Ed and V_Ed_tot are stored independently; this class neither derives one from the
        /// other nor checks that they agree.
        /// </summary>
        [DataMember(Name = "V_Ed", Order = 21)]
        public double V_Ed { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember(Name = "V_Ed_tot", Order = 22)]
        public double V_Ed_tot { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// V_Rd_max is a plain stored input here like the others, so any limit it represents must
        /// be filled in by the caller before use.
        /// </summary>
        [DataMember(Name = "V_Rd_max", Order = 23)]
        public double V_Rd_max { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Z has the highest Order, 24; a member added after it should take 25 so that every
        /// existing member keeps its position in serialized output.
        /// </summary>
        [DataMember(Name = "Z", Order = 24)]
        public double Z { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        

        /// <summary>
        /// ctor() for the constraint calculations
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConcreteStrutEndOfWallProof()
        {
        }
    }
}
