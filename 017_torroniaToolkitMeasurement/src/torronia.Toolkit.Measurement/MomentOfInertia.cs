/*
 * Holds a moment of inertia as a double plus the unit it was given in, with no normalisation on
 * construction. Comparison, equality, arithmetic and ratio all convert the second operand into the
 * first operand's unit through `ValueAs` before working on plain doubles. The result of a binary
 * operation keeps the left operand's unit. One converter and one formatter are shared by all
 * instances and are built once in the static constructor.
 */
using System;
using System.Text;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public struct MomentOfInertia : IQuantity<MomentOfInertiaUnit>, IEquatable<MomentOfInertia>, IComparable<MomentOfInertia>, IComparable, IFormattable
    {
        static readonly UnitConverter<MomentOfInertiaUnit> _conv;
        static readonly UnitStringFormatter<MomentOfInertiaUnit> _formatter;
        readonly double _value;
        readonly MomentOfInertiaUnit _unit;

        public MomentOfInertia(double value, MomentOfInertiaUnit unit)
        {
            _value = value;
            _unit = unit;
        }

        /// <summary>
        /// Built on NaN, so `Undefined == Undefined` is true because `double.Equals` treats NaN as
        /// equal to NaN. The `&lt;`, `&lt;=`, `&gt;` and `&gt;=` operators are false for it.
        /// </summary>
        public static MomentOfInertia Undefined { get { return new MomentOfInertia(double.NaN, MomentOfInertiaUnit.MillimetrePowerFour); } }
        public static MomentOfInertia Zero { get { return new MomentOfInertia(0.0, MomentOfInertiaUnit.MillimetrePowerFour); } }
        public MomentOfInertiaUnit Unit { get { return _unit; } }
        public double Value { get { return _value; } }

        public int CompareTo(MomentOfInertia other)
        {
            // The other value is converted into this unit first. For example, 1 cm⁴ against 10000
            // mm⁴ becomes 1 against 1, giving 0 unless conversion rounding differs.
            return Value.CompareTo(other.ValueAs(Unit));
        }

        public int CompareTo(object obj)
        {
            if(obj is MomentOfInertia)
                return this.CompareTo((MomentOfInertia)obj);
            // Any other type, including null, throws rather than returning an ordering.
            throw new ArgumentException("obj is not a MomentOfInertia");
        }

        public override bool Equals(object obj)
        {
            return (obj is MomentOfInertia) && this.Equals((MomentOfInertia)obj);
        }

        public bool Equals(MomentOfInertia other)
        {
            // Equality is exact double equality after conversion, so rounding in the conversion
            // factors can make physically equal values unequal.
            return Value.Equals(other.ValueAs(Unit));
        }

        public override int GetHashCode()
        {
            // Hashing in mm⁴ lets equal quantities in different units produce the same hash, apart
            // from conversion rounding.
            return (17 * 23) + ValueAs(MomentOfInertiaUnit.MillimetrePowerFour).GetHashCode();
        }

        public override string ToString()
        {
            // Uses "G" as the default format.
            return _formatter.Format("G", this._value, this._unit);
        }

        public string ToString(string format)
        {
            return _formatter.Format(format, this._value, this._unit);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return _formatter.Format(format, formatProvider, this._value, this._unit);
        }

        public static bool operator ==(MomentOfInertia first, MomentOfInertia second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(MomentOfInertia first, MomentOfInertia second)
        {
            return !(first == second);
        }

        public static bool operator <=(MomentOfInertia first, MomentOfInertia second)
        {
            // Plain double comparison, so any NaN makes this false, whereas `CompareTo` orders NaN
            // below every number.
            return first.Value <= second.ValueAs(first.Unit);
        }

        public static bool operator >=(MomentOfInertia first, MomentOfInertia second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        public static bool operator <(MomentOfInertia first, MomentOfInertia second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        public static bool operator >(MomentOfInertia first, MomentOfInertia second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        public static MomentOfInertia operator -(MomentOfInertia first)
        {
            return new MomentOfInertia(-first.Value, first.Unit);
        }

        public static MomentOfInertia operator +(MomentOfInertia first, MomentOfInertia second)
        {
            // The sum takes the first operand's unit. For example, 1 cm⁴ + 10000 mm⁴ gives 2 cm⁴.
            return new MomentOfInertia(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        public static MomentOfInertia operator -(MomentOfInertia first, MomentOfInertia second)
        {
            return new MomentOfInertia(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        /// Scalar scaling needs no conversion and keeps the quantity's unit.
        /// </summary>
        public static MomentOfInertia operator *(double first, MomentOfInertia second)
        {
            return new MomentOfInertia(first * second.Value, second.Unit);
        }

        public static MomentOfInertia operator *(MomentOfInertia first, double second)
        {
            return new MomentOfInertia(first.Value * second, first.Unit);
        }

        public static MomentOfInertia operator /(MomentOfInertia first, double second)
        {
            return new MomentOfInertia(first.Value / second, first.Unit);
        }

        /// <summary>
        /// The units cancel, so the ratio is a bare double; a zero divisor follows double rules and
        /// gives infinity or NaN.
        /// </summary>
        public static double operator /(MomentOfInertia first, MomentOfInertia second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }

        public MomentOfInertia ToUnit(MomentOfInertiaUnit unit)
        {
            // This always goes through the converter, even when the target unit equals the current
            // one.
            return new MomentOfInertia(_conv.Convert(Value, Unit, unit), unit);
        }

        public double ValueAs(MomentOfInertiaUnit unit)
        {
            // Returning early for the same unit avoids any conversion rounding.
            if(unit == Unit) return Value; 
            return _conv.Convert(Value, Unit, unit);
        } 
        IQuantity<MomentOfInertiaUnit> IQuantity<MomentOfInertiaUnit>.ToUnit(MomentOfInertiaUnit unit)
        {
            return ToUnit(unit);
        }

        static MomentOfInertia()
        {
            // The static fields must be set here before any instance can format or convert.
            _conv = new MomentOfInertiaConverter();
            _formatter = new UnitStringFormatter<MomentOfInertiaUnit>(new MomentOfInertiaUnitInfo());
        }

    }
}
