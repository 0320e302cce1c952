/*
 * Holds the values of a related proof as a data contract derived from Proof, with 17 private
 * fields each backing one public data member property and no logic beyond storing what is set.
 * Fifteen of these members share name and type with those of DndConcreteLongReinfProof, but their
 * Order numbers differ, so the same member sits at a different position in serialized output: for
 * example, C_nom is 1 here and 5 there. Nu_min and Prefactor_Nu_Min exist only in this class. No
 * value is checked or derived from another.
 */
namespace TelvoZo.Fensanor.Entities {
    /// <summary>Dnd concrete no reinf proof.</summary>
    [System.Runtime.Serialization.DataContract()]
    public class DndConcreteNoReinfProof : TelvoZo.Fensanor.Entities.Proof {
        /// <summary>
        /// The fields have no initializers. A member missing from serialized input stays at 0 or
        /// false, because DataContractSerializer builds the object without calling the constructor.
        /// </summary>
        private double _C_nom;
        private double _D;
        private double _D_l;
        private double _Delta_V_Ed;
        private double _Delta_V_Rd_c;
        private double _E;
        private double _F_ck;
        private double _Gamma_c;
        private double _H;
        /// <summary>
        /// This is the only bool member. It is Order 10 here but 14 in the other proof class, and
        /// an absent value reads as false.
        /// </summary>
        private bool _IsDynamicLoadAmplitude;
        private double _K;
        private double _K_1;
        private double _K_2;
        /// <summary>
        /// Nu_min and the prefactor field are the two members this class has beyond the shared set.
        /// They are independent doubles, and neither is computed from the other here.
        /// </summary>
        private double _Nu_min;
        private double _V_Ed;
        private double _V_Rd_c;
        /// <summary>
        /// The field name _PrefactorNuMin does not match the property and element name
        /// Prefactor_Nu_Min. Only the DataMember Name string decides the serialized name, so
        /// renaming the field or the property keeps stored data readable, while changing the Name
        /// does not.
        /// </summary>
        private double _PrefactorNuMin;

        /// <summary>Gets or sets the value of <see cref="C_nom" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "C_nom", Order = 1)]
        public double C_nom {
            // NoInlining stops the JIT from inlining this and every other accessor in the class,
            // so each get and set stays a separate method call.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._C_nom;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // The setter stores any double without a range check, including negative, NaN and
                // infinite values.
                _C_nom = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="D" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "D", Order = 2)]
        public double D {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Any data members the base type Proof declares are written before these, since
                // DataContractSerializer emits base-type members first.
                return this._D;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // D is set independently of D_l and H. No dimension is derived from another in
                // this class.
                _D = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="D_l" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "D_l", Order = 3)]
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
        [System.Runtime.Serialization.DataMember(Name = "Delta_V_Ed", Order = 4)]
        public double Delta_V_Ed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Delta_V_Ed;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Delta_V_Ed and Delta_V_Rd_c are stored apart from V_Ed and V_Rd_c. Updating one
                // leaves the others unchanged.
                _Delta_V_Ed = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="Delta_V_Rd_c" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "Delta_V_Rd_c", Order = 5)]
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
        [System.Runtime.Serialization.DataMember(Name = "E", Order = 6)]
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
        [System.Runtime.Serialization.DataMember(Name = "F_ck", Order = 7)]
        public double F_ck {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._F_ck;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // F_ck and Gamma_c are separate inputs, and nothing combines them here. A caller
                // that needs a value built from both computes it itself.
                _F_ck = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="Gamma_c" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "Gamma_c", Order = 8)]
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
        [System.Runtime.Serialization.DataMember(Name = "H", Order = 9)]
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
        [System.Runtime.Serialization.DataMember(Name = "IsDynamicLoadAmplitude", Order = 10)]
        public bool IsDynamicLoadAmplitude {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._IsDynamicLoadAmplitude;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _IsDynamicLoadAmplitude = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="K" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "K", Order = 11)]
        public double K {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._K;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // K, K_1 and K_2 are three independent doubles at Order 11 to 13.
                _K = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="K_1" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "K_1", Order = 12)]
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
        [System.Runtime.Serialization.DataMember(Name = "K_2", Order = 13)]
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

        /// <summary>Gets or sets the value of <see cref="Nu_min" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "Nu_min", Order = 14)]
        public double Nu_min {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Nu_min is returned as stored. It is not recomputed from Prefactor_Nu_Min or any
                // other member when read.
                return this._Nu_min;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _Nu_min = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="V_Ed" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "V_Ed", Order = 15)]
        public double V_Ed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._V_Ed;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // V_Ed at Order 15 and V_Rd_c at Order 16 close the ordinally sorted run of
                // members.
                _V_Ed = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="V_Rd_c" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "V_Rd_c", Order = 16)]
        public double V_Rd_c {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._V_Rd_c;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _V_Rd_c = value;
            }
        }

        /// <summary>Gets or sets the value of <see cref="Prefactor_Nu_Min" />.</summary>
        [System.Runtime.Serialization.DataMember(Name = "Prefactor_Nu_Min", Order = 17)]
        public double Prefactor_Nu_Min {
            // Order 1 to 16 follow an ordinal sort of the names, but Prefactor_Nu_Min has the
            // explicit Order 17 and stays last. 'P' would otherwise place it before 'V_Ed'.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._PrefactorNuMin;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Setting the prefactor does not update Nu_min. Both must be set by the caller if
                // they are meant to agree.
                _PrefactorNuMin = value;
            }
        }

        /// <summary>Initializes a new instance of the <see cref="DndConcreteNoReinfProof" /> class.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DndConcreteNoReinfProof() {
        }
    }
}
