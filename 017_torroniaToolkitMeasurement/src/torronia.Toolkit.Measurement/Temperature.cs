using System;
using System.Text;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Represents temperature measurements
    /// </summary>
    [Serializable]
    public struct Temperature : IQuantity<TemperatureUnit>, IEquatable<Temperature>, IComparable<Temperature>, IComparable, IFormattable
    {
        #region Static Fields

        // Unit converter singleton.  Defines conversion functions for each unit.
        private static readonly UnitConverter<TemperatureUnit> _unitConverter = new TemperatureConverter();

        // Unit string formatter singleton.  Used for string output to present in different representation.
        private static readonly UnitStringFormatter<TemperatureUnit> _unitFormatter = new UnitStringFormatter<TemperatureUnit>(new TemperatureUnitInfo());

        #endregion

        #region Fields

        // Value
        private readonly double _value;

        // Unit
        private readonly TemperatureUnit _unit;

        #endregion

        /// <summary>
        /// Initializes a new instance of the torronia.Toolkit.Measurement.Temperature structure.
        /// </summary>
        /// <param name="value">Value quantity contained herein.</param>
        /// <param name="unit">Unit of measure appropriate to input value.</param>
        public Temperature(double value, TemperatureUnit unit)
        {
            _unit = unit;
            _value = value;
        }

        #region Public Properties

        /// <summary>
        /// Gets undefined value on this measure type.
        /// </summary>
        public static Temperature Undefined
        {
            get { return new Temperature(Double.NaN, TemperatureUnit.Kelvin); }
        }

        /// <summary>
        /// Gets Zero value on this torronia.Toolkit.Measurement.Temperature unit.
        /// </summary>
        public static Temperature Zero
        {
            get { return new Temperature(0, TemperatureUnit.Kelvin); }
        }

        /// <summary>
        /// Gets Unit of measure for this value
        /// </summary>
        public TemperatureUnit Unit
        {
            get { return _unit; }
        }

        /// <summary>
        /// Gets unit of measure value as original unit.
        /// </summary>
        public double Value
        {
            get { return _value; }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// This value compare to other, zero is balance, less tan zero is lefter to other, greater than zero is righter;
        /// </summary>
        /// <param name="other">Other to be comparing.</param>
        public int CompareTo(Temperature other)
        {
            return Value.CompareTo(other.ValueAs(Unit));
        }

        /// <summary>
        ///  This value compare to other, zero is balance, less tan zero is lefter to other, greater than zero is righter;
        /// </summary>
        /// <param name="obj">Other to be comparing.</param>
        public int CompareTo(object obj)
        {
            if (obj is Temperature)
            {
                return CompareTo((Temperature)obj);
            }
            else
            {
                throw new ArgumentException("obj is not a Temperature");
            }
        }

        /// <summary>
        /// Comparison of two equally typed value.
        /// </summary>
        /// <param name="obj">Value to compare equality with.</param>
        public override bool Equals(object obj)
        {
            return obj is Temperature && Equals((Temperature)obj);
        }

        /// <summary>
        /// Comparison of two equally typed value.
        /// </summary>
        /// <param name="other">Value to compare equality with.</param>
        public bool Equals(Temperature other)
        {
            return Value.Equals(other.ValueAs(Unit));
        }

        /// <summary>
        /// Gets hash code of this value.
        /// </summary>
        public override int GetHashCode()
        {
            return ((17 * 23) + ValueAs(TemperatureUnit.Kelvin).GetHashCode()) * 23;
        }

        /// <summary>
        /// Converts this value to its equivalent string representation.
        /// </summary>
        public override string ToString()
        {
            return _unitFormatter.Format("G", _value, _unit);
        }

        /// <summary>
        /// Converts this value to its equivalent string representation.
        /// </summary>
        /// <param name="format">String format that indicates the required output.</param>
        public string ToString(string format)
        {
            return _unitFormatter.Format(format, _value, _unit);
        }

        /// <summary>
        /// Converts this value to its equivalent string representation.
        /// </summary>
        /// <param name="format">String format that indicates the required output.</param>
        /// <param name="formatProvider">Format provider.</param>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return _unitFormatter.Format(format, formatProvider, _value, _unit);
        }

        /// <summary>
        /// Converts this value to specified unit of measure.
        /// </summary>
        /// <param name="unit">Unit of measure to convert to</param>
        public Temperature ToUnit(TemperatureUnit unit)
        {
            return new Temperature(_unitConverter.Convert(Value, Unit, unit), unit);
        }

        /// <summary>
        /// Converts this torronia.Toolkit.Measurement.Temperature value specified unit of measure.
        /// </summary>
        /// <param name="unit">Unit of measure to convert to</param>
        public double ValueAs(TemperatureUnit unit)
        {
            return unit == Unit ? Value : _unitConverter.Convert(Value, Unit, unit);
        }

        #endregion

        #region IQuantity<TemperatureUnit> Members

        /// <summary>
        /// Converts value of measure specified unit of measure.
        /// </summary>
        /// <param name="unit">Unit of measure to convert to</param>
        IQuantity<TemperatureUnit> IQuantity<TemperatureUnit>.ToUnit(TemperatureUnit unit)
        {
            return ToUnit(unit);
        }

        #endregion

        #region Operator Definitions

        /// <summary>
        /// Comparison operator to determine if left argument is numerically equal to right.
        /// </summary>
        /// <param name="first">Temperature to test equivalence with</param>
        /// <param name="second">Temperature to test equivalence against</param>
        public static bool operator ==(Temperature first, Temperature second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Comparison operator to determine if left argument is numerically equal to right.
        /// </summary>
        /// <param name="first">Temperature to test equivalence with</param>
        /// <param name="second">Temperature to test equivalence against</param>
        public static bool operator !=(Temperature first, Temperature second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Comparison operator to determine if left argument is numericall less than or equal to right.
        /// </summary>
        /// <param name="first">Temperature to test less-equal-than with</param>
        /// <param name="second">Temperature to test less-equal-than against</param>
        public static bool operator <=(Temperature first, Temperature second)
        {
            return first.Value <= second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Comparison operator to determine if left argument is numericall greater than or equal to right.
        /// </summary>
        /// <param name="first">Temperature to test greater-equal-than with</param>
        /// <param name="second">Temperature to test greater-equal-than against</param>
        public static bool operator >=(Temperature first, Temperature second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Comparison operator to determine if left argument is numericall less than right.
        /// </summary>
        /// <param name="first">Temperature to test less-than with</param>
        /// <param name="second">Temperature to test less-than against</param>
        public static bool operator <(Temperature first, Temperature second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Comparison operator to determine if left argument is numericall greater than right.
        /// </summary>
        /// <param name="first">Temperature to test greater-than with</param>
        /// <param name="second">Temperature to test greater-than against</param>
        public static bool operator >(Temperature first, Temperature second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Numeric negation on value.
        /// </summary>
        /// <param name="first">Temperature to negate</param>
        public static Temperature operator -(Temperature first)
        {
            return new Temperature(-first.Value, first.Unit);
        }

        /// <summary>
        /// Numeric addition on values.
        /// </summary>
        /// <param name="first">Temperature to add left-hand operand</param>
        /// <param name="second">Temperature to add right-hand operand</param>
        public static Temperature operator +(Temperature first, Temperature second)
        {
            return new Temperature(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        /// Numeric subtraction on values.
        /// </summary>
        /// <param name="first">Temperature to subtract left-hand operand</param>
        /// <param name="second">Temperature to subtract right-hand operand</param>
        public static Temperature operator -(Temperature first, Temperature second)
        {
            return new Temperature(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        /// Numeric multiplication on value.
        /// </summary>
        /// <param name="first">Double to cast</param>
        /// <param name="second">Temperature on multiplication</param>
        public static Temperature operator *(double first, Temperature second)
        {
            return new Temperature(first * second.Value, second.Unit);
        }

        /// <summary>
        /// Numeric multiplication on value.
        /// </summary>
        /// <param name="first">Temperature on which to perform multiplication</param>
        /// <param name="second">Double to cast</param>
        public static Temperature operator *(Temperature first, double second)
        {
            return new Temperature(first.Value * second, first.Unit);
        }

        /// <summary>
        /// Numeric division on value.
        /// </summary>
        /// <param name="first">Temperature on which to perform division</param>
        /// <param name="second">Double to cast</param>
        public static Temperature operator /(Temperature first, double second)
        {
            return new Temperature(first.Value / second, first.Unit);
        }

        /// <summary>
        /// Numeric division on value.
        /// </summary>
        /// <param name="first">Temperature on which to perform division</param>
        /// <param name="second">Temperature to divide by</param>
        public static double operator /(Temperature first, Temperature second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }

        #endregion
    }
}
