namespace torronia.Toolkit.Measurement
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    ///    Represents a Length.
    /// </summary>
    [Serializable]
    public struct Length : IQuantity<LengthUnit>, IEquatable<Length>, IComparable<Length>, IComparable, IFormattable
    {
        #region Fields

        private static readonly UnitConverter<LengthUnit> unitConverter;
        private static readonly UnitStringFormatter<LengthUnit> unitStringFormatter;
        private readonly double value;
        private readonly LengthUnit unit;

        #endregion Fields

        #region Constructors

        /// <summary>
        ///    Initializes a new instance of the <see cref="Length" /> structure.
        /// </summary>
        /// <param name="value">The Length.</param>
        /// <param name="unit">The unit of value.</param>
        public Length(double value, LengthUnit unit)
        {
            this.unit = unit;
            this.value = value;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        ///    Gets an instance of this quantity with a value of NaN in the base unit Metre.
        /// </summary>
        public static Length Undefined => new Length(double.NaN, LengthUnit.Metre);

        /// <summary>
        ///    Gets an instance of this quantity with a value of 0 in the base unit Metre.
        /// </summary>
        public static Length Zero => new Length(0, LengthUnit.Metre);

        /// <summary>
        ///    Gets the unit this quantity was expressed in.
        /// </summary>
        public LengthUnit Unit => unit;

        /// <summary>
        ///    Gets the numeric value this quantity was expressed in.
        /// </summary>
        public double Value => value;


        #endregion

        #region Methods

        /// <summary>
        ///    Compares this instance to a specified Length object and indicates whether this instance is earlier than, the same as, 
        ///    or later than the specified Length object.
        /// </summary>
        /// <param name="other">A Length object to compare.</param>
        /// <returns>A signed number indicating the relative values of this instance and the value parameter.</returns>
        public int CompareTo(Length other)
        {
            return Value.CompareTo(other.ValueAs(Unit));
        }

        /// <summary>
        ///    Compares this instance to a specified object and indicates whether this instance is earlier than, the same as, 
        ///    or later than the specified object.
        /// </summary>
        /// <param name="obj">A Length object to compare.</param>
        /// <returns>A signed number indicating the relative values of this instance and the obj parameter.</returns>
        public int CompareTo(object obj)
        {
            if (!(obj is Length))
                throw new ArgumentException("obj is not a Length");

            return CompareTo((Length)obj);
        }

        /// <summary>
        ///    Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">A Length object to compare.</param>
        /// <returns>A value indicating whether this instance is equal to obj.</returns>
        public override bool Equals(object obj)
        {
            return obj is Length && Equals((Length)obj);
        }

        /// <summary>
        ///    Returns a value indicating whether this instance is equal to a specified Length object.
        /// </summary>
        /// <param name="other">A Length object to compare.</param>
        /// <returns>A value indicating whether this instance is equal to obj.</returns>
        public bool Equals(Length other)
        {
            return Value.Equals(other.ValueAs(Unit));
        }

        /// <summary>
        ///    Returns the hash code for this instance.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            return ValueAs(LengthUnit.Metre).GetHashCode();
        }

        /// <summary>
        ///    Converts the numeric value of this instance to its equivalent string representation using
        ///    the general format.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Not necessary")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Not necessary")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Not necessary")]
        public override string ToString()
        {
            return unitStringFormatter.Format("G", value, unit);
        }

        /// <summary>
        ///    Converts the numeric value of this instance to its equivalent string representation using
        ///    the specified format.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Not necessary")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Not necessary")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Not necessary")]
        public string ToString(string format)
        {
            return unitStringFormatter.Format(format, value, unit);
        }

        /// <summary>
        ///    Converts the numeric value of this instance to its equivalent string representation using
        ///    the specified format and culture-specific format information.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Not necessary")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Not necessary")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Not necessary")]
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return unitStringFormatter.Format(format, formatProvider, value, unit);
        }

        /// <summary>
        ///    Converts this Length to another Length with the unit representation.
        /// </summary>
        /// <returns>A Length with the specified unit.</returns>
        public Length ToUnit(LengthUnit unit)
        {
            return new Length(unitConverter.Convert(Value, Unit, unit), unit);
        }

        /// <summary>
        ///    Convert to the unit representation.
        /// </summary>
        /// <returns>The value expressed in the specified unit.</returns>
        public double ValueAs(LengthUnit unit)
        {
            if (unit == Unit) return Value;

            return unitConverter.Convert(Value, Unit, unit);
        }

        /// <summary>
        ///    Converts this Length to another Length with the unit representation.
        /// </summary>
        /// <returns>A Length with the specified unit.</returns>
        IQuantity<LengthUnit> IQuantity<LengthUnit>.ToUnit(LengthUnit unit)
        {
            return ToUnit(unit);
        }

        #endregion Methods

        #region Operators

        /// <summary>
        ///    Equality comparison.
        /// </summary>
        /// <returns>True if equal, False otherwise.</returns>
        public static bool operator ==(Length first, Length second)
        {
            return first.Equals(second);
        }

        /// <summary>
        ///    Inequality comparison.
        /// </summary>
        /// <returns>True if not equal, False otherwise.</returns>
        public static bool operator !=(Length first, Length second)
        {
            return !first.Equals(second);
        }

        /// <summary>
        ///    Less than or equal comparison.
        /// </summary>
        /// <returns>True if less than or equal, False otherwise.</returns>
        public static bool operator <=(Length first, Length second)
        {
            return first.Value <= second.ValueAs(first.Unit);
        }

        /// <summary>
        ///    Greater than or equal comparison.
        /// </summary>
        /// <returns>True if greater than or equal, False otherwise.</returns>
        public static bool operator >=(Length first, Length second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        /// <summary>
        ///    Less than comparison.
        /// </summary>
        /// <returns>True if less than, False otherwise.</returns>
        public static bool operator <(Length first, Length second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        /// <summary>
        ///    Greater than comparison.
        /// </summary>
        /// <returns>True if greater than, False otherwise.</returns>
        public static bool operator >(Length first, Length second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        /// <summary>
        ///    Unary negation.
        /// </summary>
        /// <returns>The result of the unary negation.</returns>
        public static Length operator -(Length first)
        {
            return new Length(-first.Value, first.Unit);
        }

        /// <summary>
        ///    Addition.
        /// </summary>
        /// <returns>The result of the addition.</returns>
        public static Length operator +(Length first, Length second)
        {
            return new Length(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        ///    Subtraction.
        /// </summary>
        /// <returns>The result of the subtraction.</returns>
        public static Length operator -(Length first, Length second)
        {
            return new Length(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        ///    Multiple.
        /// </summary>
        /// <returns>The result of the multiply.</returns>
        public static Length operator *(double first, Length second)
        {
            return new Length(first * second.Value, second.Unit);
        }

        /// <summary>
        ///    Multiple.
        /// </summary>
        /// <returns>The result of the multiply.</returns>
        public static Length operator *(Length first, double second)
        {
            return new Length(first.Value * second, first.Unit);
        }

        /// <summary>
        ///    Division.
        /// </summary>
        /// <returns>The result of the division.</returns>
        public static Length operator /(Length first, double second)
        {
            return new Length(first.Value / second, first.Unit);
        }

        /// <summary>
        ///    Division.
        /// </summary>
        /// <returns>The result of the division.</returns>
        public static double operator /(Length first, Length second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }

        #endregion Operators

        #region Converter
        static Length()
        {
            unitConverter = new LengthConverter();
            unitStringFormatter = new UnitStringFormatter<LengthUnit>(new LengthUnitInfo());
        }

        #endregion
    }
}
