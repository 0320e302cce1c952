using System;

// ReSharper disable once CheckNamespace
namespace torronia.Toolkit.Measurement
{
	[Serializable]
	public struct Stress : IQuantity<StressUnit>, IEquatable<Stress>, IComparable<Stress>, IComparable, IFormattable
	{
		private readonly double mValue;
		private readonly StressUnit mUnit;

		#region Construction

		public Stress(double value, StressUnit unit)
		{
			mUnit = unit;
			mValue = value;
		}

		/// <summary>
		/// A quantity with a value of <see cref="double.NaN"/> in NewtonPerSquareMetre
		/// </summary>
		public static Stress Undefined { get { return new Stress(double.NaN, StressUnit.NewtonPerSqMetre); } }
		/// <summary>
		/// A quantity with a value of <c>0</c> in NewtonPerSquareMetre
		/// </summary>
		public static Stress Zero { get { return new Stress(0, StressUnit.NewtonPerSqMetre); } }

		#endregion
		#region Public Properties

		/// <summary>
		/// The unit of the quantity
		/// </summary>
		public StressUnit Unit { get { return mUnit; } }

		/// <summary>
		/// The value of the quantity
		/// </summary>
		public double Value { get { return mValue; } }

		#endregion
		#region Comparison

		/// <summary>
		/// Compares this quantity against another quantity of the same type
		/// </summary>
		/// <param name="other">The quantity to compare this one to</param>
		/// <returns>An integer representing the comparison.</returns>
		public int CompareTo(Stress other)
		{
			return Value.CompareTo(other.ValueAs(Unit));
		}

		/// <summary>
		/// Compares this quantity against another quantity of the same type
		/// </summary>
		/// <param name="obj">The quantity to compare this one to</param>
		/// <returns>An integer representing the comparison.</returns>
		public int CompareTo(object obj)
		{
			return obj is Stress
				       ? CompareTo((Stress) obj)
				       : throw new ArgumentException("obj is not a Stress");
		}

		#endregion
		#region Misc Overrides

		public override bool Equals(object obj)
		{
			return obj is Stress && Equals((Stress)obj);
		}

		public bool Equals(Stress other)
		{
			return Value.Equals(other.ValueAs(Unit));
		}

		public override int GetHashCode()
		{
			unchecked
			{
				return ValueAs(StressUnit.NewtonPerSqMetre).GetHashCode();
			}
		}

		public override string ToString()
		{
			return sUnitFormatter.Format("G", mValue, mUnit);
		}
		public string ToString(string format)
		{
			return sUnitFormatter.Format(format, mValue, mUnit);
		}
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return sUnitFormatter.Format(format, formatProvider, mValue, mUnit);
		}

		#endregion
		#region Unit Conversions

		/// <summary>
		/// Converts this Stress to another Stress with the unit representation <paramref name="unit"/>.
		/// </summary>
		/// <param name="unit">The unit to convert to.</param>
		/// <returns>A Stress with the specified unit.</returns>
		public Stress ToUnit(StressUnit unit)
		{
			var val = sUnitConverter.Convert(Value,Unit,unit);
			return new Stress(val, unit);
		}

		/// <summary>
		/// Converts the current value to the specified unit.
		/// </summary>
		/// <param name="unit">The unit to convert to.</param>
		/// <returns>The value in the specified unit.</returns>
		public double ValueAs(StressUnit unit)
		{
			if(unit == Unit) return Value;
			return sUnitConverter.Convert(Value, Unit, unit);
		}

		IQuantity<StressUnit> IQuantity<StressUnit>.ToUnit(StressUnit unit)
		{
			return ToUnit(unit);
		}

#endregion

		#region Operators

		public static bool operator ==(Stress first, Stress second)
		{
			return first.Equals(second);
		}
		public static bool operator !=(Stress first, Stress second)
		{
			return !first.Equals(second);
		}

		// ReSharper disable CompareOfFloatsByEqualityOperator
		public static bool operator <=(Stress first, Stress second)
		{
			return first.Value <= second.ValueAs(first.Unit);
		}
		public static bool operator >=(Stress first, Stress second)
		{
			return first.Value >= second.ValueAs(first.Unit);
		}
		public static bool operator <(Stress first, Stress second)
		{
			return first.Value < second.ValueAs(first.Unit);
		}
		public static bool operator >(Stress first, Stress second)
		{
			return first.Value > second.ValueAs(first.Unit);
		}
		// ReSharper restore CompareOfFloatsByEqualityOperator

		public static Stress operator -(Stress first)
		{
			return new Stress(-first.Value, first.Unit);
		}
		public static Stress operator +(Stress first, Stress second)
		{
			return new Stress(first.Value + second.ValueAs(first.Unit), first.Unit);
		}
		public static Stress operator -(Stress first, Stress second)
		{
			return new Stress(first.Value - second.ValueAs(first.Unit), first.Unit);
		}

		public static Stress operator *(double first, Stress second)
		{
			return new Stress(first * second.Value, second.Unit);
		}
		public static Stress operator *(Stress first, double second)
		{
			return new Stress(first.Value * second, first.Unit);
		}

		public static Stress operator /(Stress first, double second)
		{
			return new Stress(first.Value / second, first.Unit);
		}
		public static double operator /(Stress first, Stress second)
		{
			return first.Value / second.ValueAs(first.Unit);
		}

		#endregion

		private static readonly UnitConverter<StressUnit> sUnitConverter;
		private static readonly UnitStringFormatter<StressUnit> sUnitFormatter;

		static Stress()
		{
			sUnitConverter  = new StressConverter();
			sUnitFormatter = new UnitStringFormatter<StressUnit>(new StressUnitInfo());
		}
	}
}
