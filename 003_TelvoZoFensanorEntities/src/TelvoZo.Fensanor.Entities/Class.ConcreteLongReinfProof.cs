/*
 * Holds eighteen named values, seventeen double and one uint, as a data-contract record derived
 * from Proof, with no calculation or validation of its own. Each private field is reached only
 * through one public property whose getter returns it and whose setter overwrites it. The
 * DataMember attributes fix the serialized element name and position of each property. Values come
 * in through setters or deserialization and go out through getters or serialization. Nothing links
 * one value to another, so callers may set members in any order and must fill every member they
 * rely on.
 */
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// With no Name or Namespace given, the contract name is taken from the class name, so renaming
    /// the class changes the root element that serialized data must carry.
    /// </summary>
    [DataContract]
    public class EnConcreteLongReinfProof : Proof
    {
        /// <summary>
        /// The backing fields have no DataMember, so only the properties reach serialized output. A
        /// field starts at 0.0 and stays there until a setter or the deserializer assigns it, so
        /// input lacking "A_c" leaves A_c at 0.0.
        /// </summary>
        private double aC;

        private double aS;

        private double cRdc;

        private double cRkc;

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

        /// <summary>
        /// Unsigned, so the count ranges from 0 to 4294967295 and cannot be negative; the setter
        /// stores any such value without checks.
        /// </summary>
        private uint nL;

        private double rhoL;

        private double vEd;

        private double vRdC;

        /// <summary>
        /// Name decouples the element name from the property name, and the serializer emits members
        /// by ascending Order, so A_c at 1 comes first and V_Rd_c at 18 comes last.
        /// </summary>
        [DataMember(Name = "A_c", Order = 1)]
        public double A_c
        {
            // NoInlining stops the JIT from folding this accessor into callers, so each read or
            // write is a real call; every accessor and the constructor here carry the same
            // attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return aC;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                aC = value;
            }
        }

        [DataMember(Name = "A_s", Order = 2)]
        public double A_s
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return aS;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                aS = value;
            }
        }

        [DataMember(Name = "C_Rdc", Order = 3)]
        public double C_Rdc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return cRdc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                cRdc = value;
            }
        }

        [DataMember(Name = "C_Rkc", Order = 4)]
        public double C_Rkc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return cRkc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                cRkc = value;
            }
        }

        [DataMember(Name = "C_nom", Order = 5)]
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

        /// <summary>
        /// D sits at Order 6 here but at Order 2 in EnConcreteNoReinfProof, so same-named members
        /// do not share positions across the two contracts.
        /// </summary>
        [DataMember(Name = "D", Order = 6)]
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

        [DataMember(Name = "D_l", Order = 7)]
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

        [DataMember(Name = "E", Order = 8)]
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

        [DataMember(Name = "F_ck", Order = 9)]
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

        [DataMember(Name = "Gamma_c", Order = 10)]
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

        [DataMember(Name = "H", Order = 11)]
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

        /// <summary>
        /// Orders 12, 13 and 14 keep K, K_1 and K_2 adjacent in serialized output.
        /// </summary>
        [DataMember(Name = "K", Order = 12)]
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

        [DataMember(Name = "K_1", Order = 13)]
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

        [DataMember(Name = "K_2", Order = 14)]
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
        /// The only uint member; every other value is a double, so code copying values between
        /// members must convert explicitly here.
        /// </summary>
        [DataMember(Name = "N_l", Order = 15)]
        public uint N_l
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return nL;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                nL = value;
            }
        }

        [DataMember(Name = "Rho_l", Order = 16)]
        public double Rho_l
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return rhoL;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                rhoL = value;
            }
        }

        [DataMember(Name = "V_Ed", Order = 17)]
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
        /// Order 18 is the highest in this class, so a new member needs a larger Order to follow
        /// V_Rd_c. Members sharing an Order fall back to alphabetical order among themselves.
        /// </summary>
        [DataMember(Name = "V_Rd_c", Order = 18)]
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
        /// The body is empty, so every field starts at zero. DataContractSerializer does not call
        /// this constructor when it reads an object, so setup placed here would not run for
        /// deserialized instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnConcreteLongReinfProof()
        {
        }
    }

}
