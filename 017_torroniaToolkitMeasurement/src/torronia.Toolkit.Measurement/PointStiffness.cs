/*
 * Represents a stiffness amount as an immutable double paired with a PointStiffnessUnit, with
 * arithmetic, comparison, equality and formatting on it. Every cross-unit operation goes through
 * ValueAs, which returns the stored number when units match and otherwise asks the shared static
 * converter. Binary operators convert the right operand into the left operand's unit and keep that
 * unit in the result. Text output goes to a shared UnitStringFormatter built from
 * PointStiffnessUnitInfo, and both helpers are created once in the static constructor before any
 * member runs.
 */
using torronia.Toolkit.Measurement;

using System;
using System.Text;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public struct PointStiffness : IQuantity<PointStiffnessUnit>, IEquatable<PointStiffness>, IComparable<PointStiffness>, IComparable, IFormattable
    {
        #region Static
        /// <summary>
        /// Shared by all instances; converts between any two PointStiffnessUnit values and is
        /// reached by ToUnit, ValueAs and, through ValueAs, by every comparison and operator.
        /// </summary>
        static readonly UnitConverter<PointStiffnessUnit> staticConverter;
        /// <summary>
        /// Supplies the unit names and symbols used by all three ToString overloads.
        /// </summary>
        static readonly UnitStringFormatter<PointStiffnessUnit> stringFormatter;

        /// <summary>
        /// Runs once before the first use of the type, so both readonly helpers are set before any
        /// conversion or formatting can happen.
        /// </summary>
        static PointStiffness()
        {
            staticConverter = new PointStiffnessConverter();
            stringFormatter = new UnitStringFormatter<PointStiffnessUnit>(new PointStiffnessUnitInfo());
        }
        #endregion

        #region Instance
        /// <summary>
        /// The number is kept in its own unit and never normalised; comparisons and arithmetic
        /// convert on demand instead.
        /// </summary>
        readonly double value;
        readonly PointStiffnessUnit unit;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PointStiffness(double value, PointStiffnessUnit unit)
        {
            this.value = value;
            this.unit = unit;
        }
        #endregion

        #region Public
        /// <summary>
        /// NaN marks an unknown stiffness: it makes &lt;, &lt;=, &gt; and &gt;= return false, while
        /// Equals and == report two Undefined values as equal because double.Equals treats NaN as
        /// equal to NaN.
        /// </summary>
        public static PointStiffness Undefined{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{ return new PointStiffness(double.NaN, PointStiffnessUnit.KilonewtonPerM); }
         }

        public static PointStiffness Zero{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{ return new PointStiffness(0.0, PointStiffnessUnit.KilonewtonPerM); }
         }

        public PointStiffnessUnit Unit{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{ 
                return unit;
            }
         }

        public double Value{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{
                return value;
            }
        }
        #endregion
       
        #region IComparable<PointStiffness>

        /// <summary>
        /// Converts other into this instance's unit and compares with double.CompareTo, which
        /// orders NaN below every other value, so Undefined sorts first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CompareTo(PointStiffness other)
        {
            return Value.CompareTo(other.ValueAs(Unit));
        }

        #endregion

        #region IComparable

        /// <summary>
        /// Null is not a PointStiffness either, so it also raises ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            if (obj is PointStiffness)
            {
                return CompareTo((PointStiffness)obj);
            }

            else
            {
                throw new ArgumentException("obj is not a PointStiffness");
            }
        }

        #endregion

         #region Equality

        /// <summary>
        /// Returns false for null or a boxed value of another type, otherwise compares as the typed
        /// overload does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            return obj is PointStiffness && Equals((PointStiffness)obj);
        }

        /// <summary>
        /// Equality is numeric after converting other into this unit: 3 kN/m equals 3 N/mm because
        /// the converter's factor for that pair is 1.0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         public bool Equals(PointStiffness other)
         {
            return Value.Equals(other.ValueAs(Unit));
        }

        /// <summary>
        /// Hashes the value expressed in KilonewtonPerM, so the hash does not depend on the unit
        /// the quantity was stored in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return 17 * 23 + ValueAs(PointStiffnessUnit.KilonewtonPerM).GetHashCode();
        }

        #endregion

        #region Formatting

        /// <summary>
        /// Uses the general "G" format; the formatter receives the stored number and unit, not a
        /// converted value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return stringFormatter.Format("G", value, unit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToString(string format)
        {
            return stringFormatter.Format(format, value, unit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return stringFormatter.Format(format, formatProvider, value, unit);
        }

        #endregion

        #region Conversion

        /// <summary>
        /// Returns a new quantity and leaves the receiver in its old unit; unlike ValueAs it calls
        /// the converter even when the unit is unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PointStiffness ToUnit(PointStiffnessUnit unit)
        {
            return new PointStiffness(staticConverter.Convert(this.Value, this.Unit, unit), unit);
        }

        /// <summary>
        /// The same-unit case returns the stored number untouched with no converter call; any other
        /// unit goes through the shared converter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double ValueAs(PointStiffnessUnit unit)
        {
            if (unit == Unit)
            {
                return Value;
            }

            return staticConverter.Convert(this.Value, this.Unit, unit);
        }

        /// <summary>
        /// The interface version returns the struct result of ToUnit boxed, so callers holding
        /// IQuantity get a new quantity in the requested unit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        IQuantity<PointStiffnessUnit> IQuantity<PointStiffnessUnit>.ToUnit(PointStiffnessUnit unit)
        {
           return ToUnit(unit);
        }

        #endregion

        #region Operators
        /// <summary>
        /// Both equality operators reuse Equals, so they share its unit conversion and its NaN
        /// handling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(PointStiffness first, PointStiffness second)
        {
            return first.Equals(second);
        }
                
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(PointStiffness first, PointStiffness second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Each ordering operator converts second into first's unit and compares plain doubles;
        /// with NaN on either side all four return false, unlike CompareTo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator <=(PointStiffness first, PointStiffness second)
        {
            return first.Value <= second.ValueAs(first.Unit);
        }
            
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator >=(PointStiffness first, PointStiffness second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }
            
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator <(PointStiffness first, PointStiffness second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }
            
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator >(PointStiffness first, PointStiffness second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        /// <summary>
        /// Flips the sign and keeps the unit, with no conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PointStiffness operator -(PointStiffness first)
        {
            return new PointStiffness(-first.Value, first.Unit);
        }

        /// <summary>
        /// The sum is expressed in first's unit: 3 kN/m + 2 N/mm converts 2 N/mm to 2 kN/m and
        /// yields 5 kN/m.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PointStiffness operator +(PointStiffness first, PointStiffness second)
        {
            return new PointStiffness(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        /// Also keeps first's unit, so a - b and b - a can carry different units.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PointStiffness operator -(PointStiffness first, PointStiffness second)
        {
            return new PointStiffness(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        /// <summary>
        /// Scaling multiplies only the stored number, so no conversion happens and the unit is
        /// kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PointStiffness operator *(double first, PointStiffness second)
        {
            return new PointStiffness(first * second.Value, second.Unit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PointStiffness operator *(PointStiffness first, double second)
        {
            return new PointStiffness(first.Value * second, first.Unit);
        }

        /// <summary>
        /// Dividing by 0.0 follows double rules and gives an infinity or NaN rather than an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PointStiffness operator /(PointStiffness first, double second)
        {
            return new PointStiffness(first.Value / second, first.Unit);
        }

        /// <summary>
        /// Dividing two stiffnesses yields a unitless ratio after converting second into first's
        /// unit: 6 kN/m / 3 N/mm gives 6 / 3 = 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Double operator /(PointStiffness first, PointStiffness second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }

        #endregion
    }
}
