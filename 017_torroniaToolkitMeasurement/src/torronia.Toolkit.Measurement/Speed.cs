/*
 * Holds a speed as a double plus its unit and makes it usable as a value. Comparison, equality and
 * binary arithmetic convert the second operand into the first operand's unit through one shared
 * static converter. They then work on the raw doubles, and any result keeps the first operand's
 * unit. Text output goes through a static formatter built from the speed unit names and symbols.
 */
using System;

namespace torronia.Toolkit.Measurement
{
	[Serializable]
	public struct Speed : IQuantity<SpeedUnit>, IEquatable<Speed>, IComparable<Speed>, IComparable, IFormattable
	{
		/// <summary>
		/// Set once in the static constructor and shared by every instance, so conversions never
		/// allocate a converter per value.
		/// </summary>
		private static readonly UnitConverter<SpeedUnit> Converter;
		private static readonly UnitStringFormatter<SpeedUnit> StringFormatter;
		private readonly double _value;
		private readonly SpeedUnit _unit;

		public Speed(double value, SpeedUnit unit)
		{
			_value = value;
			_unit = unit;
		}

		public static Speed Undefined
		{
			// Because double.Equals treats NaN as equal to NaN, Undefined == Undefined is true,
			// while <, >, <= and >= against it are all false.
			get { return new Speed(double.NaN, SpeedUnit.MetresPerSecond); }
		}

		public static Speed Zero
		{
			get { return new Speed(0, SpeedUnit.MetresPerSecond); }
		}

		static Speed()
		{
			StringFormatter = new UnitStringFormatter<SpeedUnit>(new SpeedUnitInfo());
            Converter=new SpeedConverter();
		}

		#region IComparable<T>

		public int CompareTo(Speed other)
		{
			// Converts other into this unit before comparing, so the result can depend on rounding
			// in that conversion.
			return this.Value.CompareTo(other.ValueAs(this.Unit));
		}

		public int CompareTo(object obj)
		{
			if (obj is Speed)
				return this.CompareTo((Speed) obj);

			// Null also lands here, since null is not a Speed.
			throw new ArgumentException("obj is not a Speed");
		}

		public override bool Equals(object obj)
		{
			return obj is Speed && this.Equals((Speed) obj);
		}

		public bool Equals(Speed other)
		{
			// An exact double comparison after conversion, so two speeds that differ only by
			// conversion rounding are not equal.
			return this.Value.Equals(other.ValueAs(this.Unit));
		}

		public override int GetHashCode()
		{
			// Hashes the value in metres per second, not the stored number, so the stored unit
			// does not feed the hash directly.
			return 17*23 + this.ValueAs(SpeedUnit.MetresPerSecond).GetHashCode();
		}

		#endregion

		#region IFormattable

		public override string ToString()
		{
			// Uses the "G" format, the same default a caller gets by passing "G" explicitly.
			return StringFormatter.Format("G", this._value, this._unit);
		}

		public string ToString(string format)
		{
			return StringFormatter.Format(format, this._value, this._unit);
		}

		public string ToString(string format, IFormatProvider formatProvider)
		{
			return StringFormatter.Format(format, formatProvider, this._value, this._unit);
		}

		#endregion

		#region Properties

		public SpeedUnit Unit
		{
			get { return this._unit; }
		}

		public double Value
		{
			get { return this._value; }
		}

		#endregion

		#region Methods


		public Speed ToUnit(SpeedUnit unit)
		{
			double convertedValue = Converter.Convert(this.Value, this.Unit, unit);
			return new Speed(convertedValue, unit);
		}

		public double ValueAs(SpeedUnit unit)
		{
			// A same-unit request skips the converter and returns the stored double unchanged,
			// with no rounding.
			if (unit == this.Unit) return this.Value;

			return Converter.Convert(this.Value, this.Unit, unit);
		}

		#endregion

		IQuantity<SpeedUnit> IQuantity<SpeedUnit>.ToUnit(SpeedUnit unit)
		{
			// The Speed result is boxed to satisfy the interface's return type.
			return this.ToUnit(unit);
		}      

		#region Operator overloads

		public static bool operator ==(Speed first, Speed second)
		{
			return first.Equals(second);
		}

		public static bool operator !=(Speed first, Speed second)
		{
			return !(first == second);
		}

		public static bool operator <=(Speed first, Speed second)
		{
			// The ordering operators compare raw doubles rather than calling CompareTo, so with a
			// NaN value on either side they return false.
			return (first.Value <= second.ValueAs(first.Unit));
		}

		public static bool operator >=(Speed first, Speed second)
		{
			return (first.Value >= second.ValueAs(first.Unit));
		}

		public static bool operator <(Speed first, Speed second)
		{
			return (first.Value < second.ValueAs(first.Unit));
		}

		public static bool operator >(Speed first, Speed second)
		{
			return (first.Value > second.ValueAs(first.Unit));
		}

		public static Speed operator -(Speed first)
		{
			return new Speed(-first.Value, first.Unit);
		}

		public static Speed operator +(Speed first, Speed second)
		{
			// The sum keeps the first operand's unit; for example, a value in m/s plus one in km/h
			// yields a Speed in m/s.
			return new Speed(first.Value + second.ValueAs(first.Unit), first.Unit);
		}

		public static Speed operator -(Speed first, Speed second)
		{
			return new Speed(first.Value - second.ValueAs(first.Unit), first.Unit);
		}

		public static Speed operator *(double first, Speed second)
		{
			return new Speed(first*second.Value, second.Unit);
		}

		public static Speed operator *(Speed first, double second)
		{
			return new Speed(first.Value*second, first.Unit);
		}

		public static Speed operator /(Speed first, double second)
		{
			return new Speed(first.Value/second, first.Unit);
		}

		public static double operator /(Speed first, Speed second)
		{
			// Gives a unitless ratio; dividing by a zero speed follows IEEE rules and yields
			// infinity or NaN rather than throwing.
			return first.Value/second.ValueAs(first.Unit);
		}

		#endregion
	}
}
