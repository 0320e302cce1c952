/*
 * Holds fourteen double values as a data-contract record derived from Proof, storing them without
 * computing anything. Twelve members share names with EnConcreteLongReinfProof. Nu_min and
 * Prefactor_Nu_Min appear only here, and A_c, A_s, C_Rdc, C_Rkc, N_l and Rho_l are absent. Each
 * field is read and written directly through one property, and the DataMember attributes set the
 * element names and their order for serialization.
 */
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// The contract name comes from this class name, which differs from EnConcreteLongReinfProof,
    /// so data written for one type does not read back as the other.
    /// </summary>
    [DataContract]
    public class EnConcreteNoReinfProof : Proof
    {
        /// <summary>
        /// No field carries DataMember, so serialization sees only the properties. A member missing
        /// from the input leaves its field at 0.0 because no constructor or initializer assigns it.
        /// </summary>
        private double cNom;

        private double d;

        private double dL;

        private double e;

        private double fCk;

        private double gammaC;

        private double h;

        private double k;

        private double k1;

        private double k2;

        private double nuMin;

        private double vEd;

        private double vRdC;

        /// <summary>
        /// Declared last and given Order 14, so it serializes last even though its name sorts
        /// alphabetically before V_Ed.
        /// </summary>
        private double prefactorNuMin;

        /// <summary>
        /// C_nom takes Order 1 here but Order 5 in EnConcreteLongReinfProof, because the two
        /// classes number their shared members independently.
        /// </summary>
        [DataMember(Name = "C_nom", Order = 1)]
        public double C_nom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return cNom;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                cNom = value;
            }
        }

        [DataMember(Name = "D", Order = 2)]
        public double D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return d;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                d = value;
            }
        }

        [DataMember(Name = "D_l", Order = 3)]
        public double D_l
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return dL;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                dL = value;
            }
        }

        [DataMember(Name = "E", Order = 4)]
        public double E
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return e;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                e = value;
            }
        }

        [DataMember(Name = "F_ck", Order = 5)]
        public double F_ck
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fCk;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                fCk = value;
            }
        }

        [DataMember(Name = "Gamma_c", Order = 6)]
        public double Gamma_c
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return gammaC;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                gammaC = value;
            }
        }

        [DataMember(Name = "H", Order = 7)]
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

        [DataMember(Name = "K", Order = 8)]
        public double K
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return k;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                k = value;
            }
        }

        [DataMember(Name = "K_1", Order = 9)]
        public double K_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return k1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                k1 = value;
            }
        }

        [DataMember(Name = "K_2", Order = 10)]
        public double K_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return k2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                k2 = value;
            }
        }

        /// <summary>
        /// Order 11 places Nu_min between K_2 and V_Ed. No code ties it to Prefactor_Nu_Min; each
        /// is set separately.
        /// </summary>
        [DataMember(Name = "Nu_min", Order = 11)]
        public double Nu_min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return nuMin;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                nuMin = value;
            }
        }

        [DataMember(Name = "V_Ed", Order = 12)]
        public double V_Ed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return vEd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                vEd = value;
            }
        }

        /// <summary>
        /// Order 13 here against 18 in EnConcreteLongReinfProof. The number only affects element
        /// position, not the name "V_Rd_c" that both contracts share.
        /// </summary>
        [DataMember(Name = "V_Rd_c", Order = 13)]
        public double V_Rd_c
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return vRdC;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                vRdC = value;
            }
        }

        /// <summary>
        /// The element name "Prefactor_Nu_Min" capitalizes "Min" unlike "Nu_min", and element names
        /// match case-sensitively, so input must use this exact spelling to fill the property.
        /// </summary>
        [DataMember(Name = "Prefactor_Nu_Min", Order = 14)]
        public double Prefactor_Nu_Min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return prefactorNuMin;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                prefactorNuMin = value;
            }
        }

        /// <summary>
        /// The body is empty and all fields start at zero. The deserializer skips this constructor,
        /// so initialization added here would reach only instances created with new.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnConcreteNoReinfProof()
        {
        }
    }

}
