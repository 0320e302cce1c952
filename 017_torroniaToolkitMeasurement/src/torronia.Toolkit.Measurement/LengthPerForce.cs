/*
 * Holds a length-per-force amount as a double plus the unit it was created in, without normalising
 * it. Equality, comparison and the binary operators read the right-hand operand in the left-hand
 * operand's unit through the shared static converter. Hashing instead converts to millimetres per
 * newton, so amounts given in different units hash in one common unit. Text output goes through a
 * shared formatter built from the names and symbols in LengthPerForceUnitInfo.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public struct LengthPerForce : IQuantity<LengthPerForceUnit>, IEquatable<LengthPerForce>, IComparable<LengthPerForce>, IComparable, IFormattable
    {
        /// <summary>
        /// Its value is NaN. Double.Equals treats NaN as equal to itself, so Undefined == Undefined
        /// is true, while &lt;, &gt;, &lt;= and &gt;= against it are all false.
        /// </summary>
        public static LengthPerForce Undefined
        { get { return new LengthPerForce(Double.NaN, LengthPerForceUnit.MillimetrePerNewton); } }

        public static LengthPerForce Zero
        { get { return new LengthPerForce(0, LengthPerForceUnit.MillimetrePerNewton); } }

        static readonly UnitConverter<LengthPerForceUnit> converter = new LengthPerForceConverter();

        static readonly UnitStringFormatter<LengthPerForceUnit> formatter = new UnitStringFormatter<LengthPerForceUnit>(new LengthPerForceUnitInfo());

        readonly double value;
        readonly LengthPerForceUnit unit;


        public LengthPerForce(double value, LengthPerForceUnit unit)
        {
                this.value = value;
                this.unit = unit;
  
        }

        public LengthPerForceUnit Unit
        { get { return unit; } }

        public double Value
        { get { return value; } }

        public int CompareTo(LengthPerForce other)
        {
            return Value.CompareTo(other.ValueAs(Unit));
        }

        /// <summary>
        /// Throws ArgumentException for null as well as for other types, because the is test fails
        /// for null.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is LengthPerForce)
                return CompareTo((LengthPerForce)obj);
            throw new ArgumentException("obj is not a LengthPerForce");
        }

        /// <summary>
        /// Returns false for null or other types rather than throwing.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is LengthPerForce) && Equals((LengthPerForce)obj);
        }

        public bool Equals(LengthPerForce other)
        {
            return Value.Equals(other.ValueAs(Unit));
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                // Uses one fixed unit so that amounts which Equals compares across units are
                // hashed in the same unit.
                hash = hash * 23 + ValueAs(LengthPerForceUnit.MillimetrePerNewton).GetHashCode();
                return hash;
            }
        }

        public override string ToString()
        {
            return formatter.Format("G", this.value, this.unit);
        }

        public string ToString(string format)
        {
            return formatter.Format(format, this.value, this.unit);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return formatter.Format(format, formatProvider, this.value, this.unit);
        }

        /// <summary>
        /// Always runs the converter, even when the target unit is the current one, unlike ValueAs.
        /// </summary>
        public LengthPerForce ToUnit(LengthPerForceUnit unit)
        {
            return new LengthPerForce(converter.Convert(Value, Unit, unit), unit);
        }

        /// <summary>
        /// When the units match, Value is returned untouched and the converter is skipped.
        /// </summary>
        public double ValueAs(LengthPerForceUnit unit)
        {
            return unit == Unit ? Value : converter.Convert(Value, Unit, unit);
        }

        IQuantity<LengthPerForceUnit> IQuantity<LengthPerForceUnit>.ToUnit(LengthPerForceUnit unit)
        {
            return ToUnit(unit);
        }

        public static bool operator == (LengthPerForce first, LengthPerForce second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(LengthPerForce first, LengthPerForce second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Each comparison operator reads the right operand in the left operand's unit. If a NaN is
        /// on either side, they all return false.
        /// </summary>
        public static bool operator <=(LengthPerForce first, LengthPerForce second)
        {
            return first.Value <= second.ValueAs(first.Unit);
        }

        public static bool operator >=(LengthPerForce first, LengthPerForce second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        public static bool operator <(LengthPerForce first, LengthPerForce second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        public static bool operator >(LengthPerForce first, LengthPerForce second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        public static LengthPerForce operator -(LengthPerForce first)
        {
            return new LengthPerForce(-first.Value, first.Unit);
        }

        /// <summary>
        /// The result keeps the left operand's unit. For example, 2 mm/N + 1000 mm/kN reads the
        /// second as 1000 * 0.001 = 1 mm/N and gives 3 mm/N.
        /// </summary>
        public static LengthPerForce operator +(LengthPerForce first, LengthPerForce second)
        {
            return new LengthPerForce(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        public static LengthPerForce operator -(LengthPerForce first, LengthPerForce second)
        {
            return new LengthPerForce(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        public static LengthPerForce operator *(double first, LengthPerForce second)
        {
            return new LengthPerForce(first * second.Value, second.Unit);
        }

        public static LengthPerForce operator *(LengthPerForce first, double second)
        {
            return new LengthPerForce(first.Value * second, first.Unit);
        }

        /// <summary>
        /// Dividing by zero follows IEEE doubles and yields an infinite or NaN value, not an
        /// exception.
        /// </summary>
        public static LengthPerForce operator /(LengthPerForce first, double second)
        {
            return new LengthPerForce(first.Value / second, first.Unit);
        }

        /// <summary>
        /// The units cancel and a plain ratio is returned, e.g. 4 mm/N / 2 mm/N = 2.
        /// </summary>
        public static double operator /(LengthPerForce first, LengthPerForce second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }
    }
}
