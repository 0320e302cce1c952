/*
 * Holds an immutable amount of mass per area as a double plus the unit it was given in, with no
 * normalisation on construction. Equality, ordering and arithmetic convert the right-hand operand
 * into the left-hand operand's unit through one shared static converter, so results keep the left
 * unit. A shared formatter built from MassPerUnitAreaUnitInfo renders text, and the static
 * constructor sets both statics before any member uses them.
 */
using System;

namespace torronia.Toolkit.Measurement
{
    [Serializable]
    public struct MassPerUnitArea : IQuantity<MassPerUnitAreaUnit>, IEquatable<MassPerUnitArea>, IComparable<MassPerUnitArea>, IComparable, IFormattable
    {
        /// <summary>
        /// Shared by every instance; MassPerUnitAreaConverter supplies the factors, with kilograms
        /// per square metre as the base.
        /// </summary>
        private static readonly UnitConverter<MassPerUnitAreaUnit> converter;
        private static readonly UnitStringFormatter<MassPerUnitAreaUnit> formatter;

        /// <summary>
        /// Kept in the caller's unit, so 1 kg/m² and 1000 g/m² store different numbers; compare
        /// them through ValueAs, not Value.
        /// </summary>
        private readonly double mValue;
        private readonly MassPerUnitAreaUnit mUnit;

        public MassPerUnitArea(double value, MassPerUnitAreaUnit unit)
        {
            mValue = value;
            mUnit = unit;
        }

        /// <summary>
        /// NaN in kg/m²: the ordering operators return false for it, yet Equals and == report two
        /// Undefined values equal because double.Equals treats NaN as equal to NaN.
        /// </summary>
        public static MassPerUnitArea Undefined
        {
            get
            {
                return new MassPerUnitArea(double.NaN, MassPerUnitAreaUnit.KilogramPerSqMetre);
            }
        }

        public static MassPerUnitArea Zero
        {
            get
            {
                return new MassPerUnitArea(0, MassPerUnitAreaUnit.KilogramPerSqMetre);
            }
        }

        public MassPerUnitAreaUnit Unit
        {
            get { return mUnit; }
        }

        public double Value
        {
            get { return mValue; }
        }

        static MassPerUnitArea()
        {
            converter = new MassPerUnitAreaConverter();
            formatter = new UnitStringFormatter<MassPerUnitAreaUnit>(new MassPerUnitAreaUnitInfo());
        }

        /// <summary>
        /// Converts other into this unit and compares exactly; double.CompareTo sorts NaN below
        /// every number.
        /// </summary>
        public int CompareTo(MassPerUnitArea other)
        {
            return Value.CompareTo(other.ValueAs(Unit));
        }

        /// <summary>
        /// Any argument that is not a MassPerUnitArea, null included, throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is MassPerUnitArea) return CompareTo((MassPerUnitArea)obj);
            throw new ArgumentException("obj is not a MassPerUnitArea");
        }

        public override bool Equals(object obj)
        {
            return obj is MassPerUnitArea && Equals((MassPerUnitArea)obj);
        }

        /// <summary>
        /// Exact double comparison after conversion with no tolerance, so rounding in the factors
        /// can make nearly equal quantities unequal.
        /// </summary>
        public bool Equals(MassPerUnitArea other)
        {
            return Value.Equals(other.ValueAs(Unit));
        }

        /// <summary>
        /// Hashes the kg/m² value so quantities stated in different units hash alike when their
        /// conversions land on the same double.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return 17 * 23 + ValueAs(MassPerUnitAreaUnit.KilogramPerSqMetre).GetHashCode();
            }
        }

        public override string ToString()
        {
            return formatter.Format("G", mValue, mUnit);
        }

        public string ToString(string format)
        {
            return formatter.Format(format, mValue, mUnit);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return formatter.Format(format, formatProvider, mValue, mUnit);
        }

        public MassPerUnitArea ToUnit(MassPerUnitAreaUnit unit)
        {
            return new MassPerUnitArea(converter.Convert(Value, Unit, unit), unit);
        }

        public double ValueAs(MassPerUnitAreaUnit unit)
        {
            // Same unit returns the stored value untouched, skipping the converter and any
            // rounding it adds.
            if (unit == Unit) return Value;
            return converter.Convert(Value, Unit, unit);
        }

        IQuantity<MassPerUnitAreaUnit> IQuantity<MassPerUnitAreaUnit>.ToUnit(MassPerUnitAreaUnit unit)
        {
            return ToUnit(unit);
        }

        public static bool operator ==(MassPerUnitArea first, MassPerUnitArea second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(MassPerUnitArea first, MassPerUnitArea second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Converts second into first's unit; with NaN on either side each of these four ordering
        /// operators returns false.
        /// </summary>
        public static bool operator <=(MassPerUnitArea first, MassPerUnitArea second)
        {
            return first.Value <= second.ValueAs(first.Unit);
        }

        public static bool operator >=(MassPerUnitArea first, MassPerUnitArea second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        public static bool operator <(MassPerUnitArea first, MassPerUnitArea second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        public static bool operator >(MassPerUnitArea first, MassPerUnitArea second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        public static MassPerUnitArea operator -(MassPerUnitArea first)
        {
            return new MassPerUnitArea(-first.Value, first.Unit);
        }


        // Arithmetic operators
        public static MassPerUnitArea operator +(MassPerUnitArea first, MassPerUnitArea second)
        {
            // The result takes first's unit: 1 kg/m² + 500 g/m² gives 1 + 0.5 = 1.5 kg/m².
            return new MassPerUnitArea(first.Value + second.ValueAs(first.Unit), first.Unit);
        }

        public static MassPerUnitArea operator -(MassPerUnitArea first, MassPerUnitArea second)
        {
            return new MassPerUnitArea(first.Value - second.ValueAs(first.Unit), first.Unit);
        }

        public static MassPerUnitArea operator *(double first, MassPerUnitArea second)
        {
            return new MassPerUnitArea(first * second.Value, second.Unit);
        }

        public static MassPerUnitArea operator *(MassPerUnitArea first, double second)
        {
            return new MassPerUnitArea(first.Value * second, first.Unit);
        }

        public static MassPerUnitArea operator /(MassPerUnitArea first, double second)
        {
            // Dividing by zero follows double rules, giving infinity or NaN rather than throwing.
            return new MassPerUnitArea(first.Value / second, first.Unit);
        }

        public static double operator /(MassPerUnitArea first, MassPerUnitArea second)
        {
            // Both values are in first's unit, so the ratio has no unit: 2 kg/m² / 1000 g/m² = 2 /
            // 1 = 2.
            return first.Value / second.ValueAs(first.Unit);
        }
    }
}
