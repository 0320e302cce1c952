/*
 * Stores an angle as an immutable magnitude plus the unit supplied, and keeps degrees and radians
 * as given until a conversion is asked for. Every comparison and binary operator brings the right
 * operand into the left operand's unit via ValueAs, which uses one converter shared by all angles.
 * Sums, differences and comparisons therefore happen in the left unit. Formatting passes the raw
 * magnitude and unit to a shared formatter.
 */
using System;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    ///     Angle
    /// </summary>
    [Serializable]
    public struct Angle : IQuantity<AngleUnit>, IEquatable<Angle>, IComparable<Angle>, IComparable,
        IFormattable {
        /// <summary>
        /// Shared converter based on degrees; AngleConverter maps radians to degrees by multiplying
        /// by 180/π.
        /// </summary>
        static readonly UnitConverter<AngleUnit> ms;

        static readonly UnitStringFormatter<AngleUnit> format;

        private readonly double _value;

        private readonly AngleUnit _unit;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Angle(double value, AngleUnit unit) {
            _value = value;
            _unit = unit;
        }

        /// <summary>
        /// Undefined carries NaN in degrees; it equals another Undefined through double.Equals but
        /// fails every ordering operator.
        /// </summary>
        public static Angle Undefined => new Angle(double.NaN, AngleUnit.Degree);

        public static Angle Zero => new Angle(0, AngleUnit.Degree);

        public AngleUnit Unit => _unit;

        public double Value => _value;

        public int CompareTo(object obj) {
            // Throws for null as well as for other types, since neither passes the type test.
            if (!(obj is Angle)) throw new ArgumentException("obj is not a Angle");
            return CompareTo((Angle)obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(Angle other) {
            // Converts the other angle into this unit first; for example, 180 degrees compared
            // with π radians gives 0, up to floating-point rounding.
            return Value.CompareTo(other.ValueAs(Unit));
        }

        public override bool Equals(object obj) {
            return obj is Angle && Equals((Angle)obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Angle other) {
            return Value.Equals(other.ValueAs(Unit));
        }

        public override int GetHashCode() {
            unchecked {
                // Hashes the degree value, so equal angles stored in degrees and in radians share
                // a hash when the conversion is exact.
                return 17 * 23 + ValueAs(AngleUnit.Degree).GetHashCode();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            // Passes the general format G together with the stored, unconverted magnitude and
            // unit.
            return format.Format("G", _value, _unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(string format) {
            return Angle.format.Format(format, _value, _unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(string format, IFormatProvider formatProvider) {
            return Angle.format.Format(format, formatProvider, _value, _unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Angle ToUnit(AngleUnit unit) {
            var converter = ms;
            return new Angle(converter.Convert(Value, Unit, unit), unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IQuantity<AngleUnit> IQuantity<AngleUnit>.ToUnit(AngleUnit unit) {
            return ToUnit(unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ValueAs(AngleUnit unit) {
            // Returns the stored magnitude when no conversion is needed, which avoids converter
            // rounding.
            if (unit == Unit) return Value;

            var converter = ms;
            return converter.Convert(Value, Unit, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(Angle first, Angle second) {
            return first.Equals(second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(Angle first, Angle second) {
            return !(first == second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <=(Angle first, Angle second) {
            // Ordering compares raw doubles after bringing the right operand into the left unit;
            // nothing wraps modulo a full turn, so 370 degrees is greater than 10 degrees.
            return first.Value <= second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >=(Angle first, Angle second) {
            return first.Value >= second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <(Angle first, Angle second) {
            return first.Value < second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >(Angle first, Angle second) {
            return first.Value > second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Angle operator -(Angle first) {
            return new Angle(-first.Value, first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Angle operator +(Angle first, Angle second) {
            // The result keeps the left unit: 90 degrees plus π/2 radians becomes 90 + 90 = 180
            // degrees.
            return new Angle(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Angle operator -(Angle first, Angle second) {
            return new Angle(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Angle operator *(double first, Angle second) => new Angle(first * second.Value, second.Unit);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Angle operator *(Angle first, double second) => new Angle(first.Value * second, first.Unit);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Angle operator /(Angle first, double second) => new Angle(first.Value / second, first.Unit);

        /// <summary>
        /// Gives a ratio with no unit: π radians divided by 90 degrees converts the divisor to π/2
        /// radians and returns 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double operator /(Angle first, Angle second) => first.Value / second.ValueAs(first.Unit);

        static Angle()
        {
            // Static initialization creates the shared converter and the formatter backed by
            // AngleUnitInfo before either is used.
            ms = new AngleConverter();
            format = new UnitStringFormatter<AngleUnit>(new AngleUnitInfo());
        }
    }
}
