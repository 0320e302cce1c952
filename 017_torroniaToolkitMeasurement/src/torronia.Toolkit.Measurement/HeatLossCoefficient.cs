namespace torronia.Toolkit.Measurement
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    ///    Represents a HeatLossCoefficient.
    /// </summary>
    [Serializable]
    public struct HeatLossCoefficient : IQuantity<HeatLossCoefficientUnit>, IEquatable<HeatLossCoefficient>, IComparable<HeatLossCoefficient>, IComparable, IFormattable
    {
        #region Fields

        private static readonly UnitConverter<HeatLossCoefficientUnit> unitConverter;
        private static readonly UnitStringFormatter<HeatLossCoefficientUnit> unitStringFormatter;
        private readonly double value;
        private readonly HeatLossCoefficientUnit unit;

        #endregion Fields

        #region Constructors

        /// <summary>
        ///    Initializes a new instance of the <see cref="HeatLossCoefficient" /> structure.
        /// </summary>
        /// <param name="value">The HeatLossCoefficient.</param>
        /// <param name="unit">The unit of value.</param>
        public HeatLossCoefficient(double value, HeatLossCoefficientUnit unit)
        {
            this.unit = unit;
            this.value = value;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        ///    Gets an instance of this quantity with a value of NaN in the base unit WattsPerSqMetreKelvin.
        /// </summary>
        public static HeatLossCoefficient Undefined => new HeatLossCoefficient(double.NaN, HeatLossCoefficientUnit.WattsPerSqMetreKelvin);

        /// <summary>
        ///    Gets an instance of this quantity with a value of 0 in the base unit WattsPerSqMetreKelvin.
        /// </summary>
        public static HeatLossCoefficient Zero => new HeatLossCoefficient(0, HeatLossCoefficientUnit.WattsPerSqMetreKelvin);

        /// <summary>
        ///    Gets the unit this quantity was expressed in.
        /// </summary>
        public HeatLossCoefficientUnit Unit => unit;

        /// <summary>
        ///    Gets the numeric value this quantity was expressed in.
        /// </summary>
        public double Value => value;

        #endregion

        #region Methods

        /// <summary>
        ///    Compares this instance to a specified HeatLossCoefficient object and indicates whether this instance is earlier than, the same as, 
        ///    or later than the specified HeatLossCoefficient object.
        /// </summary>
        /// <param name="other">A HeatLossCoefficient object to compare.</param>
        /// <returns>A signed number indicating the relative values of this instance and the value parameter.</returns>
        public int CompareTo(HeatLossCoefficient other)
        {
            return Value.CompareTo(other.ValueAs(Unit));
        }

        /// <summary>
        ///    Compares this instance to a specified object and indicates whether this instance is earlier than, the same as, 
        ///    or later than the specified object.
        /// </summary>
        /// <param name="obj">A HeatLossCoefficient object to compare.</param>
        /// <returns>A signed number indicating the relative values of this instance and the obj parameter.</returns>
        public int CompareTo(object obj)
        {
            if (!(obj is HeatLossCoefficient))
                throw new ArgumentException("obj is not a HeatLossCoefficient");

            return CompareTo((HeatLossCoefficient)obj);
        }

        /// <summary>
        ///    Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">A HeatLossCoefficient object to compare.</param>
        /// <returns>A value indicating whether this instance is equal to obj.</returns>
        public override bool Equals(object obj)
        {
            return obj is HeatLossCoefficient && Equals((HeatLossCoefficient)obj);
        }

        /// <summary>
        ///    Returns a value indicating whether this instance is equal to a specified HeatLossCoefficient object.
        /// </summary>
        /// <param name="other">A HeatLossCoefficient object to compare.</param>
        /// <returns>A value indicating whether this instance is equal to obj.</returns>
        public bool Equals(HeatLossCoefficient other)
        {
            return Value.Equals(other.ValueAs(Unit));
        }

        /// <summary>
        ///    Returns the hash code for this instance.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            return ValueAs(HeatLossCoefficientUnit.WattsPerSqMetreKelvin).GetHashCode();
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
        ///    Converts this HeatLossCoefficient to another HeatLossCoefficient with the unit representation.
        /// </summary>
        /// <returns>A HeatLossCoefficient with the specified unit.</returns>
        public HeatLossCoefficient ToUnit(HeatLossCoefficientUnit unit)
        {
            return new HeatLossCoefficient(unitConverter.Convert(Value, Unit, unit), unit);
        }

        /// <summary>
        ///    Convert to the unit representation.
        /// </summary>
        /// <returns>The value expressed in the specified unit.</returns>
        public double ValueAs(HeatLossCoefficientUnit unit)
        {
            if (unit == Unit) return Value;

            return unitConverter.Convert(Value, Unit, unit);
        }

        /// <summary>
        ///    Converts this HeatLossCoefficient to another HeatLossCoefficient with the unit representation.
        /// </summary>
        /// <returns>A HeatLossCoefficient with the specified unit.</returns>
        IQuantity<HeatLossCoefficientUnit> IQuantity<HeatLossCoefficientUnit>.ToUnit(HeatLossCoefficientUnit unit)
        {
            return ToUnit(unit);
        }

        #endregion Methods

        #region Operators

        /// <summary>
        ///    Equality comparison.
        /// </summary>
        /// <returns>True if equal, False otherwise.</returns>
        public static bool operator ==(HeatLossCoefficient first, HeatLossCoefficient second)
        {
            return first.Equals(second);
        }

        /// <summary>
        ///    Inequality comparison.
        /// </summary>
        /// <returns>True if not equal, False otherwise.</returns>
        public static bool operator !=(HeatLossCoefficient first, HeatLossCoefficient second)
        {
            return !first.Equals(second);
        }

        /// <summary>
        ///    Less than or equal comparison.
        /// </summary>
        /// <returns>True if less than or equal, False otherwise.</returns>
        public static bool operator <=(HeatLossCoefficient first, HeatLossCoefficient second)
        {
            return first.Value <= second.ValueAs(first.Unit);
        }

        /// <summary>
        ///    Greater than or equal comparison.
        /// </summary>
        /// <returns>True if greater than or equal, False otherwise.</returns>
        public static bool operator >=(HeatLossCoefficient first, HeatLossCoefficient second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        /// <summary>
        ///    Less than comparison.
        /// </summary>
        /// <returns>True if less than, False otherwise.</returns>
        public static bool operator <(HeatLossCoefficient first, HeatLossCoefficient second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        /// <summary>
        ///    Greater than comparison.
        /// </summary>
        /// <returns>True if greater than, False otherwise.</returns>
        public static bool operator >(HeatLossCoefficient first, HeatLossCoefficient second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        /// <summary>
        ///    Unary negation.
        /// </summary>
        /// <returns>The result of the unary negation.</returns>
        public static HeatLossCoefficient operator -(HeatLossCoefficient first)
        {
            return new HeatLossCoefficient(-first.Value, first.Unit);
        }

        /// <summary>
        ///    Addition.
        /// </summary>
        /// <returns>The result of the addition.</returns>
        public static HeatLossCoefficient operator +(HeatLossCoefficient first, HeatLossCoefficient second)
        {
            return new HeatLossCoefficient(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        ///    Subtraction.
        /// </summary>
        /// <returns>The result of the subtraction.</returns>
        public static HeatLossCoefficient operator -(HeatLossCoefficient first, HeatLossCoefficient second)
        {
            return new HeatLossCoefficient(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        ///    Multiple.
        /// </summary>
        /// <returns>The result of the multiply.</returns>
        public static HeatLossCoefficient operator *(double first, HeatLossCoefficient second)
        {
            return new HeatLossCoefficient(first * second.Value, second.Unit);
        }

        /// <summary>
        ///    Multiple.
        /// </summary>
        /// <returns>The result of the multiply.</returns>
        public static HeatLossCoefficient operator *(HeatLossCoefficient first, double second)
        {
            return new HeatLossCoefficient(first.Value * second, first.Unit);
        }

        /// <summary>
        ///    Division.
        /// </summary>
        /// <returns>The result of the division.</returns>
        public static HeatLossCoefficient operator /(HeatLossCoefficient first, double second)
        {
            return new HeatLossCoefficient(first.Value / second, first.Unit);
        }

        /// <summary>
        ///    Division.
        /// </summary>
        /// <returns>The result of the division.</returns>
        public static double operator /(HeatLossCoefficient first, HeatLossCoefficient second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }

        #endregion Operators

        #region Converter
        static HeatLossCoefficient()
        {
            unitConverter = new HeatLossCoefficientConverter();
            unitStringFormatter = new UnitStringFormatter<HeatLossCoefficientUnit>(new HeatLossCoefficientUnitInfo());
        }
        #endregion
    }
}
