namespace torronia.Toolkit.Measurement
{
    using System;

    /// <summary>
    /// Mass per Length quantity.
    /// </summary>
    [Serializable]
    public struct MassPerLength : IQuantity<MassPerLengthUnit>, IEquatable<MassPerLength>, IComparable<MassPerLength>, IComparable, IFormattable
    {

        readonly MassPerLengthUnit unit;
        readonly double value;
        static readonly UnitConverter<MassPerLengthUnit> massperlengthConverter;
        static readonly UnitStringFormatter<MassPerLengthUnit> unitFormatter;

        /// <summary>
        /// Initializes the shared converter and formatter of <see cref="MassPerLength"/>.
        /// </summary>
        static MassPerLength ()
        {
            massperlengthConverter = new MassPerLengthConverter ();
            unitFormatter = new UnitStringFormatter<MassPerLengthUnit> (new MassPerLengthUnitInfo ());
        }

        /// <summary>
        /// Initializes a new instance of <see cref="MassPerLength"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        public MassPerLength (double value, MassPerLengthUnit unit)
        {
            this.value = value;
            this.unit = unit;
        }

        /// <summary>
        /// MassPerLength representing undefined or empty value.
        /// </summary>
        public static MassPerLength Undefined
        {
            get
            {
                return new MassPerLength (double.NaN, MassPerLengthUnit.KilogramPerMetre);
            }
        }

        /// <summary>
        /// MassPerLength representing a <c>0</c> value.
        /// </summary>
        public static MassPerLength Zero
        {
            get
            {
                return new MassPerLength (0, MassPerLengthUnit.KilogramPerMetre);
            }
        }

        /// <summary>
        /// <see cref="MassPerLengthUnit"/> representation of <see cref="MassPerLength"/>.
        /// </summary>
        public MassPerLengthUnit Unit
        {
            get
            {
                return this.unit;
            }
        }

        /// <summary>
        /// <c>double</c> representation of <see cref="MassPerLength"/>.
        /// </summary>
        public double Value
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// Compare <see cref="MassPerLength"/> against another.
        /// </summary>
        /// <param name="other"><see cref="MassPerLength"/> to compare against.</param>
        /// <returns>-1: smaller, 0: equal, 1: bigger.</returns>
        public int CompareTo (MassPerLength other)
        {
            return this.Value.CompareTo (other.ValueAs (this.Unit));
        }

        /// <summary>
        /// Compare <see cref="MassPerLength"/> against another.
        /// </summary>
        /// <param name="obj"><see cref="MassPerLength"/> to compare against.</param>
        /// <returns>-1: smaller, 0: equal, 1: bigger.</returns>
        public int CompareTo (object obj)
        {
            if (obj is MassPerLength)
                return this.CompareTo ((MassPerLength)obj);
            throw new ArgumentException ("obj is not a MassPerLength");
        }

        /// <summary>
        /// Determine if <see cref="MassPerLength"/> is equal to another <see cref="object"/>.
        /// </summary>
        /// <param name="obj"><see cref="object"/> to compare.</param>
        /// <return><see langword="true"/> if equal, <see langword="false"/> otherwise.</return>
        public override bool Equals (object obj)
        {
            return (obj is MassPerLength) && this.Equals ((MassPerLength)obj);
        }

        /// <summary>
        /// Determine if <see cref="MassPerLength"/> is equal to another <see cref="MassPerLength"/>.
        /// </summary>
        /// <param name="other"><see cref="MassPerLength"/> to compare.</param>
        /// <return><see langword="true"/> if equal, <see langword="false"/> otherwise.</return>
        public bool Equals (MassPerLength other)
        {
            return this.Value.Equals (other.ValueAs (this.Unit));
        }

        /// <summary>
        /// Gets a unique hashcode for <see cref="MassPerLength" />.
        /// </summary>
        /// <returns>A unique hashcode for <see cref="MassPerLength" /></returns>
        public override int GetHashCode ()
        {
            unchecked
            {
                return 17 * 23 + this.ValueAs (MassPerLengthUnit.KilogramPerMetre).GetHashCode ();
            }
        }

        /// <summary>
        /// Display string representation of <see cref="MassPerLength"/>.
        /// </summary>
        /// <returns></returns>
        public override string ToString ()
        {
            return unitFormatter.Format ("G", this.value, this.unit);
        }

        /// <summary>
        /// Display string representation of <see cref="MassPerLength"/> with specified string format.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public string ToString (string format)
        {
            return unitFormatter.Format (format, this.value, this.unit);
        }

        /// <summary>
        /// Display string representation of <see cref="MassPerLength"/> with specified string format and 
        /// specified culture format.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="formatProvider"></param>
        /// <returns></returns>
        public string ToString (string format, IFormatProvider formatProvider)
        {
            return unitFormatter.Format (format, formatProvider, this.value, this.unit);
        }


        /// <summary>
        /// Returns a new <see cref="MassPerLength"/> with the same value but represented on a
        /// different unit.
        /// </summary>
        /// <param name="unit">Unit to display <see cref="MassPerLength"/> on.</param>
        /// <returns>New instance of <see cref="MassPerLength"/> specified in a different <paramref name="unit"/></returns>
        public MassPerLength ToUnit (MassPerLengthUnit unit)
        {
            return new MassPerLength (massperlengthConverter.Convert (Value, Unit, unit), unit);
        }

        /// <summary>
        /// Value of instance representated on <paramref name="unit"/>
        /// </summary>
        /// <param name="unit">Unit to return value</param>
        /// <returns>
        /// Gets the value and convert it and return the representation of <see cref="MassPerLength"/>
        /// representated on a different <paramref name="unit"/>.
        /// </returns>
        public double ValueAs (MassPerLengthUnit unit)
        {
            if (unit == Unit)
                return this.Value;

            return massperlengthConverter.Convert (Value, Unit, unit);
        }

        /// <summary>
        /// Explicit <see cref="IQuantity.ToUnit"/> interface defition.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        IQuantity<MassPerLengthUnit> IQuantity<MassPerLengthUnit>.ToUnit (MassPerLengthUnit unit)
        {
            return (IQuantity<MassPerLengthUnit>)this.ToUnit (unit);
        }

        /// <summary>
        /// Equal comparison operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> to compare.</param>
        /// <param name="second"><see cref="MassPerLength"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is equal to <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator == (MassPerLength first, MassPerLength second)
        {
            return first.Equals (second);
        }

        /// <summary>
        /// Not equal comparison operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> to compare.</param>
        /// <param name="second"><see cref="MassPerLength"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is not equal to <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator != (MassPerLength first, MassPerLength second)
        {
            return (first == second) == false;
        }

        /// <summary>
        /// Less or equal to comparison operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> to compare.</param>
        /// <param name="second"><see cref="MassPerLength"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is less or equal to <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator <= (MassPerLength first, MassPerLength second)
        {
            return first.Value <= second.ValueAs (first.Unit);
        }

        /// <summary>
        /// Greater or equal then comparison operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> to compare.</param>
        /// <param name="second"><see cref="MassPerLength"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is greater or equal to <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator >= (MassPerLength first, MassPerLength second)
        {
            return first.Value >= second.ValueAs (first.Unit);
        }

        /// <summary>
        /// Less then comparison operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> to compare.</param>
        /// <param name="second"><see cref="MassPerLength"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is less than <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator < (MassPerLength first, MassPerLength second)
        {
            return first.Value < second.ValueAs (first.Unit);
        }

        /// <summary>
        /// Greater than comparison operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> to compare.</param>
        /// <param name="second"><see cref="MassPerLength"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is greater than <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator > (MassPerLength first, MassPerLength second)
        {
            return first.Value > second.ValueAs (first.Unit);
        }


        /// <summary>
        /// Negate operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> value</param>
        /// <returns>A negative <see cref="MassPerLength"/> value.</returns>
        public static MassPerLength operator - (MassPerLength first)
        {
            return new MassPerLength (-first.Value, first.Unit);
        }

        /// <summary>
        /// Addition operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> value.</param>
        /// <param name="second"><see cref="MassPerLength"/> value to add.</param>
        /// <returns>The sume of both <see cref="MassPerLength"/> values.</returns>
        public static MassPerLength operator + (MassPerLength first, MassPerLength second)
        {
            return new MassPerLength (first.Value + second.ValueAs (first.Unit), first.Unit);
        }

        /// <summary>
        /// Subtraction operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> value.</param>
        /// <param name="second"><see cref="MassPerLength"/> value to subtract.</param>
        /// <returns>The difference of <paramref name="first"/> minus <paramref name="second"/>.</returns>
        public static MassPerLength operator - (MassPerLength first, MassPerLength second)
        {
            return new MassPerLength (first.Value - second.ValueAs (first.Unit), first.Unit);
        }

        /// <summary>
        /// Multiplication operator re-ordered.
        /// </summary>
        /// <param name="first"><see cref="double"/> value on order to allow reordering.</param>
        /// <param name="second"><see cref="MassPerLength"/> value to mulitply by.</param>
        /// <returns>New <see cref="MassPerLength"/> with <paramref name="first"/> mulitplied by <see cref="MassPerLength"/> value, using unit from <paramref name="second"/>.</returns>
        public static MassPerLength operator * (double first, MassPerLength second)
        {
            return new MassPerLength (first * second.Value, second.Unit);
        }

        /// <summary>
        /// Multiplication operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> value.</param>
        /// <param name="second"><see cref="double"/> value to mulitply by.</param>
        /// <returns>New <see cref="MassPerLength"/> with <paramref name="first"/> mulitplied by <paramref name="second"/>, using unit from <see cref="MassPerLength"/>.</returns>
        public static MassPerLength operator * (MassPerLength first, double second)
        {
            return new MassPerLength (first.Value * second, first.Unit);
        }

        /// <summary>
        /// Division operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> value.</param>
        /// <param name="second"><see cref="double"/> value to divide by.</param>
        /// <returns>New <see cref="MassPerLength"/> with <paramref name="first"/> divided by <paramref name="second"/>, using unit from <see cref="MassPerLength"/>.</returns>
        public static MassPerLength operator / (MassPerLength first, double second)
        {
            return new MassPerLength (first.Value / second, first.Unit);
        }

        /// <summary>
        /// Division operator.
        /// </summary>
        /// <param name="first"><see cref="MassPerLength"/> value.</param>
        /// <param name="second"><see cref="MassPerLength"/> value to divide by.</param>
        /// <returns></returns>
        public static double operator / (MassPerLength first, MassPerLength second)
        {
            return first.Value / second.ValueAs (first.Unit);
        }
    }
}
