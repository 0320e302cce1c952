/*
 * Holds the named numeric inputs and results of a concrete edge check as a serializable record
 * derived from Proof, with no calculation of its own. Each of the 34 private fields sits behind a
 * public property whose getter returns it and whose setter stores the given value unchanged.
 * Callers fill the properties in any order, and the data contract serializer reads and writes them
 * under the names and order given in the DataMember attributes. Six of the values are lists of
 * doubles, and the rest are single doubles plus one MovementType value.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using torronia.Toolkit.Geometry;
namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Opting in with DataContract means only members marked DataMember are written by the data
    /// contract serializer. Members inherited from Proof are serialized before the ones declared
    /// here. Deserialization does not run field initializers or constructors, so any member missing
    /// from the input keeps its type's default value.
    /// </summary>
    [DataContract]
    public class ConcreteEdgeProof : Proof
    {
        /// <summary>
        /// The fields have no initializers and the class declares no constructor. A new instance
        /// therefore holds 0.0 in every double, null in every list and default(MovementType) until
        /// its setters are called.
        /// </summary>
        private double a_s_i;
        private double alpha;
        private double alpha_ct;
        private double c_1;
        private double c_nom;
        private double d_br;
        private double d_s;
        private double eta_1;
        private double eta_2;
        private double f_bd;
        private double f_ck;
        private double f_cm;
        private double f_ctd;
        private double f_ctk;
        private double f_ctm;
        private double f_stroke_mu_c;
        private double f_yd;
        private double f_yk;
        private double gamma_mc;
        private double h;
        private double h_CE;
        /// <summary>
        /// This is one of the six list fields. Each stays null until its property is assigned, so
        /// code that reads it must check for null before counting or indexing.
        /// </summary>
        private List<double> l_1i;
        private double l_c;
        private double l_CE;
        private List<double> l_ci;
        private List<double> l_stroke_1i;
        /// <summary>
        /// The field holds whatever default(MovementType) is until MovementType is assigned or read
        /// back from serialized data.
        /// </summary>
        private MovementType movementType;
        private List<double> psi_i;
        private double s_1;
        private double s_2;
        private double v_Ed;
        private List<double> v_Rd_1i;
        private List<double> v_Rd_2i;
        private double v_Rd_ce;

        /// <summary>
        /// Each DataMember Name repeats the property name, so the serialized element name follows
        /// it. Renaming a property without keeping its Name leaves existing serialized data unable
        /// to fill the new member. The Order values run from 1 to 34 in the alphabetical sequence
        /// of the names.
        /// </summary>
        [DataMember(Name = "A_s_i", Order = 1)]
        public double A_s_i
        {
            // NoInlining on every getter and setter here keeps each access as a real method call
            // that the JIT will not fold into the caller. This holds even though each body only
            // returns or stores a field.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return a_s_i;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setter applies no check, so negative values, zero, NaN and infinity are
                // stored as given. Range rules, if any, must be applied by whoever computes or
                // consumes the value.
                a_s_i = value;
            }
        }
        [DataMember(Name = "Alpha", Order = 2)]
        public double Alpha
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return alpha;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                alpha = value;
            }
        }
        [DataMember(Name = "Alpha_ct", Order = 3)]
        public double Alpha_ct
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return alpha_ct;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                alpha_ct = value;
            }
        }
        [DataMember(Name = "C_1", Order = 4)]
        public double C_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return c_1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                c_1 = value;
            }
        }
        [DataMember(Name = "C_nom", Order = 5)]
        public double C_nom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return c_nom;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                c_nom = value;
            }
        }
        [DataMember(Name = "D_br", Order = 6)]
        public double D_br
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return d_br;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                d_br = value;
            }
        }
        [DataMember(Name = "D_s", Order = 7)]
        public double D_s
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return d_s;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                d_s = value;
            }
        }
        [DataMember(Name = "Eta_1", Order = 8)]
        public double Eta_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return eta_1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                eta_1 = value;
            }
        }

        /// <summary>
        /// As with the members before it, the value passes through unchanged. Order 9 places it
        /// directly after Eta_1 in the serialized sequence.
        /// </summary>
        [DataMember(Name = "Eta_2", Order = 9)]
        public double Eta_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return eta_2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                eta_2 = value;
            }
        }
        [DataMember(Name = "F_bd", Order = 10)]
        public double F_bd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return f_bd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                f_bd = value;
            }
        }
        [DataMember(Name = "F_ck", Order = 11)]
        public double F_ck
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return f_ck;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                f_ck = value;
            }
        }
        [DataMember(Name = "F_cm", Order = 12)]
        public double F_cm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return f_cm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                f_cm = value;
            }
        }
        [DataMember(Name = "F_ctd", Order = 13)]
        public double F_ctd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return f_ctd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                f_ctd = value;
            }
        }
        [DataMember(Name = "F_ctk", Order = 14)]
        public double F_ctk
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return f_ctk;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                f_ctk = value;
            }
        }
        [DataMember(Name = "F_ctm", Order = 15)]
        public double F_ctm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return f_ctm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                f_ctm = value;
            }
        }
        [DataMember(Name = "F_stroke_mu_c", Order = 16)]
        public double F_stroke_mu_c
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return f_stroke_mu_c;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                f_stroke_mu_c = value;
            }
        }
        [DataMember(Name = "F_yd", Order = 17)]
        public double F_yd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return f_yd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                f_yd = value;
            }
        }
        [DataMember(Name = "F_yk", Order = 18)]
        public double F_yk
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return f_yk;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                f_yk = value;
            }
        }
        [DataMember(Name = "Gamma_mc", Order = 19)]
        public double Gamma_mc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return gamma_mc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                gamma_mc = value;
            }
        }
        /// <summary>
        /// H is Order 20 and H_CE is Order 21. Any new member whose name sorts between them would
        /// need its own Order value, and the later members would need renumbering to keep the
        /// sequence.
        /// </summary>
        [DataMember(Name = "H", Order = 20)]
        public double H
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return h;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                h = value;
            }
        }
        [DataMember(Name = "H_CE", Order = 21)]
        public double H_CE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return h_CE;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                h_CE = value;
            }
        }
        /// <summary>
        /// The setter stores the list reference itself, not a copy. Items that the caller later
        /// adds or removes are seen through this property, and changes made through the getter
        /// reach the caller's list.
        /// </summary>
        [DataMember(Name = "L_1i", Order = 22)]
        public List<double> L_1i
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return l_1i;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                l_1i = value;
            }
        }
        [DataMember(Name = "L_c", Order = 23)]
        public double L_c
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return l_c;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                l_c = value;
            }
        }
        /// <summary>
        /// The order values put L_CE between L_c and L_ci, which matches a case-insensitive
        /// alphabetical sort rather than an ordinal one. Keep that in mind when slotting in
        /// members.
        /// </summary>
        [DataMember(Name = "L_CE", Order = 24)]
        public double L_CE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return l_CE;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                l_CE = value;
            }
        }
        [DataMember(Name = "L_ci", Order = 25)]
        public List<double> L_ci
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return l_ci;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                l_ci = value;
            }
        }
        /// <summary>
        /// Like the other list members, this one is serialized as a sequence of doubles, and a null
        /// list is written as null rather than as an empty sequence.
        /// </summary>
        [DataMember(Name = "L_stroke_1i", Order = 26)]
        public List<double> L_stroke_1i
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return l_stroke_1i;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                l_stroke_1i = value;
            }
        }
        /// <summary>
        /// This is the only member whose type is not double or List of double. Its serialized form
        /// depends on how MovementType itself is declared for the serializer.
        /// </summary>
        [DataMember(Name = "MovementType", Order = 27)]
        public MovementType MovementType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return movementType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                movementType = value;
            }
        }
        /// <summary>
        /// The property does not link Psi_i to the other lists here. Any expectation that the lists
        /// have equal lengths is not enforced by this class.
        /// </summary>
        [DataMember(Name = "Psi_i", Order = 28)]
        public List<double> Psi_i
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return psi_i;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                psi_i = value;
            }
        }
        [DataMember(Name = "S_1", Order = 29)]
        public double S_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return s_1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                s_1 = value;
            }
        }
        [DataMember(Name = "S_2", Order = 30)]
        public double S_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return s_2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                s_2 = value;
            }
        }
        [DataMember(Name = "V_Ed", Order = 31)]
        public double V_Ed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return v_Ed;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                v_Ed = value;
            }
        }
        /// <summary>
        /// The getter returns the live list, so a caller that sorts or clears it changes the stored
        /// data for every other reader of this instance.
        /// </summary>
        [DataMember(Name = "V_Rd_1i", Order = 32)]
        public List<double> V_Rd_1i
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return v_Rd_1i;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                v_Rd_1i = value;
            }
        }
        /// <summary>
        /// As with V_Rd_1i, the stored reference is returned directly, and a null assignment is
        /// accepted without complaint.
        /// </summary>
        [DataMember(Name = "V_Rd_2i", Order = 33)]
        public List<double> V_Rd_2i
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return v_Rd_2i;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                v_Rd_2i = value;
            }
        }
        /// <summary>
        /// This is the last member at Order 34. A member added after it needs an Order above 34 to
        /// keep the existing serialized sequence unchanged.
        /// </summary>
        [DataMember(Name = "V_Rd_ce", Order = 34)]
        public double V_Rd_ce
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return v_Rd_ce;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setter stores the value without comparing it with V_Ed or any other member.
                // No field here is derived from another, so each value must be set on its own.
                v_Rd_ce = value;
            }
        }
    }

}
