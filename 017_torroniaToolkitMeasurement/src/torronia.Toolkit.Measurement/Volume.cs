namespace torronia.Toolkit.Measurement
{
    using System;

    /// <summary>
    /// Defines a measurement in volume units.
    /// </summary>
    [Serializable]
    public struct Volume : IQuantity<VolumeUnit>, IEquatable<Volume>, IComparable<Volume>, IComparable, IFormattable
    {
        private static readonly UnitConverter<VolumeUnit> Converter;
        private static readonly UnitStringFormatter<VolumeUnit> StringFormatter;

        private readonly double value;
        private readonly VolumeUnit unit;

        /// <summary>
        /// Creates an instance of the <see cref="Volume"/> structure.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        public Volume(double value, VolumeUnit unit)
        {
            this.value = value;
            this.unit = unit;
        }

        static Volume()
        {
            Converter = new VolumeConverter();
            StringFormatter = new UnitStringFormatter<VolumeUnit>(new VolumeUnitInfo());
        }

        /// <summary>
        /// Undefined value.
        /// </summary>
        public static Volume Undefined
        {
            get { return new Volume(double.NaN, VolumeUnit.CubicMetre); }
        }

        /// <summary>
        /// Zero.
        /// </summary>
        public static Volume Zero
        {
            get { return new Volume(0, VolumeUnit.CubicMetre); }
        }

        /// <summary>
        /// The unit.
        /// </summary>
        public VolumeUnit Unit
        {
            get { return unit; }
        }

        /// <summary>
        /// The unit value.
        /// </summary>
        public double Value
        {
            get { return value; }
        }

        #region Overrides of ValueType

        /// <summary>
        /// Compares this instance with <paramref name="other"/>.
        /// </summary>
        /// <returns>A value indicating the relative order of the two quantities.</returns>
        public int CompareTo(Volume other)
        {
            return Value.CompareTo(other.ValueAs(Unit));
        }

        /// <summary>
        /// Compares this instance with <paramref name="obj"/>.
        /// </summary>
        /// <returns>A value indicating the relative order of the two quantities.</returns>
        public int CompareTo(object obj)
        {
            if (obj is Volume)
            {
                return CompareTo((Volume)obj);
            }
            throw new ArgumentException("obj is not a Volume");
        }

        /// <summary>
        /// Returns a value indicating whether the value of <paramref name="obj"/> is equal
        /// to the value of this instance.
        /// </summary>
        /// <param name="obj">An object with which to compare.</param>
        /// <returns>
        /// Returns <c>true</c>if <paramref name="obj"/> is a <see cref="Volume"/> and is equal
        /// to the value of this instance, false otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            return (obj is Volume) && Equals((Volume)obj);
        }

        /// <summary>
        /// Returns a value indicating whether the value of <paramref name="other"/> is equal
        /// to the value of this instance.
        /// </summary>
        /// <param name="other">An object with which to compare.</param>
        /// <returns>
        /// Returns <c>true</c> if the value of <paramref name="other"/> is equal
        /// to the value of this instance, false otherwise.
        /// </returns>
        public bool Equals(Volume other)
        {
            return Value.Equals(other.ValueAs(Unit));
        }

        /// <summary>
        /// Returns the hash code for the underlying value.
        /// </summary>
        /// <returns>An <see cref="Int32"/> value.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;

                hash = (hash * 23) + ValueAs(VolumeUnit.CubicMetre).GetHashCode();

                return hash;
            }
        }

        /// <summary>
        /// Converts the current <see cref="Volume"/> to its equivalent string representation.
        /// </summary>
        /// <returns>A string that represents the current <see cref="Volume"/>.</returns>
        public override string ToString()
        {
            return StringFormatter.Format("G", value, unit);
        }

        #endregion

        #region IFormattable Members

        /// <summary>
        /// Formats the value of the current <see cref="Volume"/> instance using the specified format.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public string ToString(string format)
        {
            return StringFormatter.Format(format, value, unit);
        }

        /// <summary>
        /// Formats the value of the current <see cref="Volume"/> instance using the specified format 
        /// and culture-specific format information.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="formatProvider"></param>
        /// <returns></returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return StringFormatter.Format(format, formatProvider, value, unit);
        }

        #endregion

        /// <summary>
        /// Converts the current quantity into a new quantity with a different unit.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public Volume ToUnit(VolumeUnit unit)
        {
            return new Volume(Converter.Convert(Value, Unit, unit), unit);
        }

        /// <summary>
        /// Returns the value of the quantity in <paramref name="unit"/>.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public double ValueAs(VolumeUnit unit)
        {
            return unit == Unit
                ? Value
                : Converter.Convert(Value, Unit, unit);
        }

        #region IQuantity<VolumeUnit> Members

        IQuantity<VolumeUnit> IQuantity<VolumeUnit>.ToUnit(VolumeUnit unit)
        {
            return ToUnit(unit);
        }

        #endregion

        /// <summary>
        /// Compares a pair of quantities for equality.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <remarks>
        /// If <paramref name="first"/> and <paramref name="second"/> are represented 
        /// by different units of measurement, <paramref name="second"/> will be converted 
        /// to the unit used by <paramref name="first"/> before being compared. The units 
        /// used in conversions are always defined.
        /// </remarks>
        public static bool operator ==(Volume first, Volume second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Compares a pair of quantities for equality.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <remarks>
        /// If <paramref name="first"/> and <paramref name="second"/> are represented 
        /// by different units of measurement, <paramref name="second"/> will be converted 
        /// to the unit used by <paramref name="first"/> before being compared. The units 
        /// used in conversions are always defined.
        /// </remarks>
        public static bool operator !=(Volume first, Volume second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Compares a pair of quantities.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns><c>True</c> if <paramref name="first"/> is smaller than or equal to <paramref name="second"/>, otherwise false.</returns>
        /// <remarks>
        /// If <paramref name="first"/> and <paramref name="second"/> are represented 
        /// by different units of measurement, <paramref name="second"/> will be converted 
        /// to the unit used by <paramref name="first"/> before being compared. The units 
        /// used in conversions are always defined.
        /// </remarks>
        public static bool operator <=(Volume first, Volume second)
        {
            return first.Value <= second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Compares a pair of quantities.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns><c>True</c> if <paramref name="first"/> is greater than or equal to <paramref name="second"/>, otherwise false.</returns>
        /// <remarks>
        /// If <paramref name="first"/> and <paramref name="second"/> are represented 
        /// by different units of measurement, <paramref name="second"/> will be converted 
        /// to the unit used by <paramref name="first"/> before being compared. The units 
        /// used in conversions are always defined.
        /// </remarks>
        public static bool operator >=(Volume first, Volume second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Compares a pair of quantities.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns><c>True</c> if <paramref name="first"/> is smaller than <paramref name="second"/>, otherwise false.</returns>
        /// <remarks>
        /// If <paramref name="first"/> and <paramref name="second"/> are represented 
        /// by different units of measurement, <paramref name="second"/> will be converted 
        /// to the unit used by <paramref name="first"/> before being compared. The units 
        /// used in conversions are always defined.
        /// </remarks>
        public static bool operator <(Volume first, Volume second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Compares a pair of quantities.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns><c>True</c> if <paramref name="first"/> is greater than <paramref name="second"/>, otherwise false.</returns>
        /// <remarks>
        /// If <paramref name="first"/> and <paramref name="second"/> are represented 
        /// by different units of measurement, <paramref name="second"/> will be converted 
        /// to the unit used by <paramref name="first"/> before being compared. The units 
        /// used in conversions are always defined.
        /// </remarks>
        public static bool operator >(Volume first, Volume second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Returns the negative value of a quantity.
        /// </summary>
        /// <param name="first"></param>
        /// <returns></returns>
        /// <remarks>
        /// The resulting quantity is represented in the same unit of measurement as <paramref name="first"/>.
        /// </remarks>
        public static Volume operator -(Volume first)
        {
            return new Volume(-first.Value, first.Unit);
        }

        /// <summary>
        /// Adds two quantities.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <remarks>
        /// If <paramref name="first"/> and <paramref name="second"/> are represented 
        /// by different units of measurement, <paramref name="second"/> will be converted 
        /// to the unit used by <paramref name="first"/> before being added. The resulting 
        /// quantity is represented in the same unit of measurement as <paramref name="first"/>.
        /// </remarks> 
        public static Volume operator +(Volume first, Volume second)
        {
            return new Volume(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        /// Subtracts two quantities.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <remarks>
        /// If <paramref name="first"/> and <paramref name="second"/> are represented 
        /// by different units of measurement, <paramref name="second"/> will be converted 
        /// to the unit used by <paramref name="first"/> before being subtracted. The resulting 
        /// quantity is represented in the same unit of measurement as <paramref name="first"/>.
        /// </remarks> 
        public static Volume operator -(Volume first, Volume second)
        {
            return new Volume(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        /// Multiply a quantity with a scalar value.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <remarks>
        /// The resulting quantity is represented in the same unit of measurement as <paramref name="second"/>.
        /// </remarks>
        public static Volume operator *(double first, Volume second)
        {
            return new Volume(first * second.Value, second.Unit);
        }

        /// <summary>
        /// Multiply a quantity with a scalar value.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <remarks>
        /// The resulting quantity is represented in the same unit of measurement as <paramref name="first"/>.
        /// </remarks>
        public static Volume operator *(Volume first, double second)
        {
            return new Volume(first.Value * second, first.Unit);
        }

        /// <summary>
        /// Divide a quantity by a scalar.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <remarks>
        /// The resulting quantity is represented in the same unit of measurement as <paramref name="first"/>.
        /// </remarks>
        public static Volume operator /(Volume first, double second)
        {
            return new Volume(first.Value / second, first.Unit);
        }

        /// <summary>
        /// Divide a quantity by another quantity.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <remarks>
        /// If <paramref name="first"/> and <paramref name="second"/> are represented 
        /// by different units of measurement, <paramref name="second"/> will be converted 
        /// to the unit used by <paramref name="first"/> before dividing.
        /// </remarks>
        public static double operator /(Volume first, Volume second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }
    }
}
