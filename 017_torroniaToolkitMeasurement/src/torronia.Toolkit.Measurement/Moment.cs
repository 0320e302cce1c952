/*
 * Holds a moment as a raw value plus its own unit and never normalises it on construction.
 * Comparison, equality and binary arithmetic convert the right operand into the left operand's
 * unit through ValueAs, so results keep the left-hand unit. Conversions go through one static
 * MomentConverter, and text output goes through one static formatter built from MomentUnitInfo.
 */
using System;
using torronia.Toolkit.Measurement.UnitConverters;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public struct Moment : IQuantity<MomentUnit>, IEquatable<Moment>, IComparable<Moment>, IComparable, IFormattable
    {
        private static readonly UnitConverter<MomentUnit> Converter = new MomentConverter();
        private static readonly UnitStringFormatter<MomentUnit> Formatter = new UnitStringFormatter<MomentUnit>(new MomentUnitInfo());
        private readonly double _value;
        private readonly MomentUnit _unit;

        public Moment(double value, MomentUnit unit)
        {
            _value = value;
            _unit = unit;
        }

        public static Moment Undefined
        {
            // The value is NaN, so the ordering operators return false against it. Equals still
            // matches two Undefined values, because double.Equals treats NaN as equal to NaN.
            get { return new Moment(double.NaN, MomentUnit.NewtonMetre); }
        }

        public static Moment Zero
        {
            get { return new Moment(0, MomentUnit.NewtonMetre); }
        }

        public MomentUnit Unit
        { get { return _unit; } }

        public double Value
        { get { return _value; } }

        public int CompareTo(Moment other)
        {
            // Converts other into this moment's unit before comparing. For example, 1 kN·m against
            // 500 N·m compares 1 with 0.5 and returns 1.
            return Value.CompareTo(other.ValueAs(Unit));
        }

        public int CompareTo(object obj)
        {
            if (obj is Moment) return CompareTo((Moment)obj);
            // Any non-Moment, including null, is rejected rather than ordered.
            throw new ArgumentException("obj is not a Moment");
        }

        public override bool Equals(object obj)
        {
            return obj is Moment && Equals((Moment)obj);
        }

        public bool Equals(Moment other)
        {
            // Uses exact double equality after converting into this moment's unit, so the stored
            // units of the two sides need not match.
            return Value.Equals(other.ValueAs(Unit));
        }

        public override int GetHashCode()
        {
            // Hashes the newton-metre value, so the stored unit does not feed the hash directly.
            return ValueAs(MomentUnit.NewtonMetre).GetHashCode();
        }

        public override string ToString()
        {
            return Formatter.Format("G", _value, _unit);
        }

        public string ToString(string format)
        {
            return Formatter.Format(format, _value, _unit);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return Formatter.Format(format, formatProvider, _value, _unit);
        }

        public Moment ToUnit(MomentUnit unit)
        {
            // Unlike ValueAs, this always calls the converter, even when the target unit equals
            // the current one.
            return new Moment(Converter.Convert(Value, Unit, unit), unit);
        }

        public double ValueAs(MomentUnit unit)
        {
            // When the units already match, no conversion is needed and the stored value is
            // returned unchanged.
            if (unit == this.Unit) return this.Value;
            return Converter.Convert(this.Value, this.Unit, unit);
        }

        IQuantity<MomentUnit> IQuantity<MomentUnit>.ToUnit(MomentUnit unit)
        {
            return (IQuantity<MomentUnit>)ToUnit(unit);
        }

        public static bool operator ==(Moment first, Moment second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(Moment first, Moment second)
        {
            return !(first == second);
        }

        public static bool operator <=(Moment first, Moment second)
        {
            // Each ordering operator converts the right operand into the left operand's unit.
            return first.Value <= second.ValueAs(first.Unit);
        }

        public static bool operator >=(Moment first, Moment second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        public static bool operator <(Moment first, Moment second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        public static bool operator >(Moment first, Moment second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        public static Moment operator -(Moment first)
        {
            return new Moment(-first.Value, first.Unit);
        }

        public static Moment operator +(Moment first, Moment second)
        {
            // The result keeps the left unit. For example, 1 kN·m + 500 N·m gives 1 + 0.5 = 1.5
            // kN·m.
            return new Moment(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        public static Moment operator -(Moment first, Moment second)
        {
            return new Moment(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        public static Moment operator *(double first, Moment second)
        {
            // Scaling keeps the unit and needs no conversion.
            return new Moment(first * second.Value, second.Unit);
        }

        public static Moment operator *(Moment first, double second)
        {
            return new Moment(first.Value * second, first.Unit);
        }

        public static Moment operator /(Moment first, double second)
        {
            // Dividing by zero follows double rules and yields infinity or NaN rather than
            // throwing.
            return new Moment(first.Value / second, first.Unit);
        }

        public static double operator /(Moment first, Moment second)
        {
            // A ratio of two moments has no unit. For example, 2 kN·m / 500 N·m gives 2 / 0.5 = 4.
            return first.Value / second.ValueAs(first.Unit);
        }
    }
}
