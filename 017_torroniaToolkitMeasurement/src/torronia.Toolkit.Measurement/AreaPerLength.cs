/*
 * Holds an area-per-length amount as a double paired with the unit it is stated in, without
 * normalising it on construction. Comparison, equality and arithmetic between two quantities first
 * convert the second operand into the first operand's unit through ValueAs. ValueAs calls the
 * shared static converter only when the units differ, so results carry the left-hand unit. Text
 * output goes through a shared formatter built from AreaPerLengthUnitInfo, which supplies unit
 * names and symbols.
 */
using System;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
	/// <summary>
	/// AreaPerLength quantity
	/// </summary>
	[Serializable]
	public struct AreaPerLength: IQuantity<AreaPerLengthUnit>, IEquatable<AreaPerLength>, IComparable<AreaPerLength>, IComparable, IFormattable
	{
		/// <summary>
		/// Built once for the type and shared by every instance; ToUnit and ValueAs both depend on
		/// it.
		/// </summary>
		private static readonly UnitConverter<AreaPerLengthUnit> converterValue = new AreaPerLengthConverter();
		/// <summary>The default string formatter for AreaPerLengthUnit</summary>
		private static readonly UnitStringFormatter<AreaPerLengthUnit> unitStringFormatter = new UnitStringFormatter<AreaPerLengthUnit>(new AreaPerLengthUnitInfo());
		private readonly double value;
		private readonly AreaPerLengthUnit unit;
		/// <summary>
		/// Create a new AreaPerLength
		/// </summary>
		/// <param name="value">Value in the given unit</param>
		/// <param name="unit">Unit represented by the value</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AreaPerLength(double value, AreaPerLengthUnit unit)
		{
			this.value = value;
			this.unit = unit;
		}

		/// <summary>An undefined quantity with value set to NaN</summary>
		public static AreaPerLength Undefined => new AreaPerLength(double.NaN, AreaPerLengthUnit.SqMillimetrePerMetre);

		/// <summary>An zero quantity</summary>
		public static AreaPerLength Zero => new AreaPerLength(0, AreaPerLengthUnit.SqMillimetrePerMetre);

		/// <summary>The unit type for this quantity</summary>
		public AreaPerLengthUnit Unit => unit;

		/// <summary>Value of the quantity in terms of the given unit</summary>
		public double Value => value;

		/// <summary>
		/// Orders by converting other into this quantity's unit; under double.CompareTo a NaN value
		/// sorts below every number and compares equal to another NaN.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareTo(AreaPerLength other) => Value.CompareTo(other.ValueAs(Unit));

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareTo(object obj)
		{
			// A null obj also fails this pattern test, so null raises the exception rather than
			// sorting first.
			if (obj is AreaPerLength quantity)
				return CompareTo(quantity);
			throw new ArgumentException("obj is not a AreaPerLength");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj) => obj is AreaPerLength quantity ? Equals(quantity) : false;

		/// <summary>
		/// Exact double equality after conversion, so 100 mm²/m equals 1 cm²/m only when the
		/// converted value lands exactly on 100; double.Equals treats NaN as equal to NaN, so
		/// Undefined equals Undefined.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(AreaPerLength other) => Value.Equals(other.ValueAs(Unit));

		/// <summary>
		/// Hashes the value as expressed in mm²/m, so equal quantities held in different units
		/// start from the same number before the constant 391 is added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode() => 17 * 23 + ValueAs(AreaPerLengthUnit.SqMillimetrePerMetre).GetHashCode();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString() => unitStringFormatter.Format("G", Value, Unit);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToString(string format) => unitStringFormatter.Format(format, Value, Unit);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToString(string format, IFormatProvider formatProvider) => unitStringFormatter.Format(format, formatProvider, Value, Unit);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AreaPerLength ToUnit(AreaPerLengthUnit unit) => new AreaPerLength(converterValue.Convert(Value, Unit, unit), unit);

		/// <summary>
		/// Returns the stored value unchanged when the units already match, without calling the
		/// converter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double ValueAs(AreaPerLengthUnit unit) => unit == Unit ? Value : converterValue.Convert(Value, Unit, unit);

		[MethodImpl(MethodImplOptions.NoInlining)]
		IQuantity<AreaPerLengthUnit> IQuantity<AreaPerLengthUnit>.ToUnit(AreaPerLengthUnit unit) => ToUnit(unit);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(AreaPerLength first, AreaPerLength second) => first.Equals(second);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(AreaPerLength first, AreaPerLength second) => !(first == second);

		/// <summary>
		/// These four comparisons use IEEE operators, so unlike CompareTo and ==, any comparison
		/// that involves NaN yields false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator <=(AreaPerLength first, AreaPerLength second) => first.Value <= second.ValueAs(first.Unit);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator >=(AreaPerLength first, AreaPerLength second) => first.Value >= second.ValueAs(first.Unit);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator <(AreaPerLength first, AreaPerLength second) => first.Value < second.ValueAs(first.Unit);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator >(AreaPerLength first, AreaPerLength second) => first.Value > second.ValueAs(first.Unit);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AreaPerLength operator -(AreaPerLength first) => new AreaPerLength(-first.Value, first.Unit);

		/// <summary>
		/// The result keeps the left operand's unit: 1 cm²/m + 50 mm²/m converts 50 mm²/m to 0.5
		/// cm²/m and gives 1.5 cm²/m.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AreaPerLength operator +(AreaPerLength first, AreaPerLength second) => new AreaPerLength(first.Value + second.ValueAs(first.Unit), first.Unit);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AreaPerLength operator -(AreaPerLength first, AreaPerLength second) => new AreaPerLength(first.Value - second.ValueAs(first.Unit), first.Unit);

		/// <summary>
		/// Scaling by a plain number changes only the value and keeps the quantity's unit.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AreaPerLength operator *(double first, AreaPerLength second) => new AreaPerLength(first * second.Value, second.Unit);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AreaPerLength operator *(AreaPerLength first, double second) => new AreaPerLength(first.Value * second, first.Unit);

		/// <summary>
		/// Dividing by zero follows double rules and gives infinity or NaN rather than throwing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AreaPerLength operator /(AreaPerLength first, double second) => new AreaPerLength(first.Value / second, first.Unit);

		/// <summary>
		/// Gives a unitless ratio: 200 mm²/m / 1 cm²/m converts the divisor to 100 mm²/m and
		/// returns 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double operator /(AreaPerLength first, AreaPerLength second) => first.Value / second.ValueAs(first.Unit);
	}
}
