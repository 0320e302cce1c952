/*
 * Stores a moment-per-length amount as a double with the unit it was given in, and converts only
 * when asked for another unit or when it meets a quantity in a different unit. One converter and
 * one formatter are shared by every instance and built once in the static constructor. Comparisons
 * and arithmetic bring the right-hand operand into the left-hand operand's unit, so results carry
 * the left operand's unit. Hashing goes through the base unit, Nmm/mm, so the hash does not depend
 * on which unit a value was stored in.
 */
using torronia.Toolkit.Measurement;
using System;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Moment per Length quantity measurement.
	/// 
    /// </summary>
    [Serializable()]
    public struct MomentPerLength : IQuantity<MomentPerLengthUnit>, IEquatable<MomentPerLength>, IComparable, IComparable<MomentPerLength>, IFormattable
    {
        /// <summary>
        /// Shared by all instances; its base unit is Nmm/mm, and ValueAs and ToUnit send every
        /// cross-unit conversion through it.
        /// </summary>
        private static readonly UnitConverter<MomentPerLengthUnit> converter;
        /// <summary>
        /// Built from MomentPerLengthUnitInfo, so the names and symbols that the ToString overloads
        /// print come from that registration.
        /// </summary>
        private static readonly UnitStringFormatter<MomentPerLengthUnit> format;
        /// <summary>
        /// Kept exactly as passed to the constructor, in the stored unit and not normalised.
        /// </summary>
        private readonly double value;
        private readonly MomentPerLengthUnit unit;
		
		
        /// <summary>
        /// Runs once, before any use of the struct's static members or constructors, so converter
        /// and format are set before ToString, ToUnit or ValueAs need them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MomentPerLength()
        {
            
            converter = new MomentPerLengthConverter();
            
            format = new UnitStringFormatter<MomentPerLengthUnit>(new MomentPerLengthUnitInfo());
        }

        /// <summary>
        /// Accepts any double, including NaN and infinities, and any enum value without validation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MomentPerLength(double value, MomentPerLengthUnit unit)
        {
            this.value = value;
            this.unit = unit;
        }
        

        // Properties

        /// <summary>
        /// The default, unspecified value.
		/// 
		/// </summary>
        public static MomentPerLength Undefined
        {
            // NaN in Nmm/mm: == and Equals report Undefined equal to Undefined, because
            // double.Equals treats NaN as equal to NaN, while <, <=, > and >= always give false.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new MomentPerLength(double.NaN, MomentPerLengthUnit.NewtonMillimetrePerMillimetre); }
        }

        /// <summary>
        /// Represents the zero value of MomentPerLength
		/// 
		/// </summary>
        public static MomentPerLength Zero
        {
            // Stored in Nmm/mm.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new MomentPerLength(0, MomentPerLengthUnit.NewtonMillimetrePerMillimetre); }
        }

        /// <summary>
        /// Gets the underlying Unit value.
		/// 
        /// </summary>
        public MomentPerLengthUnit Unit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return unit; }
        }

        /// <summary>
        /// Gets the underlying value as represented in the Unit.
		/// 
        /// </summary>
        public double Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return value; }
        }


        // Functions

        /// <summary>
        ///  Compares to another MomentPerLength object implementation
		/// 
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(MomentPerLength other)
        {
            // Converts other into this instance's unit first. double.CompareTo orders NaN below
            // every number and equal to NaN, so Undefined sorts first.
            return Value.CompareTo(other.ValueAs(Unit));
        }

        /// <summary>
        ///  Compares to another object implementation
		/// 
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            // Only a boxed MomentPerLength is accepted; null and every other type throw
            // ArgumentException.
            if (obj is MomentPerLength)
                return CompareTo((MomentPerLength)obj);
            else
                throw new ArgumentException("obj is not a MomentPerLength");
        }

        /// <summary>
        ///  Overrides base equals implementation
		/// 
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Returns false, not an exception, for null or any other type.
            return obj is MomentPerLength && Equals((MomentPerLength)obj);
        }

        /// <summary>
        ///  Equals another MomentPerLength object implementation
		/// 
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(MomentPerLength other)
        {
            // Exact double comparison after converting other into this unit, with no tolerance, so
            // any rounding in the conversion shows up as inequality.
            return Value.Equals(other.ValueAs(Unit));
        }

        /// <summary>
        ///  Overridden base <see cref="GetHashCode()"/> implementation.
		/// 
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // unchecked lets hash * 23 wrap on overflow instead of throwing.
            unchecked
            {
                int hash = 17;
                // Using the Nmm/mm value rather than the stored value keeps the hash independent
                // of the stored unit.
                hash = hash * 23 + ValueAs(MomentPerLengthUnit.NewtonMillimetrePerMillimetre).GetHashCode();
                return hash;
            }
        }

        /// <summary>
		/// Returns string representation 
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // "G" is the general format code handed to the shared formatter with the stored value
            // and unit.
            return format.Format("G", value, unit);
        }

        /// <summary>
		/// Returns string representation 
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(string format)
        {
            // The class name is needed here because the parameter named format hides the static
            // field.
            return MomentPerLength.format.Format(format, value, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // The same class qualification as above, here with a caller-supplied format provider.
            return MomentPerLength.format.Format(format, formatProvider, value, unit);
        }
        

        /// <summary>
        /// Return the quantity as represented in a new Unit
		/// 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MomentPerLength ToUnit(MomentPerLengthUnit unit)
        {
            // Calls the converter even when unit matches the stored unit, unlike ValueAs.
            return new MomentPerLength(converter.Convert(Value, Unit, unit), unit);
        }

        /// <summary>
        /// Convert the Unit value as a double in a particular unit represented by the Value
		/// 
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ValueAs(MomentPerLengthUnit unit)
        {
            // When the unit matches, the stored value comes back exactly, with no converter
            // rounding.
            if (unit == Unit)
                return Value;
            else
                return converter.Convert(Value, Unit, unit);
        }

        /// <summary>
        /// Lets callers holding only IQuantity convert; the struct result is boxed into the
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IQuantity<MomentPerLengthUnit> IQuantity<MomentPerLengthUnit>.ToUnit(MomentPerLengthUnit unit)
        {
            return ToUnit(unit);
        }

        
        // Operators

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(MomentPerLength first, MomentPerLength second)
        {
            // Delegates to Equals, so two NaN quantities compare equal here, unlike double's own
            // ==.
            return first.Equals(second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(MomentPerLength first, MomentPerLength second)
        {
            // Defined as the negation of ==, so NaN quantities are never unequal to each other.
            return !(first == second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <=(MomentPerLength first, MomentPerLength second)
        {
            // Uses double's own operators, so any NaN operand gives false, unlike CompareTo.
            return first.Value <= second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >=(MomentPerLength first, MomentPerLength second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <(MomentPerLength first, MomentPerLength second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >(MomentPerLength first, MomentPerLength second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MomentPerLength operator -(MomentPerLength first)
        {
            // The sign changes but the unit stays.
            return new MomentPerLength(-first.Value, first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MomentPerLength operator +(MomentPerLength first, MomentPerLength second)
        {
            // The result takes first's unit, so a + b and b + a hold the same amount in different
            // units; for example (2, Nm/m) + (3, Nm/m) gives (5, Nm/m).
            return new MomentPerLength(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MomentPerLength operator -(MomentPerLength first, MomentPerLength second)
        {
            // second is converted into first's unit before subtracting, and the result keeps
            // first's unit.
            return new MomentPerLength(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MomentPerLength operator *(double first, MomentPerLength second)
        {
            // A scalar only scales the stored value, with no conversion: 2 * (3, kNm/m) gives (6,
            // kNm/m).
            return new MomentPerLength(first * second.Value, second.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MomentPerLength operator *(MomentPerLength first, double second)
        {
            return new MomentPerLength(first.Value * second, first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MomentPerLength operator /(MomentPerLength first, double second)
        {
            // Dividing by zero yields infinity or NaN under IEEE rules; no exception is thrown.
            return new MomentPerLength(first.Value / second, first.Unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double operator /(MomentPerLength first, MomentPerLength second)
        {
            // A ratio of two quantities has no unit: (6, Nm/m) / (3, Nm/m) gives 2.
            return first.Value / second.ValueAs(first.Unit);
        }
    }
}
