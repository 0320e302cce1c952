/*
 * Holds a rotational stiffness per unit length as an immutable pair: a double and the unit it is
 * expressed in. The type supports conversion, comparison, arithmetic and formatting. All
 * conversions go through one static converter shared by every instance, and text output goes
 * through a static formatter built from the unit names and symbols. Binary operations first
 * express the second operand in the first operand's unit through ValueAs, then work on plain
 * doubles, so results keep the left-hand unit. Nothing is normalised on construction; the stored
 * unit is whatever the caller passed.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Because this is a struct, default(RotationalLineStiffness) holds value 0 and the zero value
    /// of the unit enum, without running this constructor.
    /// </summary>
    [System.Serializable]
    public struct RotationalLineStiffness : IQuantity<RotationalLineStiffnessUnit>, IEquatable<RotationalLineStiffness>, IComparable<RotationalLineStiffness>, IComparable, IFormattable
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public RotationalLineStiffness(double value, RotationalLineStiffnessUnit unit)
        {
            _value = value;
            _unit = unit;
        }
        
        /// <summary>
        /// Created once when the type is initialised and shared by all instances. Every cross-unit
        /// call in ToUnit, ValueAs, Equals, CompareTo and the operators goes through it.
        /// </summary>
        private static readonly UnitConverter<RotationalLineStiffnessUnit> _unitConverter = new RotationalLineStiffnessConverter();

        /// <summary>
        /// Shared formatter that takes its unit name and symbol table from
        /// RotationalLineStiffnessUnitInfo and serves all three ToString overloads.
        /// </summary>
        private static readonly UnitStringFormatter<RotationalLineStiffnessUnit> _unitStringFormatter = new UnitStringFormatter<RotationalLineStiffnessUnit>(new RotationalLineStiffnessUnitInfo());

        /// <summary>
        /// Stored exactly as given and never converted on construction, so two instances for the
        /// same quantity can hold different numbers and units.
        /// </summary>
        private readonly double _value;
        private readonly RotationalLineStiffnessUnit _unit;

        /// <summary>
        /// NaN in the kilonewton-metre unit. Equals uses double.Equals, so Undefined == Undefined
        /// is true, while &lt;, &lt;=, &gt; and &gt;= against it are all false because they compare
        /// raw doubles.
        /// </summary>
        public static RotationalLineStiffness Undefined
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get => new RotationalLineStiffness(Double.NaN, RotationalLineStiffnessUnit.KilonewtonMetrePerRadianPerM);
        }

        /// <summary>
        /// Builds a new instance on each access, in the same unit that GetHashCode uses as its
        /// reference.
        /// </summary>
        public static RotationalLineStiffness Zero
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get => new RotationalLineStiffness(0, RotationalLineStiffnessUnit.KilonewtonMetrePerRadianPerM);
        }

        public RotationalLineStiffnessUnit Unit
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
        /// Orders by converting other into this instance's unit. double.CompareTo places NaN below
        /// every number and equal to NaN, so Undefined sorts first, unlike with the &lt; and &gt;
        /// operators.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public int CompareTo(RotationalLineStiffness other) => Value.CompareTo(other.ValueAs(Unit));

        /// <summary>
        /// A null, or any object that is not this struct, fails the is test and throws
        /// ArgumentException rather than returning a sign.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public int CompareTo(object obj) => obj is RotationalLineStiffness ? this.CompareTo((RotationalLineStiffness) obj) : throw new ArgumentException("obj is not a RotationalLineStiffness");

        /// <summary>
        /// Returns false for null or another type instead of throwing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override bool Equals(object obj) => obj is RotationalLineStiffness && Equals((RotationalLineStiffness) obj);

        /// <summary>
        /// Compares exactly after converting other into this instance's unit, so the result is only
        /// as exact as the converter's arithmetic; when both units match, ValueAs skips the
        /// converter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool Equals(RotationalLineStiffness other) => Value.Equals(other.ValueAs(Unit));

        /// <summary>
        /// Hashes the value expressed in one fixed unit instead of _value, so the same quantity
        /// held in different units is hashed in a common unit, in line with Equals working across
        /// units.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override int GetHashCode() => ValueAs(RotationalLineStiffnessUnit.KilonewtonMetrePerRadianPerM).GetHashCode();

        /// <summary>
        /// Uses the general format "G" and no format provider, leaving culture handling to the
        /// formatter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override string ToString() => _unitStringFormatter.Format("G", _value, _unit);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public string ToString(string format) => _unitStringFormatter.Format(format, _value, _unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public string ToString(string format, IFormatProvider formatProvider) => _unitStringFormatter.Format(format, formatProvider, _value, _unit);

        /// <summary>
        /// Always builds a new instance through the converter, even when unit already matches,
        /// whereas ValueAs skips conversion in that case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public RotationalLineStiffness ToUnit(RotationalLineStiffnessUnit unit)
            => new RotationalLineStiffness(_unitConverter.Convert(Value, Unit, unit), unit);

        /// <summary>
        /// Central conversion used by Equals, CompareTo and every binary operator. Returning Value
        /// unchanged for the same unit avoids converter rounding in that common case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public double ValueAs(RotationalLineStiffnessUnit unit)
           => unit == Unit ? Value : _unitConverter.Convert(Value, Unit, unit);

        /// <summary>
        /// Explicit interface implementation, so callers holding IQuantity receive the boxed result
        /// of the public ToUnit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        IQuantity<RotationalLineStiffnessUnit> IQuantity<RotationalLineStiffnessUnit>.ToUnit(RotationalLineStiffnessUnit unit)
           => ToUnit(unit);

        /// <summary>
        /// Delegates to Equals, so equality works in the left operand's unit and NaN equals NaN; !=
        /// is its negation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator ==(RotationalLineStiffness first, RotationalLineStiffness second) => first.Equals(second);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator !=(RotationalLineStiffness first, RotationalLineStiffness second) => !(first == second);

        /// <summary>
        /// The ordering operators compare raw doubles after converting second into first's unit, so
        /// any comparison involving NaN is false, unlike CompareTo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator <=(RotationalLineStiffness first, RotationalLineStiffness second) => first.Value <= second.ValueAs(first.Unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator >=(RotationalLineStiffness first, RotationalLineStiffness second) => first.Value >= second.ValueAs(first.Unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator <(RotationalLineStiffness first, RotationalLineStiffness second) => first.Value < second.ValueAs(first.Unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)] 
        public static bool operator >(RotationalLineStiffness first, RotationalLineStiffness second) => first.Value > second.ValueAs(first.Unit);

        /// <summary>
        /// Negation keeps the unit and only flips the sign of the stored value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static RotationalLineStiffness operator -(RotationalLineStiffness first) => new RotationalLineStiffness(-first.Value, first.Unit);

        /// <summary>
        /// Sum and difference carry the left operand's unit. For example, (2, u) + (3, u) gives (5,
        /// u); a right operand in another unit is first converted by ValueAs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static RotationalLineStiffness operator +(RotationalLineStiffness first, RotationalLineStiffness second) => new RotationalLineStiffness(first.Value + second.ValueAs(first.Unit), first.Unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static RotationalLineStiffness operator -(RotationalLineStiffness first, RotationalLineStiffness second) => new RotationalLineStiffness(first.Value - second.ValueAs(first.Unit), first.Unit);

        /// <summary>
        /// Scaling multiplies the stored value and keeps the unit, so 3 * (2, u) gives (6, u)
        /// whichever side the double is on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static RotationalLineStiffness operator *(double first, RotationalLineStiffness second) => new RotationalLineStiffness(first * second.Value, second.Unit);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static RotationalLineStiffness operator *(RotationalLineStiffness first, double second) => new RotationalLineStiffness(first.Value * second, first.Unit);

        /// <summary>
        /// Division by a zero double follows IEEE rules and throws no exception: a nonzero value
        /// gives an infinity, and zero gives NaN.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static RotationalLineStiffness operator /(RotationalLineStiffness first, double second) => new RotationalLineStiffness(first.Value / second, first.Unit);

        /// <summary>
        /// Returns a plain ratio because both values are in first's unit and the unit cancels, so
        /// (6, u) / (2, u) is 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public static double operator /(RotationalLineStiffness first, RotationalLineStiffness second) => first.Value / second.ValueAs(first.Unit);
    }
}
