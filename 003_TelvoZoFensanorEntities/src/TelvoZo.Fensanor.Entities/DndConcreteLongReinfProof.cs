/*
 * Holds the values of one proof as a data container derived from Proof, with no calculation of its
 * own. Each of its 21 private fields backs exactly one public property marked as a data member, so
 * a serializer or a caller can fill and read the values in any order. The DataMember Order numbers
 * 1 to 21 fix the sequence in serialized output, and the Name strings fix the element names,
 * independent of the order of declaration. Nothing here checks the values or links them to each
 * other, so keeping them consistent is left to whoever sets them.
 */
namespace TelvoZo.Fensanor.Entities {
    /// <summary>Dnd concrete long reinf proof.</summary>
    [System.Runtime.Serialization.DataContract()]
    public class DndConcreteLongReinfProof : TelvoZo.Fensanor.Entities.Proof {
        /// <summary>
        /// None of the fields has an initializer. DataContractSerializer creates the object without
        /// running the constructor, so any member missing from the input stays at 0, or at false
        /// for the flag.
        /// </summary>
        private double _A_c;
        private double _A_s;
        /// <summary>
        /// C_Rdc and C_Rkc are stored independently, and neither is derived from the other in this
        /// class.
        /// </summary>
        private double _C_Rdc;
        private double _C_Rkc;
        private double _C_nom;
        private double _D;
        private double _D_l;
        private double _Delta_V_Ed;
        /// <summary>
        /// Delta_V_Ed and Delta_V_Rd_c sit next to V_Ed and V_Rd_c as separate doubles. No
        /// difference or ratio between them is computed here, so a caller has to set each one
        /// explicitly.
        /// </summary>
        private double _Delta_V_Rd_c;
        private double _E;
        private double _F_ck;
        private double _Gamma_c;
        private double _H;
        /// <summary>
        /// This is the only bool member. An input that omits it reads back as false rather than
        /// failing, so false and absent cannot be told apart after deserialization.
        /// </summary>
        private bool _IsDynamicLoadAmplitude;
        private double _K;
        private double _K_1;
        private double _K_2;
        /// <summary>
        /// This is the only unsigned member, so N_l ranges from 0 to 4294967295. A negative or
        /// fractional value in the input makes deserialization fail instead of being clamped.
        /// </summary>
        private uint _N_l;
        private double _Rho_l;
        private double _V_Ed;
        private double _V_Rd_c;

        /// <summary>Gets or sets the value of <see cref="A_c" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "A_c", Order = 1)]
        public double A_c {
            // NoInlining keeps every accessor in this class a real method call that the JIT does
            // not inline. Each get and set therefore appears as its own frame in stack traces and
            // profilers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._A_c;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // The setter stores whatever it is given. Negative, NaN or infinite values are
                // kept and serialized unchanged, with no range check.
                _A_c = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="A_s" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "A_s", Order = 2)]
        public double A_s {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The getter returns the stored field directly, so a value read back is
                // bit-for-bit the one last set or deserialized.
                return this._A_s;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // A_s is set independently of A_c, and no ratio between the two is formed here.
                // Rho_l is its own stored member and is not derived from them.
                _A_s = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="C_Rdc" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "C_Rdc", Order = 3)]
        public double C_Rdc {
            // Any data members declared by the base type Proof are written before all of these
            // members, because DataContractSerializer emits members of base types first and only
            // then applies the Order numbers of the derived class.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._C_Rdc;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _C_Rdc = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="C_Rkc" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "C_Rkc", Order = 4)]
        public double C_Rkc {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._C_Rkc;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _C_Rkc = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="C_nom" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "C_nom", Order = 5)]
        public double C_nom {
            // The Order numbers follow an ordinal sort of the names. That is why C_Rkc (4) comes
            // before C_nom (5): 'R' (0x52) sorts before 'n' (0x6E).
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._C_nom;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Changing only the Order number here would move C_nom in serialized output. A
                // reader that follows the Order sequence would then no longer match documents
                // written with the old position.
                _C_nom = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="D" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "D", Order = 6)]
        public double D {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // D and D_l are distinct members at Order 6 and 7. Neither is computed from the
                // other.
                return this._D;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _D = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="D_l" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "D_l", Order = 7)]
        public double D_l {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._D_l;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _D_l = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="Delta_V_Ed" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "Delta_V_Ed", Order = 8)]
        public double Delta_V_Ed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Delta_V_Ed;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // The setter does not touch Delta_V_Rd_c or V_Ed, so updating one of these related
                // values leaves the others as they were.
                _Delta_V_Ed = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="Delta_V_Rd_c" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "Delta_V_Rd_c", Order = 9)]
        public double Delta_V_Rd_c {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Delta_V_Rd_c;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _Delta_V_Rd_c = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="E" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "E", Order = 10)]
        public double E {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._E;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _E = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="F_ck" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "F_ck", Order = 11)]
        public double F_ck {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._F_ck;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // F_ck and Gamma_c are stored side by side, but no quotient of them is formed
                // here. Any value built from the two has to be computed by the caller.
                _F_ck = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="Gamma_c" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "Gamma_c", Order = 12)]
        public double Gamma_c {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Gamma_c;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _Gamma_c = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="H" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "H", Order = 13)]
        public double H {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._H;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _H = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="IsDynamicLoadAmplitude" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "IsDynamicLoadAmplitude", Order = 14)]
        public bool IsDynamicLoadAmplitude {
            // The flag's getter has the same non-inlined form as the double accessors. Reading it
            // has no side effect on the numeric members.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._IsDynamicLoadAmplitude;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Setting the flag changes no other member. Any numeric value tied to it has to be
                // updated separately.
                _IsDynamicLoadAmplitude = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="K" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "K", Order = 15)]
        public double K {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._K;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // K, K_1 and K_2 are three separate doubles at Order 15 to 17. Setting one does
                // not update the others.
                _K = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="K_1" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "K_1", Order = 16)]
        public double K_1 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._K_1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _K_1 = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="K_2" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "K_2", Order = 17)]
        public double K_2 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._K_2;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _K_2 = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="N_l" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "N_l", Order = 18)]
        public uint N_l {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The getter returns uint. It converts implicitly to long or double, but assigning
                // it to an int needs an explicit cast, and values above 2147483647 overflow there.
                return this._N_l;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Any uint is accepted, including 0.
                _N_l = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="Rho_l" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "Rho_l", Order = 19)]
        public double Rho_l {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Rho_l;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Rho_l is stored as given, so any relation to A_s or A_c only holds if the caller
                // sets all of them consistently.
                _Rho_l = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="V_Ed" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "V_Ed", Order = 20)]
        public double V_Ed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // V_Ed and V_Rd_c carry Order 20 and 21. They are the last two members, written
                // after every other member of this class.
                return this._V_Ed;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _V_Ed = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="V_Rd_c" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "V_Rd_c", Order = 21)]
        public double V_Rd_c {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._V_Rd_c;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // This is the last setter. Like the others, it keeps no history and raises no
                // change notification, so earlier values are simply overwritten.
                _V_Rd_c = value;
            }
        }

        /// <summary>Initializes a new instance of the <see cref="DndConcreteLongReinfProof" /> class.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DndConcreteLongReinfProof() {
        }
    }
}
