/*
 * Holds a specific weight as an immutable double plus the unit it was given in, with conversion,
 * comparison, arithmetic and formatting. One static converter and one static formatter are shared
 * by every instance. All two-operand work converts the right operand into the left operand's unit
 * through ValueAs before using plain double arithmetic, so results and comparisons are expressed
 * in the left-hand unit. Values are not normalised when constructed.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// As a struct, default(SpecificWeight) bypasses this constructor and holds value 0 with the
    /// zero value of the unit enum.
    /// </summary>
    [System.Serializable]
    public struct SpecificWeight : IQuantity<SpecificWeightUnit>, IEquatable<SpecificWeight>, IComparable<SpecificWeight>, IComparable, IFormattable
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public SpecificWeight(double value, SpecificWeightUnit unit)
        {
            _value = value;
            _unit = unit;
        }
        
        /// <summary>
        /// Built once at type initialisation and used for every conversion between differing units
        /// in ToUnit, ValueAs and, through ValueAs, Equals, CompareTo and the operators.
        /// </summary>
        private static readonly UnitConverter<SpecificWeightUnit> _unitConverter = new SpecificWeightConverter();

        /// <summary>
        /// Formatter shared by all ToString overloads, built with the names and symbols supplied by
        /// SpecificWeightUnitInfo.
        /// </summary>
        private static readonly UnitStringFormatter<SpecificWeightUnit> _unitStringFormatter = new UnitStringFormatter<SpecificWeightUnit>(new SpecificWeightUnitInfo());

        /// <summary>
        /// Kept exactly as passed in; the same weight can therefore be stored as different numbers
        /// under different units.
        /// </summary>
        private readonly double _value;
        private readonly SpecificWeightUnit _unit;

        /// <summary>
        /// NaN in newtons per cubic millimetre. double.Equals treats NaN as equal to NaN, so
        /// Undefined == Undefined is true, but every ordering operator against it returns false.
        /// </summary>
        public static SpecificWeight Undefined
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get => new SpecificWeight(Double.NaN, SpecificWeightUnit.NewtonPerCubicMillimetre);
        }

        /// <summary>
        /// Creates a fresh zero on each access, in the same unit GetHashCode hashes in.
        /// </summary>
        public static SpecificWeight Zero
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get => new SpecificWeight(0, SpecificWeightUnit.NewtonPerCubicMillimetre);
        }

        public SpecificWeightUnit Unit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get => _unit;
        }
        
        public double Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get => _value;
        }

        /// <summary>
        /// Converts other into this unit before comparing. double.CompareTo treats NaN as smallest
        /// and equal to itself, so Undefined sorts before any number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public int CompareTo(SpecificWeight other) => Value.CompareTo(other.ValueAs(Unit));

        /// <summary>
        /// Throws ArgumentException for null as well as for any other type, since the is test fails
        /// for both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public int CompareTo(object obj) => obj is SpecificWeight ? this.CompareTo((SpecificWeight) obj) : throw new ArgumentException("obj is not a SpecificWeight");

        /// <summary>
        /// Null or a different type yields false rather than an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override bool Equals(object obj) => obj is SpecificWeight && Equals((SpecificWeight) obj);

        /// <summary>
        /// Exact double comparison after other is expressed in this unit; no conversion runs when
        /// both units are equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool Equals(SpecificWeight other) => Value.Equals(other.ValueAs(Unit));

        /// <summary>
        /// Hashes in a fixed reference unit rather than the stored unit, so quantities held in
        /// different units are hashed on a common scale.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override int GetHashCode() => ValueAs(SpecificWeightUnit.NewtonPerCubicMillimetre).GetHashCode();

        /// <summary>
        /// Defaults to the "G" format with no provider supplied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override string ToString() => _unitStringFormatter.Format("G", _value, _unit);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public string ToString(string format) => _unitStringFormatter.Format(format, _value, _unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public string ToString(string format, IFormatProvider formatProvider) => _unitStringFormatter.Format(format, formatProvider, _value, _unit);

        /// <summary>
        /// Unlike ValueAs, this always calls the converter, even when unit equals the current unit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public SpecificWeight ToUnit(SpecificWeightUnit unit)
            => new SpecificWeight(_unitConverter.Convert(Value, Unit, unit), unit);

        /// <summary>
        /// Same-unit requests return Value directly; other units go through the shared converter.
        /// Equality, ordering and the binary operators all depend on this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public double ValueAs(SpecificWeightUnit unit)
           => unit == Unit ? Value : _unitConverter.Convert(Value, Unit, unit);

        /// <summary>
        /// Explicit interface member that forwards to the public ToUnit and returns its result
        /// boxed as IQuantity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        IQuantity<SpecificWeightUnit> IQuantity<SpecificWeightUnit>.ToUnit(SpecificWeightUnit unit)
           => ToUnit(unit);

        /// <summary>
        /// Uses Equals, so NaN compares equal to NaN here, and the comparison is made in first's
        /// unit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator ==(SpecificWeight first, SpecificWeight second) => first.Equals(second);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator !=(SpecificWeight first, SpecificWeight second) => !(first == second);

        /// <summary>
        /// Raw double comparison after converting second to first's unit; any NaN operand makes
        /// this and the other ordering operators false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator <=(SpecificWeight first, SpecificWeight second) => first.Value <= second.ValueAs(first.Unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator >=(SpecificWeight first, SpecificWeight second) => first.Value >= second.ValueAs(first.Unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator <(SpecificWeight first, SpecificWeight second) => first.Value < second.ValueAs(first.Unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator >(SpecificWeight first, SpecificWeight second) => first.Value > second.ValueAs(first.Unit);

        /// <summary>
        /// Only the sign of the value changes; the unit is kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static SpecificWeight operator -(SpecificWeight first) => new SpecificWeight(-first.Value, first.Unit);

        /// <summary>
        /// The result keeps first's unit, so (4, u) - (1, u) gives (3, u), and a second operand in
        /// another unit is converted by ValueAs before adding or subtracting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static SpecificWeight operator +(SpecificWeight first, SpecificWeight second) => new SpecificWeight(first.Value + second.ValueAs(first.Unit), first.Unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static SpecificWeight operator -(SpecificWeight first, SpecificWeight second) => new SpecificWeight(first.Value - second.ValueAs(first.Unit), first.Unit);

        /// <summary>
        /// Scales the stored value without touching the unit, so 2 * (5, u) and (5, u) * 2 both
        /// give (10, u).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static SpecificWeight operator *(double first, SpecificWeight second) => new SpecificWeight(first * second.Value, second.Unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static SpecificWeight operator *(SpecificWeight first, double second) => new SpecificWeight(first.Value * second, first.Unit);

        /// <summary>
        /// No check for zero: dividing a nonzero value by 0 gives an infinity, and 0 / 0 gives NaN.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static SpecificWeight operator /(SpecificWeight first, double second) => new SpecificWeight(first.Value / second, first.Unit);

        /// <summary>
        /// The units cancel once second is in first's unit, leaving a plain double, so (9, u) / (3,
        /// u) is 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public static double operator /(SpecificWeight first, SpecificWeight second) => first.Value / second.ValueAs(first.Unit);
    }
}
