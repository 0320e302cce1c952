using System;
using System.Text;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Represents thermal conductance measurements.
    /// </summary>
    [Serializable]
    public struct ThermalConductance : IQuantity<ThermalConductanceUnit>, IEquatable<ThermalConductance>, IComparable<ThermalConductance>, IComparable, IFormattable
    {
        #region Static Fields

        // Unit converter singleton.  Defines conversion functions for each unit.
        private static readonly UnitConverter<ThermalConductanceUnit> _unitConverter = new ThermalConductanceConverter();

        // Unit string formatter singleton.  Used for string output to present in different representation.
        private static readonly UnitStringFormatter<ThermalConductanceUnit> _unitFormatter = new UnitStringFormatter<ThermalConductanceUnit>(new ThermalConductanceUnitInfo());

        #endregion

        #region Fields

        // Value
        private readonly double _value;

        // Unit
        private readonly ThermalConductanceUnit _unit;

        #endregion

        /// <summary>
        /// Initializes a new instance of the torronia.Toolkit.Measurement.ThermalConductance structure.
        /// </summary>
        /// <param name="value">Value quantity contained herein.</param>
        /// <param name="unit">Unit of measure appropriate to input value.</param>
        public ThermalConductance(double value, ThermalConductanceUnit unit)
        {
            _unit = unit;
            _value = value;
        }

        #region Public Properties

        /// <summary>
        /// Gets undefined value on this measure type.
        /// </summary>
        public static ThermalConductance Undefined
        {
            get { return new ThermalConductance(Double.NaN, ThermalConductanceUnit.WattsPerKelvin); }
        }

        /// <summary>
        /// Gets Zero value on this torronia.Toolkit.Measurement.ThermalConductance unit.
        /// </summary>
        public static ThermalConductance Zero
        {
            get { return new ThermalConductance(0, ThermalConductanceUnit.WattsPerKelvin); }
        }

        /// <summary>
        /// Gets Unit of measure for this value
        /// </summary>
        public ThermalConductanceUnit Unit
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
        public int CompareTo(ThermalConductance other)
        {
            return Value.CompareTo(other.ValueAs(Unit));
        }

        /// <summary>
        ///  This value compare to other, zero is balance, less tan zero is lefter to other, greater than zero is righter;
        /// </summary>
        /// <param name="obj">Other to be comparing.</param>
        public int CompareTo(object obj)
        {
            if (obj is ThermalConductance)
            {
                return CompareTo((ThermalConductance)obj);
            }
            else
            {
                throw new ArgumentException("obj is not a ThermalConductance");
            }
        }

        /// <summary>
        /// Comparison of two equally typed value.
        /// </summary>
        /// <param name="obj">Value to compare equality with.</param>
        public override bool Equals(object obj)
        {
            return obj is ThermalConductance && Equals((ThermalConductance)obj);
        }

        /// <summary>
        /// Comparison of two equally typed value.
        /// </summary>
        /// <param name="other">Value to compare equality with.</param>
        public bool Equals(ThermalConductance other)
        {
            return Value.Equals(other.ValueAs(Unit));
        }

        /// <summary>
        /// Gets hash code of this value.
        /// </summary>
        public override int GetHashCode()
        {
            return ValueAs(ThermalConductanceUnit.WattsPerKelvin).GetHashCode();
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
        public ThermalConductance ToUnit(ThermalConductanceUnit unit)
        {
            return new ThermalConductance(_unitConverter.Convert(Value, Unit, unit), unit);
        }

        /// <summary>
        /// Converts this torronia.Toolkit.Measurement.ThermalConductance value specified unit of measure.
        /// </summary>
        /// <param name="unit">Unit of measure to convert to</param>
        public double ValueAs(ThermalConductanceUnit unit)
        {
            return unit == Unit ? Value : _unitConverter.Convert(Value, Unit, unit);
        }

        #endregion

        #region IQuantity<ThermalConductanceUnit> Members

        /// <summary>
        /// Converts value of measure specified unit of measure.
        /// </summary>
        /// <param name="unit">Unit of measure to convert to</param>
        IQuantity<ThermalConductanceUnit> IQuantity<ThermalConductanceUnit>.ToUnit(ThermalConductanceUnit unit)
        {
            return ToUnit(unit);
        }

        #endregion

        #region Operator Definitions

        /// <summary>
        /// Comparison operator to determine if left argument is numerically equal to right.
        /// </summary>
        /// <param name="first">ThermalConductance to test equivalence with</param>
        /// <param name="second">ThermalConductance to test equivalence against</param>
        public static bool operator ==(ThermalConductance first, ThermalConductance second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Comparison operator to determine if left argument is numerically equal to right.
        /// </summary>
        /// <param name="first">ThermalConductance to test equivalence with</param>
        /// <param name="second">ThermalConductance to test equivalence against</param>
        public static bool operator !=(ThermalConductance first, ThermalConductance second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Comparison operator to determine if left argument is numericall less than or equal to right.
        /// </summary>
        /// <param name="first">ThermalConductance to test less-equal-than with</param>
        /// <param name="second">ThermalConductance to test less-equal-than against</param>
        public static bool operator <=(ThermalConductance first, ThermalConductance second)
        {
            return first.Value <= second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Comparison operator to determine if left argument is numericall greater than or equal to right.
        /// </summary>
        /// <param name="first">ThermalConductance to test greater-equal-than with</param>
        /// <param name="second">ThermalConductance to test greater-equal-than against</param>
        public static bool operator >=(ThermalConductance first, ThermalConductance second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Comparison operator to determine if left argument is numericall less than right.
        /// </summary>
        /// <param name="first">ThermalConductance to test less-than with</param>
        /// <param name="second">ThermalConductance to test less-than against</param>
        public static bool operator <(ThermalConductance first, ThermalConductance second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Comparison operator to determine if left argument is numericall greater than right.
        /// </summary>
        /// <param name="first">ThermalConductance to test greater-than with</param>
        /// <param name="second">ThermalConductance to test greater-than against</param>
        public static bool operator >(ThermalConductance first, ThermalConductance second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Numeric negation on value.
        /// </summary>
        /// <param name="first">ThermalConductance to negate</param>
        public static ThermalConductance operator -(ThermalConductance first)
        {
            return new ThermalConductance(-first.Value, first.Unit);
        }

        /// <summary>
        /// Numeric addition on values.
        /// </summary>
        /// <param name="first">ThermalConductance to add left-hand operand</param>
        /// <param name="second">ThermalConductance to add right-hand operand</param>
        public static ThermalConductance operator +(ThermalConductance first, ThermalConductance second)
        {
            return new ThermalConductance(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        /// Numeric subtraction on values.
        /// </summary>
        /// <param name="first">ThermalConductance to subtract left-hand operand</param>
        /// <param name="second">ThermalConductance to subtract right-hand operand</param>
        public static ThermalConductance operator -(ThermalConductance first, ThermalConductance second)
        {
            return new ThermalConductance(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        /// Numeric multiplication on value.
        /// </summary>
        /// <param name="first">Double to cast</param>
        /// <param name="second">ThermalConductance on multiplication</param>
        public static ThermalConductance operator *(double first, ThermalConductance second)
        {
            return new ThermalConductance(first * second.Value, second.Unit);
        }

        /// <summary>
        /// Numeric multiplication on value.
        /// </summary>
        /// <param name="first">ThermalConductance on which to perform multiplication</param>
        /// <param name="second">Double to cast</param>
        public static ThermalConductance operator *(ThermalConductance first, double second)
        {
            return new ThermalConductance(first.Value * second, first.Unit);
        }

        /// <summary>
        /// Numeric division on value.
        /// </summary>
        /// <param name="first">ThermalConductance on which to perform division</param>
        /// <param name="second">Double to cast</param>
        public static ThermalConductance operator /(ThermalConductance first, double second)
        {
            return new ThermalConductance(first.Value / second, first.Unit);
        }

        /// <summary>
        /// Numeric division on value.
        /// </summary>
        /// <param name="first">ThermalConductance on which to perform division</param>
        /// <param name="second">ThermalConductance to divide by</param>
        public static double operator /(ThermalConductance first, ThermalConductance second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }

        #endregion
    }
}
