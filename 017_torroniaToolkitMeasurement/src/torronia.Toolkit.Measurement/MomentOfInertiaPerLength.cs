/*
 * Pairs a double magnitude with a moment-of-inertia-per-length unit, and lets callers compare,
 * combine, convert and print such values whatever unit each one was created in. Every operation
 * that mixes two values passes the right-hand operand through ValueAs, which uses the shared
 * static converter to rescale it into the left operand's unit, so results keep the left unit. Text
 * output goes through a shared static formatter built from the unit symbol table. The static
 * constructor creates both statics once, before any member runs.
 */
using torronia.Toolkit.Measurement;
using System;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
	/// <summary>
	/// A moment of inertia per length is the quantitative expression for the ratio of the moment of area to the length over which it was determined.
	/// </summary>
	[Serializable]
	public struct MomentOfInertiaPerLength : IQuantity<MomentOfInertiaPerLengthUnit>, IEquatable<MomentOfInertiaPerLength>, IComparable<MomentOfInertiaPerLength>, IComparable, IFormattable
	{
		/// <summary>
		/// Shared by all instances; turns a magnitude and unit into text using the symbols
		/// registered in MomentOfInertiaPerLengthUnitInfo.
		/// </summary>
		private static readonly UnitStringFormatter<MomentOfInertiaPerLengthUnit> _formatter;
		private readonly double _value;
		private readonly MomentOfInertiaPerLengthUnit _unit;
		/// <summary>
		/// Shared rescaler whose base unit is MillimetrePowerFourPerMetre; ValueAs and ToUnit both
		/// call it.
		/// </summary>
		private static readonly UnitConverter<MomentOfInertiaPerLengthUnit> _converter;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MomentOfInertiaPerLength(double value, MomentOfInertiaPerLengthUnit unit)
		{
			// Nothing is validated, so NaN, infinities and negative magnitudes are stored as
			// given.
			_value = value;
			_unit = unit;
		}

		public static MomentOfInertiaPerLength Undefined
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// NaN marks an unknown magnitude; any arithmetic with it yields NaN, and the <, >,
				// <= and >= operators return false for it.
				return new MomentOfInertiaPerLength(double.NaN, MomentOfInertiaPerLengthUnit.MillimetrePowerFourPerMetre);
			}
		}

		public static MomentOfInertiaPerLength Zero
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new MomentOfInertiaPerLength(0.0, MomentOfInertiaPerLengthUnit.MillimetrePowerFourPerMetre);
			}
		}

		public MomentOfInertiaPerLengthUnit Unit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _unit;
			}
		}

		public double Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareTo(MomentOfInertiaPerLength other)
		{
			// The other operand is rescaled into this instance's unit first, so magnitudes are
			// compared rather than raw numbers; Double.CompareTo orders NaN below every number, so
			// Undefined sorts first.
			return Value.CompareTo(other.ValueAs(Unit));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareTo(object obj)
		{
			if (obj is MomentOfInertiaPerLength)
			{
				return CompareTo((MomentOfInertiaPerLength)obj);
			}
			// A null argument also ends up here, because the type test is false for null.
			throw new ArgumentException("obj is not a MomentOfInertiaPerLength");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if (!(obj is MomentOfInertiaPerLength))
			{
				return false;
			}
			return Equals((MomentOfInertiaPerLength)obj);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(MomentOfInertiaPerLength other)
		{
			// Uses exact double equality after conversion; Double.Equals counts NaN as equal to
			// NaN, so Undefined == Undefined is true.
			return Value.Equals(other.ValueAs(Unit));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Hashing the value rescaled to the fixed unit MillimetrePowerFourPerMetre keeps the
			// hash independent of the unit the instance was stored in.
			return 17 * 23 + ValueAs(MomentOfInertiaPerLengthUnit.MillimetrePowerFourPerMetre).GetHashCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// "G" selects the general numeric format.
			return _formatter.Format("G", _value, _unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToString(string format)
		{
			return _formatter.Format(format, _value, _unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return _formatter.Format(format, formatProvider, _value, _unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MomentOfInertiaPerLength ToUnit(MomentOfInertiaPerLengthUnit unit)
		{
			// Unlike ValueAs, this always calls the converter, even when the target unit equals
			// the current one.
			return new MomentOfInertiaPerLength(_converter.Convert(Value, Unit, unit), unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double ValueAs(MomentOfInertiaPerLengthUnit unit)
		{
			// When the units match, the stored value is returned untouched, with no converter call
			// and no rounding.
			if (unit == Unit)
			{
				return Value;
			}
			return _converter.Convert(Value, Unit, unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IQuantity<MomentOfInertiaPerLengthUnit> IQuantity<MomentOfInertiaPerLengthUnit>.ToUnit(MomentOfInertiaPerLengthUnit unit)
		{
			return ToUnit(unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(MomentOfInertiaPerLength first, MomentOfInertiaPerLength second)
		{
			return first.Equals(second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(MomentOfInertiaPerLength first, MomentOfInertiaPerLength second)
		{
			return !(first == second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator <=(MomentOfInertiaPerLength first, MomentOfInertiaPerLength second)
		{
			// The ordering operators compare raw doubles rather than calling CompareTo, so any NaN
			// operand makes them false.
			return first.Value <= second.ValueAs(first.Unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator >=(MomentOfInertiaPerLength first, MomentOfInertiaPerLength second)
		{
			return first.Value >= second.ValueAs(first.Unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator <(MomentOfInertiaPerLength first, MomentOfInertiaPerLength second)
		{
			return first.Value < second.ValueAs(first.Unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator >(MomentOfInertiaPerLength first, MomentOfInertiaPerLength second)
		{
			return first.Value > second.ValueAs(first.Unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MomentOfInertiaPerLength operator -(MomentOfInertiaPerLength first)
		{
			return new MomentOfInertiaPerLength(-first.Value, first.Unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MomentOfInertiaPerLength operator +(MomentOfInertiaPerLength first, MomentOfInertiaPerLength second)
		{
			// The result takes the first operand's unit; for example, a cm⁴/m value plus an m⁴/m
			// value gives a cm⁴/m result.
			return new MomentOfInertiaPerLength(first.Value + second.ValueAs(first.Unit), first.Unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MomentOfInertiaPerLength operator -(MomentOfInertiaPerLength first, MomentOfInertiaPerLength second)
		{
			return new MomentOfInertiaPerLength(first.Value - second.ValueAs(first.Unit), first.Unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MomentOfInertiaPerLength operator *(double first, MomentOfInertiaPerLength second)
		{
			// Scaling by a plain number keeps the unit and needs no conversion.
			return new MomentOfInertiaPerLength(first * second.Value, second.Unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MomentOfInertiaPerLength operator *(MomentOfInertiaPerLength first, double second)
		{
			return new MomentOfInertiaPerLength(first.Value * second, first.Unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MomentOfInertiaPerLength operator /(MomentOfInertiaPerLength first, double second)
		{
			return new MomentOfInertiaPerLength(first.Value / second, first.Unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double operator /(MomentOfInertiaPerLength first, MomentOfInertiaPerLength second)
		{
			// Both magnitudes are in the first operand's unit, so the units cancel and a plain
			// ratio is returned; a zero divisor gives infinity or NaN under IEEE rules.
			return first.Value / second.ValueAs(first.Unit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static MomentOfInertiaPerLength()
		{
			// Runs once before the first member access; static readonly fields can be assigned
			// only here or where they are declared.
			_converter = new MomentOfInertiaPerLengthConverter();
			_formatter = new UnitStringFormatter<MomentOfInertiaPerLengthUnit>(new MomentOfInertiaPerLengthUnitInfo());
		}
	}
}
