using System;

namespace torronia.Toolkit.Measurement
{
	/// <summary>
	/// Represents a quantity of ForcePerLength.
	/// </summary>
	[Serializable]
	public struct ForcePerLength : IQuantity<ForcePerLengthUnit>, IEquatable<ForcePerLength>, IComparable<ForcePerLength>, IComparable, IFormattable
	{
		readonly double value;
		readonly ForcePerLengthUnit unit;

		static readonly UnitConverter<ForcePerLengthUnit> converter = new ForcePerLengthConverter();
		static readonly UnitStringFormatter<ForcePerLengthUnit> formatter = new UnitStringFormatter<ForcePerLengthUnit>(new ForcePerLengthUnitInfo());

		/// <param name="value">The value of ForcePerLength.</param>
		/// <param name="unit">The unit that value is represented in.</param>
		public ForcePerLength(double value, ForcePerLengthUnit unit)
		{
			this.value = value;
			this.unit = unit;
		}

		/// <summary>
		/// Gets an instance of this quantity with a value of 0 in the base unit NewtonPerMetre.
		/// </summary>
		public static ForcePerLength Zero => new ForcePerLength(0, ForcePerLengthUnit.NewtonPerMetre);

		/// <summary>
		/// Gets an instance of this quantity with a value of <see cref="double.NaN"/> in the base unit NewtonPerMetre.
		/// </summary>
		public static ForcePerLength Undefined => new ForcePerLength(double.NaN, ForcePerLengthUnit.NewtonPerMetre);

		/// <summary>
		/// The numeric value this quantity was constructed with.
		/// </summary>
		public double Value => value;

		/// <summary>
		/// The unit this quantity was constructed with.
		/// </summary>
		public ForcePerLengthUnit Unit => unit;

		public int CompareTo(ForcePerLength other) => Value.CompareTo(other.ValueAs(Unit));

		public int CompareTo(object obj)
		{
			if (obj is ForcePerLength) return CompareTo((ForcePerLength) obj);
			throw new ArgumentException("obj is not a ForcePerLength");
		}

		public override bool Equals(object obj) => obj is ForcePerLength && Equals((ForcePerLength) obj);

		/// <summary>
		/// Compare equality of two quantities. The other quantity will be converted into the same unit as 
		/// this before comparing equality.
		/// </summary>
		/// <param name="other">Other quantity to compare equality with. This other quantity will be converted into the
		/// same unit as this before comparing equality.</param>
		/// <returns>True if the quantity values are equal; otherwise false,</returns>
		public bool Equals(ForcePerLength other) => Value.Equals(other.ValueAs(Unit));

		public override int GetHashCode()
		{
			return 17*23 + ValueAs(ForcePerLengthUnit.NewtonPerMetre).GetHashCode();
		}

		/// <summary>
		/// Get string representation of value and unit.
		/// </summary>
		public override string ToString() => formatter.Format("G", Value, unit);

		/// <summary>
		/// Get string representation of value and unit.
		/// </summary>
		/// <param name="format">String format preset like "G" or fully customized pattern.</param>
		public string ToString(string format) => formatter.Format(format, Value, unit);

		/// <summary>
		/// Get string representation of value and unit.
		/// </summary>
		/// <param name="format">String format preset like "G" or fully customized pattern.</param>
		/// <param name="formatProvider">Provider to use for localization and number formatting.</param>
		public string ToString(string format, IFormatProvider formatProvider) => formatter.Format(format, formatProvider, Value, unit);

		/// <summary>
		/// Get quantity in another unit.
		/// </summary>
		public ForcePerLength ToUnit(ForcePerLengthUnit unit) => new ForcePerLength(converter.Convert(Value, Unit, unit), unit);

		/// <summary>
		/// Get quantity value as double in another unit.
		/// </summary>
		public double ValueAs(ForcePerLengthUnit unit)
		{
			if (unit == Unit) return Value;

			return converter.Convert(Value, Unit, unit);
		}

		#region IQuantity implementation
		IQuantity<ForcePerLengthUnit> IQuantity<ForcePerLengthUnit>.ToUnit(ForcePerLengthUnit unit) => ToUnit(unit);
		#endregion

		#region CompareOperators
		public static bool operator ==(ForcePerLength first, ForcePerLength second) => first.Equals(second);
		public static bool operator !=(ForcePerLength first, ForcePerLength second) => !(first == second);
		public static bool operator <=(ForcePerLength first, ForcePerLength second) => first.Value <= second.ValueAs(first.Unit);
		public static bool operator >=(ForcePerLength first, ForcePerLength second) => first.Value >= second.ValueAs(first.Unit);
		public static bool operator <(ForcePerLength first, ForcePerLength second) => first.Value < second.ValueAs(first.Unit);
		public static bool operator >(ForcePerLength first, ForcePerLength second) => first.Value > second.ValueAs(first.Unit);
		#endregion CompareOperators

		#region ArithmeticOperators
		public static ForcePerLength operator -(ForcePerLength first) => new ForcePerLength(-first.Value, first.Unit);
		public static ForcePerLength operator +(ForcePerLength first, ForcePerLength second) => new ForcePerLength(first.Value + second.ValueAs(first.Unit), first.Unit);
		public static ForcePerLength operator -(ForcePerLength first, ForcePerLength second) => new ForcePerLength(first.Value - second.ValueAs(first.Unit), first.Unit);
		public static ForcePerLength operator *(double first, ForcePerLength second) => new ForcePerLength(first*second.Value, second.Unit);
		public static ForcePerLength operator *(ForcePerLength first, double second) => new ForcePerLength(first.Value*second, first.Unit);
		public static ForcePerLength operator /(ForcePerLength first, double second) => new ForcePerLength(first.Value/second, first.Unit);
		public static double operator /(ForcePerLength first, ForcePerLength second) => first.Value/second.ValueAs(first.Unit);
		#endregion ArithmeticOperators
	}
}
