/*
 * Holds an immutable line stiffness as a double paired with the LineStiffnessUnit it is expressed
 * in. Comparison, equality and binary arithmetic first convert the right-hand quantity into the
 * left one's unit through ValueAs, which calls the shared converter only when the units differ.
 * Results keep the left operand's unit. Text output goes through a shared formatter built from
 * LineStiffnessUnitInfo, and the static constructor creates both helpers.
 */
using System;
using System.Text;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public struct LineStiffness : IQuantity<LineStiffnessUnit>, IEquatable<LineStiffness>, IComparable<LineStiffness>, IComparable, IFormattable
    {
        private static readonly UnitConverter<LineStiffnessUnit> Converter;

        /// <summary>
        /// The value is NaN, and Double.Equals treats NaN as equal to NaN, so Undefined equals
        /// Undefined. Every &lt;, &gt;, &lt;= and &gt;= test involving it is false.
        /// </summary>
        public static LineStiffness Undefined
        {
            get { return new LineStiffness(Double.NaN, LineStiffnessUnit.KilonewtonPerMetrePerM); }
        }

        public static LineStiffness Zero
        {
            get { return new LineStiffness(0, LineStiffnessUnit.KilonewtonPerMetrePerM); }
        }

        private static readonly UnitStringFormatter<LineStiffnessUnit> StringFormatter;

        private readonly double value;
        private readonly LineStiffnessUnit unit;

        public LineStiffness(double value, LineStiffnessUnit unit)
        {
            this.value = value;
            this.unit = unit;
        }

        public LineStiffnessUnit Unit
        {
            get { return unit; }
        }

        public double Value
        {
            get { return value; }
        }

        /// <summary>
        /// This converts other into this instance's unit before comparing, so zero in one unit
        /// compares equal to zero in any other. Double.CompareTo orders NaN below every number.
        /// </summary>
        public int CompareTo(LineStiffness other)
        {
            return Value.CompareTo(other.ValueAs(Unit));
        }

        /// <summary>
        /// A null argument also fails the type test, so it throws ArgumentException instead of
        /// returning a result.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is LineStiffness) return CompareTo((LineStiffness)obj);

            throw new ArgumentException("obj is not a LineStiffness");
        }

        public override bool Equals(object obj)
        {
            return obj is LineStiffness && Equals((LineStiffness)obj);
        }

        /// <summary>
        /// Equality is exact double equality between this value and other converted into this unit,
        /// with no tolerance.
        /// </summary>
        public bool Equals(LineStiffness other)
        {
            return Value.Equals(other.ValueAs(Unit));
        }

        /// <summary>
        /// This hashes the value converted into KilonewtonPerMetrePerM, the unit given to the
        /// converter's base constructor, so quantities in different units that convert to the same
        /// number hash alike. 17 * 23 is just the constant 391.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return 17 * 23 + ValueAs(LineStiffnessUnit.KilonewtonPerMetrePerM).GetHashCode();
            }
        }

        public override string ToString()
        {
            return StringFormatter.Format("G", value, unit);
        }

        public string ToString(string format)
        {
            return StringFormatter.Format(format, value, unit);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return StringFormatter.Format(format, formatProvider, value, unit);
        }

        /// <summary>
        /// Unlike ValueAs, this always calls the converter, even when the target unit is the
        /// current one.
        /// </summary>
        public LineStiffness ToUnit(LineStiffnessUnit unit)
        {
            return new LineStiffness(Converter.Convert(Value, Unit, unit), unit);
        }

        public double ValueAs(LineStiffnessUnit unit)
        {
            return unit == Unit ? Value : Converter.Convert(Value, Unit, unit);
        }

        IQuantity<LineStiffnessUnit> IQuantity<LineStiffnessUnit>.ToUnit(LineStiffnessUnit unit)
        {
            return ToUnit(unit);
        }

        public static bool operator ==(LineStiffness first, LineStiffness second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(LineStiffness first, LineStiffness second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Like the other comparison operators, this converts second into first's unit, and any
        /// comparison with a NaN operand is false.
        /// </summary>
        public static bool operator <=(LineStiffness first, LineStiffness second)
        {
            return first.Value <= second.ValueAs(first.Unit);
        }

        public static bool operator >=(LineStiffness first, LineStiffness second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        public static bool operator <(LineStiffness first, LineStiffness second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        public static bool operator >(LineStiffness first, LineStiffness second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        public static LineStiffness operator -(LineStiffness first)
        {
            return new LineStiffness(-first.Value, first.Unit);
        }

        /// <summary>
        /// The sum is expressed in first's unit. For example, Zero + x gives a
        /// KilonewtonPerMetrePerM result whatever unit x has.
        /// </summary>
        public static LineStiffness operator +(LineStiffness first, LineStiffness second)
        {
            return new LineStiffness(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        public static LineStiffness operator -(LineStiffness first, LineStiffness second)
        {
            return new LineStiffness(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        public static LineStiffness operator *(double first, LineStiffness second)
        {
            return new LineStiffness(first * second.Value, second.Unit);
        }

        public static LineStiffness operator *(LineStiffness first, double second)
        {
            return new LineStiffness(first.Value * second, first.Unit);
        }

        /// <summary>
        /// Division by zero follows double rules and gives infinity or NaN instead of throwing.
        /// </summary>
        public static LineStiffness operator /(LineStiffness first, double second)
        {
            return new LineStiffness(first.Value / second, first.Unit);
        }

        /// <summary>
        /// Dividing two quantities converts second into first's unit and returns a plain ratio with
        /// no unit.
        /// </summary>
        public static double operator /(LineStiffness first, LineStiffness second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }

        /// <summary>
        /// This runs before the first static member access or explicit constructor call, so
        /// Undefined, Zero and the operators find Converter and StringFormatter already set.
        /// </summary>
        static LineStiffness()
        {
            Converter = new LineStiffnessConverter();
            StringFormatter = new UnitStringFormatter<LineStiffnessUnit>(new LineStiffnessUnitInfo());
        }
    }
}
