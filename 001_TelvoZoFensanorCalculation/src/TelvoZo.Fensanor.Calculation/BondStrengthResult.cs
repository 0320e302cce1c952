/*
 * Holds seven double values as a plain mutable result object with no logic of its own. Each public
 * property reads or writes exactly one private field, and no property derives, validates or clamps
 * its value. Every value stays at 0.0 until a caller sets it, so an unset value looks the same as
 * a computed zero. Callers can set and read the properties in any order.
 */
namespace TelvoZo.Fensanor.Calculation
{
    /// <summary>
    /// The class has no explicit constructor, so the default one leaves all seven fields at zero.
    /// </summary>
    public class BondStrengthResult
    {
        /// <summary>
        /// Each backing field serves exactly one property, with the field name matching the
        /// property name apart from casing and the underscore in Alpha_ct.
        /// </summary>
        private double alphaCt;
        private double etaOne;
        private double etaTwo;
        private double factorBd;
        private double factorCtk;
        private double factorCtd;
        private double factorCtm;

        public double Alpha_ct
        {
            // NoInlining stops the JIT from inlining this accessor, so every read and write is a
            // real method call; this affects only speed and stack traces, not the stored value.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.alphaCt;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.alphaCt = value;
            }
        }

        /// <summary>
        /// EtaOne and EtaTwo are stored independently, and setting one never changes the other.
        /// </summary>
        public double EtaOne
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.etaOne;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.etaOne = value;
            }
        }

        public double EtaTwo
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.etaTwo;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.etaTwo = value;
            }
        }

        public double FactorBd
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.factorBd;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.factorBd = value;
            }
        }

        /// <summary>
        /// FactorCtk, FactorCtd and FactorCtm are separate fields, so no property here computes one
        /// of them from another; a caller must set each one itself.
        /// </summary>
        public double FactorCtk
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.factorCtk;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.factorCtk = value;
            }
        }

        public double FactorCtd
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.factorCtd;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.factorCtd = value;
            }
        }

        public double FactorCtm
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.factorCtm;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.factorCtm = value;
            }
        }
    }
}
