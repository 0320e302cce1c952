/*
 * Holds an acceleration as an immutable pair of a double magnitude and the unit it was given in,
 * and does not normalize it on construction. Equality, ordering and the binary operators first
 * convert the right operand into the left operand's unit through ValueAs, and arithmetic results
 * keep the left unit. A converter and a text formatter are created once in the static constructor
 * and shared by all instances.
 */
using System;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    ///     Acceleration
    /// </summary>
    [Serializable]
    public struct Acceleration : IQuantity<AccelerationUnit>, IEquatable<Acceleration>,
        IComparable<Acceleration>, IComparable, IFormattable {
        /// <summary>
        /// Shared converter based on metres per square second, used by ValueAs and ToUnit for every
        /// conversion between units.
        /// </summary>
        static readonly UnitConverter<AccelerationUnit> ms;

        static readonly UnitStringFormatter<AccelerationUnit> format;

        private readonly double _value;

        private readonly AccelerationUnit _unit;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Acceleration(double value, AccelerationUnit unit) {
            _value = value;
            _unit = unit;
        }

        /// <summary>
        /// A NaN magnitude marks an unknown value; Equals treats two NaN values as equal, while
        /// &lt;, &lt;=, &gt; and &gt;= return false for any NaN operand.
        /// </summary>
        public static Acceleration Undefined => new Acceleration(double.NaN, AccelerationUnit.MetresPerSqSecond);

        public static Acceleration Zero => new Acceleration(0, AccelerationUnit.MetresPerSqSecond);

        public AccelerationUnit Unit => _unit;

        public double Value => _value;

        public int CompareTo(object obj) {
            // Null also fails this type test, so it throws rather than sorting first.
            if (!(obj is Acceleration)) throw new ArgumentException("obj is not a Acceleration");
            return CompareTo((Acceleration)obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(Acceleration other) {
            // double.CompareTo orders NaN below every number, so Undefined sorts before any
            // defined acceleration.
            return Value.CompareTo(other.ValueAs(Unit));
        }

        public override bool Equals(object obj) {
            return obj is Acceleration && Equals((Acceleration)obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Acceleration other) {
            // Values in different units match only if converting the other into this unit
            // reproduces the exact double.
            return Value.Equals(other.ValueAs(Unit));
        }

        public override int GetHashCode() {
            unchecked {
                // Hashing the magnitude in metres per square second keeps the hash independent of
                // the stored unit.
                return 17 * 23 + ValueAs(AccelerationUnit.MetresPerSqSecond).GetHashCode();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            return format.Format("G", _value, _unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(string format) {
            return Acceleration.format.Format(format, _value, _unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(string format, IFormatProvider formatProvider) {
            return Acceleration.format.Format(format, formatProvider, _value, _unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Acceleration ToUnit(AccelerationUnit unit) {
            // Calls the converter even when the target unit is the current one, unlike ValueAs.
            var converter = ms;
            return new Acceleration(converter.Convert(Value, Unit, unit), unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IQuantity<AccelerationUnit> IQuantity<AccelerationUnit>.ToUnit(AccelerationUnit unit) {
            return ToUnit(unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ValueAs(AccelerationUnit unit) {
            // Same-unit requests skip the converter and return the stored magnitude unchanged.
            if (unit == Unit) return Value;

            var converter = ms;
            return converter.Convert(Value, Unit, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(Acceleration first, Acceleration second) {
            return first.Equals(second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(Acceleration first, Acceleration second) {
            return !(first == second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <=(Acceleration first, Acceleration second) {
            return first.Value <= second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >=(Acceleration first, Acceleration second) {
            return first.Value >= second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <(Acceleration first, Acceleration second) {
            return first.Value < second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >(Acceleration first, Acceleration second) {
            return first.Value > second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Acceleration operator -(Acceleration first) {
            return new Acceleration(-first.Value, first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Acceleration operator +(Acceleration first, Acceleration second) {
            // With the registered factor of 12960, 1 m/s² plus 12960 km/h² yields 2 m/s².
            return new Acceleration(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Acceleration operator -(Acceleration first, Acceleration second) {
            return new Acceleration(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Acceleration operator *(double first, Acceleration second) => new Acceleration(first * second.Value, second.Unit);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Acceleration operator *(Acceleration first, double second) => new Acceleration(first.Value * second, first.Unit);

        /// <summary>
        /// Division by zero follows double rules and gives an infinity or NaN instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Acceleration operator /(Acceleration first, double second) => new Acceleration(first.Value / second, first.Unit);

        /// <summary>
        /// Returns a ratio with no unit; converting the divisor into the dividend's unit first
        /// makes the result the same whatever units the two hold.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double operator /(Acceleration first, Acceleration second) => first.Value / second.ValueAs(first.Unit);

        static Acceleration()
        {
            // Runs once before the static fields are first read, so every instance shares one
            // converter and one formatter built from AccelerationUnitInfo's names and symbols.
            ms = new AccelerationConverter();
            format = new UnitStringFormatter<AccelerationUnit>(new AccelerationUnitInfo());
        }
    }
}
