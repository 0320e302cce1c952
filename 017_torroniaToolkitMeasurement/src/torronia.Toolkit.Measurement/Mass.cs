namespace torronia.Toolkit.Measurement
{
    using System;

    /// <summary>
    /// Mass quantity.
    /// </summary>
    [Serializable]
    public struct Mass : IQuantity<MassUnit>, IEquatable<Mass>, IComparable<Mass>, IComparable, IFormattable
    {

        readonly MassUnit unit;
        readonly double value;
        static readonly UnitConverter<MassUnit> massConverter;
        static readonly UnitStringFormatter<MassUnit> unitFormatter;

        /// <summary>
        /// Initializes the shared converter and formatter of <see cref="Mass"/>.
        /// </summary>
        static Mass ()
        {
            massConverter = new MassConverter ();
            unitFormatter = new UnitStringFormatter<MassUnit> (new MassUnitInfo ());
        }

        /// <summary>
        /// Initializes a new instance of <see cref="Mass"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        public Mass (double value, MassUnit unit)
        {
            this.value = value;
            this.unit = unit;
        }

        /// <summary>
        /// Mass representing undefined or empty value.
        /// </summary>
        public static Mass Undefined
        {
            get
            {
                return new Mass (double.NaN, MassUnit.Kilogram);
            }
        }

        /// <summary>
        /// Mass representing a <c>0</c> value.
        /// </summary>
        public static Mass Zero
        {
            get
            {
                return new Mass (0, MassUnit.Kilogram);
            }
        }

        /// <summary>
        /// <see cref="MassUnit"/> representation of <see cref="Mass"/>.
        /// </summary>
        public MassUnit Unit
        {
            get
            {
                return this.unit;
            }
        }

        /// <summary>
        /// <c>double</c> representation of <see cref="Mass"/>.
        /// </summary>
        public double Value
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// Compare <see cref="Mass"/> against another.
        /// </summary>
        /// <param name="other"><see cref="Mass"/> to compare against.</param>
        /// <returns>-1: smaller, 0: equal, 1: bigger.</returns>
        public int CompareTo (Mass other)
        {
            return this.Value.CompareTo (other.ValueAs (this.Unit));
        }

        /// <summary>
        /// Compare <see cref="Mass"/> against another.
        /// </summary>
        /// <param name="obj"><see cref="Mass"/> to compare against.</param>
        /// <returns>-1: smaller, 0: equal, 1: bigger.</returns>
        public int CompareTo (object obj)
        {
            if (obj is Mass)
                return this.CompareTo ((Mass)obj);
            throw new ArgumentException ("obj is not a Mass");
        }

        /// <summary>
        /// Determine if <see cref="Mass"/> is equal to another <see cref="object"/>.
        /// </summary>
        /// <param name="obj"><see cref="object"/> to compare.</param>
        /// <return><see langword="true"/> if equal, <see langword="false"/> otherwise.</return>
        public override bool Equals (object obj)
        {
            return (obj is Mass) && this.Equals ((Mass)obj);
        }

        /// <summary>
        /// Determine if <see cref="Mass"/> is equal to another <see cref="Mass"/>.
        /// </summary>
        /// <param name="other"><see cref="Mass"/> to compare.</param>
        /// <return><see langword="true"/> if equal, <see langword="false"/> otherwise.</return>
        public bool Equals (Mass other)
        {
            return this.Value.Equals (other.ValueAs (this.Unit));
        }

        /// <summary>
        /// Gets a unique hashcode for <see cref="Mass" />.
        /// </summary>
        /// <returns>A unique hashcode for <see cref="Mass" /></returns>
        public override int GetHashCode ()
        {
            unchecked
            {
                return (17 * 23 + this.ValueAs (MassUnit.Kilogram).GetHashCode ()) * 23 + MassUnit.Kilogram.GetHashCode ();
            }
        }

        /// <summary>
        /// Display string representation of <see cref="Mass"/>.
        /// </summary>
        /// <returns></returns>
        public override string ToString ()
        {
            return unitFormatter.Format ("G", this.value, this.unit);
        }

        /// <summary>
        /// Display string representation of <see cref="Mass"/> with specified string format.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public string ToString (string format)
        {
            return unitFormatter.Format (format, this.value, this.unit);
        }

        /// <summary>
        /// Display string representation of <see cref="Mass"/> with specified string format and 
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
        /// Returns a new <see cref="Mass"/> with the same value but represented on a
        /// different unit.
        /// </summary>
        /// <param name="unit">Unit to display <see cref="Mass"/> on.</param>
        /// <returns>New instance of <see cref="Mass"/> specified in a different <paramref name="unit"/></returns>
        /// <example>
        /// <c>var m = new Mass(1556, MassUnit.Gram); // m.Value = 1556, m.Unit = Gram</c>
        /// <c>m = m.ToUnit(MassUnit.Kilogram); // m.Value = 1.556, m.Unit = Kilogram</c>
        /// </example>
        public Mass ToUnit (MassUnit unit)
        {
            return new Mass (massConverter.Convert (Value, Unit, unit), unit);
        }

        /// <summary>
        /// Value of instance representated on <paramref name="unit"/>
        /// </summary>
        /// <param name="unit">Unit to return value</param>
        /// <returns>
        /// Gets the value and convert it and return the representation of <see cref="Mass"/>
        /// representated on a different <paramref name="unit"/>.
        /// </returns>
        /// <example>
        /// <c>var w = new Mass(1.556, MassUnit.Kilogram); // w.Value = 1.556, w.Unit = Kilogram</c>
        /// <c>double milligram = w.ValueAs (MassUnit.Gram); // milligram = 1556</c>
        /// </example>
        public double ValueAs (MassUnit unit)
        {
            if (unit == Unit)
                return this.Value;

            return massConverter.Convert (Value, Unit, unit);
        }

        /// <summary>
        /// Explicit <see cref="IQuantity.ToUnit"/> interface defition.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        IQuantity<MassUnit> IQuantity<MassUnit>.ToUnit (MassUnit unit)
        {
            return (IQuantity<MassUnit>)this.ToUnit (unit);
        }

        /// <summary>
        /// Equal comparison operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> to compare.</param>
        /// <param name="second"><see cref="Mass"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is equal to <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator == (Mass first, Mass second)
        {
            return first.Equals (second);
        }

        /// <summary>
        /// Not equal comparison operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> to compare.</param>
        /// <param name="second"><see cref="Mass"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is not equal to <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator != (Mass first, Mass second)
        {
            return (first == second) == false;
        }

        /// <summary>
        /// Less or equal to comparison operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> to compare.</param>
        /// <param name="second"><see cref="Mass"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is less or equal to <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator <= (Mass first, Mass second)
        {
            return first.Value <= second.ValueAs (first.Unit);
        }

        /// <summary>
        /// Greater or equal then comparison operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> to compare.</param>
        /// <param name="second"><see cref="Mass"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is greater or equal to <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator >= (Mass first, Mass second)
        {
            return first.Value >= second.ValueAs (first.Unit);
        }

        /// <summary>
        /// Less then comparison operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> to compare.</param>
        /// <param name="second"><see cref="Mass"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is less than <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator < (Mass first, Mass second)
        {
            return first.Value < second.ValueAs (first.Unit);
        }

        /// <summary>
        /// Greater than comparison operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> to compare.</param>
        /// <param name="second"><see cref="Mass"/> to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> is greater than <paramref name="second"/>, <see langword="false"/> otherwise.</returns>
        public static bool operator > (Mass first, Mass second)
        {
            return first.Value > second.ValueAs (first.Unit);
        }


        /// <summary>
        /// Negate operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> value</param>
        /// <returns>A negative <see cref="Mass"/> value.</returns>
        public static Mass operator - (Mass first)
        {
            return new Mass (-first.Value, first.Unit);
        }

        /// <summary>
        /// Addition operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> value.</param>
        /// <param name="second"><see cref="Mass"/> value to add.</param>
        /// <returns>The sume of both <see cref="Mass"/> values.</returns>
        public static Mass operator + (Mass first, Mass second)
        {
            return new Mass (first.Value + second.ValueAs (first.Unit), first.Unit);
        }

        /// <summary>
        /// Subtraction operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> value.</param>
        /// <param name="second"><see cref="Mass"/> value to subtract.</param>
        /// <returns>The difference of <paramref name="first"/> minus <paramref name="second"/>.</returns>
        public static Mass operator - (Mass first, Mass second)
        {
            return new Mass (first.Value - second.ValueAs (first.Unit), first.Unit);
        }

        /// <summary>
        /// Multiplication operator re-ordered.
        /// </summary>
        /// <param name="first"><see cref="double"/> value on order to allow reordering.</param>
        /// <param name="second"><see cref="Mass"/> value to mulitply by.</param>
        /// <returns>New <see cref="Mass"/> with <paramref name="first"/> mulitplied by <see cref="Mass"/> value, using unit from <paramref name="second"/>.</returns>
        public static Mass operator * (double first, Mass second)
        {
            return new Mass (first * second.Value, second.Unit);
        }

        /// <summary>
        /// Multiplication operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> value.</param>
        /// <param name="second"><see cref="double"/> value to mulitply by.</param>
        /// <returns>New <see cref="Mass"/> with <paramref name="first"/> mulitplied by <paramref name="second"/>, using unit from <see cref="Mass"/>.</returns>
        public static Mass operator * (Mass first, double second)
        {
            return new Mass (first.Value * second, first.Unit);
        }

        /// <summary>
        /// Division operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> value.</param>
        /// <param name="second"><see cref="double"/> value to divide by.</param>
        /// <returns>New <see cref="Mass"/> with <paramref name="first"/> divided by <paramref name="second"/>, using unit from <see cref="Mass"/>.</returns>
        public static Mass operator / (Mass first, double second)
        {
            return new Mass (first.Value / second, first.Unit);
        }

        /// <summary>
        /// Division operator.
        /// </summary>
        /// <param name="first"><see cref="Mass"/> value.</param>
        /// <param name="second"><see cref="Mass"/> value to divide by.</param>
        /// <returns></returns>
        public static double operator / (Mass first, Mass second)
        {
            return first.Value / second.ValueAs (first.Unit);
        }
    }
}
