using System;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Represents the area.
    /// </summary>
    [Serializable]
    public struct Area : IQuantity<AreaUnit>, IEquatable<Area>, IComparable<Area>, IComparable, IFormattable
    {
        private readonly static UnitConverter<AreaUnit> Converter;
        private readonly static UnitStringFormatter<AreaUnit> Formatter;

        /// <summary>
        /// Initializes a new instance of the <see cref="Area"/> type.
        /// </summary>
        /// <param name="value">The value for the new instance.</param>
        /// <param name="unit">The unit for the new instance.</param>
        public Area(double value, AreaUnit unit)
        {
            Value = value;
            Unit = unit;
        }

        static Area()
        {
            Converter = new AreaConverter();

            Formatter = new UnitStringFormatter<AreaUnit>(new AreaUnitInfo());
        }

        /// <summary>
        /// Gets an <see cref="Area"/> instance which represents an undefined value.
        /// </summary>
        public static Area Undefined
        {
            get { return new Area(Double.NaN, AreaUnit.SqMetre); }
        }

        /// <summary>
        /// Gets an <see cref="Area"/> instance with no value.
        /// </summary>
        public static Area Zero
        {
            get { return new Area(0, AreaUnit.SqMetre); }
        }
        /// <summary>
        /// Gets the unit of the current instance.
        /// </summary>
        public AreaUnit Unit { get; private set; }

        /// <summary>
        /// Gets the value of the current instance.
        /// </summary>
        public double Value { get; private set; }

        /// <summary>
        /// Compares the current value with the specified value.
        /// </summary>
        /// <param name="other">The value to compare with the current instance.</param>
        /// <returns>Returns a positive value if the current instance is greater than the specified value.</returns>
        public int CompareTo(Area other)
        {
            return Value.CompareTo(other.ValueAs(Unit));
        }

        /// <summary>
        /// Compares the current value with the specified value.
        /// </summary>
        /// <param name="obj">The value to compare with the current instance.</param>
        /// <returns>Returns a positive value if the current instance is greater than the specified value.</returns>
        /// <exception cref="System.ArgumentException">obj is not a <see cref="Area"/></exception>
        public int CompareTo(object obj)
        {
            if (obj is Area)
                return CompareTo((Area)obj);

            throw new ArgumentException("obj is not a Area");
        }

        /// <summary>
        /// Returns a value indicating whether the current value is equal to the specified value.
        /// </summary>
        /// <param name="obj">The value to compare with the current instance.</param>
        /// <returns>Returns if the current instance is equal to the specified value.</returns>
        public override bool Equals(object obj)
        {
            return (obj is Area && Equals((Area)obj));
        }

        /// <summary>
        /// Returns a value indicating whether the current value is equal to the specified value.
        /// </summary>
        /// <param name="other">The value to compare with the current instance.</param>
        /// <returns>Returns true if the current instance is equal to the specified value.</returns>
        public bool Equals(Area other)
        {
            return Value.Equals(other.ValueAs(Unit));
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Overflow is fine, just wrap
                const int prime = 23;
                int hash = 17;
                hash = hash * prime + ValueAs(AreaUnit.SqMetre).GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string representation
        /// using the specified unit.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            return Formatter.Format("G", Value, Unit);
        }

        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string representation
        /// using the specified unit and the specified format.
        /// </summary>
        /// <param name="format">A numeric format string.</param>
        /// <returns>
        /// The string representation of the value of this instance as specified by <paramref name="format" />.
        /// </returns>
        /// <exception cref="System.FormatException">
        /// <paramref name="format" /> is invalid or not supported.
        /// </exception>
        public string ToString(string format)
        {
            return Formatter.Format(format, Value, Unit);
        }

        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string representation
        /// using the specified unit and the specified format and culture-specific formatting information.
        /// </summary>
        /// <param name="format">A numeric format string.</param>
        /// <param name="formatProvider">An object that supplies culture-specific formatting information.</param>
        /// <returns>
        /// The string representation of the value of this instance as specified by
        /// <paramref name="format" /> and <paramref name="formatProvider" />.
        /// </returns>
        /// <exception cref="System.FormatException">
        /// <paramref name="format" /> is invalid or not supported.
        /// </exception>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return Formatter.Format(format, formatProvider, Value, Unit);
        }

        /// <summary>
        /// Converts the current instance to the specified unit.
        /// </summary>
        /// <returns>The converted <see cref="Area" />.</returns>
        public Area ToUnit(AreaUnit unit)
        {
            var converted = Converter.Convert(Value, Unit, unit);
            return new Area(converted, unit);
        }

        /// <summary>
        /// Get the value converted to the specified unit.
        /// </summary>
        /// <returns>The value converted to the specified unit.</returns>
        public double ValueAs(AreaUnit unit)
        {
            if (unit == Unit)
                return Value;
            return Converter.Convert(Value, Unit, unit);
        }

        #region Interface implementations

        IQuantity<AreaUnit> IQuantity<AreaUnit>.ToUnit(AreaUnit unit)
        {
            return ToUnit(unit);
        }

        #endregion

        #region Equality operators

        /// <summary>
        /// Determines whether a specified instance of <see cref="Area" /> is equal to another specified <see cref="Area" />.
        /// </summary>
        /// <returns>True if <paramref name="first" /> and <paramref name="second" /> are equal; otherwise, false.</returns>
        public static bool operator ==(Area first, Area second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether a specified instance of <see cref="Area" /> is not equal to another specified <see cref="Area" />.
        /// </summary>
        /// <returns>True if <paramref name="first" /> and <paramref name="second" /> are unequal; otherwise, false.</returns>
        public static bool operator !=(Area first, Area second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Compares two instances of type <see cref="Area" /> and returns a value
        /// indicating whether the first instance is smaller than or equal to the
        /// second instance.
        /// </summary>
        /// <remarks>
        /// If both instances are of the same unit, a simple comparison between both values is performed.
        /// For instances of different units, the second instance is converted to the
        /// unit of this instance before the comparison is done.
        /// </remarks>
        /// <param name="first">An instance of type <see cref="Area" />.</param>
        /// <param name="second">An instance of type <see cref="Area" />.</param>
        /// <returns>
        /// True if the internal value of the first instance smaller than or equal to the value of the second instance,
        /// otherwise false.
        /// </returns>
        public static bool operator <=(Area first, Area second)
        {
            return first.Value <= second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Compares two instances of type <see cref="Area" /> and returns a value
        /// indicating whether the first instance is greater than or equal to the
        /// second instance.
        /// </summary>
        /// <remarks>
        /// If both instances are of the same unit, a simple comparison between both values is performed.
        /// For instances of different units, the second instance is converted to the
        /// unit of this instance before the comparison is done.
        /// </remarks>
        /// <param name="first">An instance of type <see cref="Area" />.</param>
        /// <param name="second">An instance of type <see cref="Area" />.</param>
        /// <returns>
        /// True if the internal value of the first instance is greater than or equal to the value of the second instance,
        /// otherwise false.
        /// </returns>
        public static bool operator >=(Area first, Area second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Compares two instances of type <see cref="Area" /> and returns a value
        /// indicating whether the first instance is smaller than the second instance.
        /// </summary>
        /// <remarks>
        /// If both instances are of the same unit, a simple comparison between both values is performed.
        /// For instances of different units, the second instance is converted to the
        /// unit of this instance before the comparison is done.
        /// </remarks>
        /// <param name="first">An instance of type <see cref="Area" />.</param>
        /// <param name="second">An instance of type <see cref="Area" />.</param>
        /// <returns>
        /// True if the internal value of the first instance is smaller than the value of the second instance,
        /// otherwise false.
        /// </returns>
        public static bool operator <(Area first, Area second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Compares two instances of type <see cref="Area" /> and returns a value
        /// indicating whether the first instance is greater than the second instance.
        /// </summary>
        /// <remarks>
        /// If both instances are of the same unit, a simple comparison between both values is performed.
        /// For instances of different units, the second instance is converted to the
        /// unit of this instance before the comparison is done.
        /// </remarks>
        /// <param name="first">An instance of type <see cref="Area" />.</param>
        /// <param name="second">An instance of type <see cref="Area" />.</param>
        /// <returns>
        /// True if the internal value of the first instance is greater than the value of the second instance,
        /// otherwise false.
        /// </returns>
        public static bool operator >(Area first, Area second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        #endregion

        #region Arithmetic operators

        /// <summary>
        /// Negates the value of the specified instance.
        /// </summary>
        /// <param name="first">The <see cref="Area" /> instance to negate.</param>
        /// <returns>A new instance of type <see cref="Area" />, with a negated value.</returns>
        public static Area operator -(Area first)
        {
            return new Area(-first.Value, first.Unit);
        }

        /// <summary>
        /// Adds the value of two specified <see cref="Area" />.
        /// </summary>
        /// <remarks>
        /// If both instances are of the same unit, a simple addition between both values is performed.
        /// For instances of different units, the second instance is converted to the
        /// unit of first instance before the calculation is done.
        /// </remarks>
        /// <param name="first">The first Area instance.</param>
        /// <param name="second">The second Area instance.</param>
        /// <returns>A new instance of type <see cref="Area" />, which represents the added value.</returns>
        public static Area operator +(Area first, Area second)
        {
            return new Area(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        /// Subtracts the value of two specified <see cref="Area" />.
        /// </summary>
        /// <remarks>
        /// If both instances are of the same unit, a simple subtraction between both values is performed.
        /// For instances of different units, the second instance is converted to the
        /// unit of first instance before the calculation is done.
        /// </remarks>
        /// <param name="first">The first value.</param>
        /// <param name="second">The second value.</param>
        /// <returns>A new instance of type <see cref="Area" />, which represents the subtracted value.</returns>
        public static Area operator -(Area first, Area second)
        {
            return new Area(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        /// Multiplies the value of a <see cref="Area" /> instance with a value.
        /// </summary>
        /// <param name="first">The value.</param>
        /// <param name="second">The <see cref="Area" /> instance.</param>
        /// <returns>A new instance of type <see cref="Area" />, which represents the multiplied value.</returns>
        public static Area operator *(double first, Area second)
        {
            return new Area(first * second.Value, second.Unit);
        }

        /// <summary>
        /// Multiplies the value of a <see cref="Area" /> instance with a value.
        /// </summary>
        /// <param name="first">The <see cref="Area" /> instance.</param>
        /// <param name="second">The value.</param>
        /// <returns>A new instance of type <see cref="Area" />, which represents the multiplied value.</returns>
        public static Area operator *(Area first, double second)
        {
            return new Area(first.Value * second, first.Unit);
        }

        /// <summary>
        /// Divides the value of a <see cref="Area" /> instance by a value.
        /// </summary>
        /// <param name="first">The <see cref="Area" /> instance.</param>
        /// <param name="second">The value.</param>
        /// <returns>A new instance of type <see cref="Area" />, which represents the divided value.</returns>
        public static Area operator /(Area first, double second)
        {
            return new Area(first.Value / second, first.Unit);
        }

        /// <summary>
        /// Divides the value of a <see cref="Area" /> instance by the value of another <see cref="Area" /> instance.
        /// </summary>
        /// <remarks>
        /// If both instances are of the same unit, a simple division between both values is performed.
        /// For instances of different units, the second instance is converted to the
        /// unit of first instance before the calculation is done.
        /// </remarks>
        /// <param name="first">The dividend <see cref="Area" /> instance.</param>
        /// <param name="second">The divisor <see cref="Area" /> instance.</param>
        /// <returns>A new instance of type <see cref="double" />, which represents the divided value.</returns>
        public static double operator /(Area first, Area second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }

        #endregion
    }
}
