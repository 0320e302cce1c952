using System;

namespace torronia.Toolkit.Measurement
{
/// <summary>
///  Thermal Conductivity
/// </summary>
	[Serializable]
	public struct ThermalConductivity : IQuantity<ThermalConductivityUnit>, IEquatable<ThermalConductivity>, IComparable<ThermalConductivity>, IComparable, IFormattable
	{
		private static readonly UnitConverter<ThermalConductivityUnit> s_UnitConverter;
		
		private static readonly UnitStringFormatter<ThermalConductivityUnit> s_UnitStringFormatter;
		
		private readonly double _value;
		
		private readonly ThermalConductivityUnit _unit;
		#region Construction

		/// <summary>
		///  Initializes a new instance of the QuantPrimary <see cref="ThermalConductivity"/> class by setting the unit to the specified unit with
		///  the specified value.
		/// </summary>
		/// <param name="value"> The unit value.</param>
		/// <param name="unit"> Unit of the Quantity. The unit value must be one of the 
		///   defined values in the ThermalConductivity struct.</param>
		public ThermalConductivity(double value, ThermalConductivityUnit unit)
		{
			_value = value;
			_unit = unit;
		}

		/// <summary>
		///  Value set to be undefined.
		/// </summary>
		public static ThermalConductivity Undefined
		{
			get
			{
				return new ThermalConductivity(double.NaN, ThermalConductivityUnit.WattsPerMetreKelvin);
			}
		}
		
		/// <summary>
		///   Value set to zero.
		/// </summary>
		public static ThermalConductivity Zero
		{
			get
			{
				return new ThermalConductivity(0, ThermalConductivityUnit.WattsPerMetreKelvin);
			}
		}
		
		#endregion
		
		#region Properties
		
		/// <summary>
		///  Gets the unit associated with this quantity.
		/// </summary>
		public ThermalConductivityUnit Unit
		{
			get { return _unit; }
		}
		
		/// <summary>
		///  Returns the value of this instance.
		/// </summary>
		public double Value
		{
			get { return _value; }
		}
		#endregion

		#region Comparison and equality

		/// <summary>
		///  Compares this quantity with another one, expressed in the unit of this quantity.
		/// </summary>
		/// <param name="other"> The quantity to compare with.</param>
		/// <returns> A signed number indicating the relative order of the two quantities.</returns>
		public int CompareTo(ThermalConductivity other)
		{
			return Value.CompareTo(other.ValueAs(Unit));
		}

		/// <summary>
		///  Compares this quantity with an object that must be a <see cref="ThermalConductivity"/>.
		/// </summary>
		/// <param name="obj"> The object to compare with.</param>
		/// <returns> A signed number indicating the relative order of the two quantities.</returns>
		public int CompareTo(object obj)
		{
			if(obj is ThermalConductivity)
				return CompareTo((ThermalConductivity) obj);
			
			throw new ArgumentException("obj is not a ThermalConductivity");
		}

		/// <summary>
		///  Returns true if the object is a <see cref="ThermalConductivity"/> of the same magnitude.
		/// </summary>
		/// <param name="obj"> The object to compare with.</param>
		/// <returns> True if both quantities are equal; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			return obj is ThermalConductivity && Equals((ThermalConductivity) obj);
		}

		/// <summary>
		///  Returns true if the other quantity has the same magnitude in the unit of this quantity.
		/// </summary>
		/// <param name="other"> The quantity to compare with.</param>
		/// <returns> True if both quantities are equal; otherwise, false.</returns>
		public bool Equals(ThermalConductivity other)
		{
			return Value.Equals(other.ValueAs(Unit));
		}

		/// <summary>
		///  Returns a hash code built from the value and the unit.
		/// </summary>
		/// <returns> The hash code.</returns>
		public override int GetHashCode()
		{
			unchecked
			{
				const int PRIME = 23;
				int hash = 17;
				
				hash = hash * PRIME + ValueAs(ThermalConductivityUnit.WattsPerMetreKelvin).GetHashCode();
				
				return hash;
			}
		}
		#endregion

		#region Formatting

		/// <summary>
		///  Returns the general string representation of this instance.
		/// </summary>
		/// <returns> A string representation.</returns>
		public override string ToString()
		{
			return s_UnitStringFormatter.Format("G", _value, _unit);
		}

		/// <summary>
		///  Returns the string representation of this instance in the given format.
		/// </summary>
		/// <param name="format"> The format of the string representation.</param>
		/// <returns> A string representation.</returns>
		public string ToString(string format)
		{
			return s_UnitStringFormatter.Format(format, _value, _unit);
		}

		/// <summary>
		///  Returns the string representation of this instance in the given format with the given format provider.
		/// </summary>
		/// <param name="format"> The format of the string representation.</param>
		/// <param name="formatProvider"> Format provider to use for localization.</param>
		/// <returns> A string representation.</returns>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return s_UnitStringFormatter.Format(format, formatProvider, _value, _unit);
		}
		#endregion

		#region Unit conversion

		/// <summary>
		///  Converts this quantity to the given unit.
		/// </summary>
		/// <param name="unit"> Unit to convert to.</param>
		/// <returns> A quantity expressed in the given unit.</returns>
		public ThermalConductivity ToUnit(ThermalConductivityUnit unit)
		{
			return new ThermalConductivity(s_UnitConverter.Convert(Value, Unit, unit), unit);
		}

		/// <summary>
		///  Returns the value of this quantity in the given unit.
		/// </summary>
		/// <param name="unit"> Unit to convert to.</param>
		/// <returns> The value in the given unit.</returns>
		public double ValueAs(ThermalConductivityUnit unit)
		{
			if(unit == Unit)
				return Value;
			
			return s_UnitConverter.Convert(Value, Unit, unit);
		}

		IQuantity<ThermalConductivityUnit> IQuantity<ThermalConductivityUnit>.ToUnit(ThermalConductivityUnit unit)
		{
			return ToUnit(unit);
		}
		#endregion

		#region Operators

		/// <summary>
		///  Returns true if two quantities are equal.
		/// </summary>
		public static bool operator == (ThermalConductivity first, ThermalConductivity second)
		{
			return first.Equals(second);
		}

		/// <summary>
		///  Returns true if two quantities are not equal.
		/// </summary>
		public static bool operator != (ThermalConductivity first, ThermalConductivity second)
		{
			return !(first == second);
		}

		/// <summary>
		///  Returns true if the first quantity is less than or equal to the second.
		/// </summary>
		public static bool operator <= (ThermalConductivity first, ThermalConductivity second)
		{
			return first.Value <= second.ValueAs(first.Unit);
		}

		/// <summary>
		///  Returns true if the first quantity is greater than or equal to the second.
		/// </summary>
		public static bool operator >= (ThermalConductivity first, ThermalConductivity second)
		{
			return first.Value >= second.ValueAs(first.Unit);
		}

		/// <summary>
		///  Returns true if the first quantity is less than the second.
		/// </summary>
		public static bool operator < (ThermalConductivity first, ThermalConductivity second)
		{
			return first.Value < second.ValueAs(first.Unit);
		}

		/// <summary>
		///  Returns true if the first quantity is greater than the second.
		/// </summary>
		public static bool operator > (ThermalConductivity first, ThermalConductivity second)
		{
			return first.Value > second.ValueAs(first.Unit);
		}

		/// <summary>
		///  Returns the negated quantity.
		/// </summary>
		public static ThermalConductivity operator - (ThermalConductivity first)
		{
			return new ThermalConductivity(-first.Value, first.Unit);
		}

		/// <summary>
		///  Returns the sum in the unit of the first quantity.
		/// </summary>
		public static ThermalConductivity operator + (ThermalConductivity first, ThermalConductivity second)
		{
			return new ThermalConductivity(first.Value + second.ValueAs(first.Unit), first.Unit);
		}

		/// <summary>
		///  Returns the difference in the unit of the first quantity.
		/// </summary>
		public static ThermalConductivity operator - (ThermalConductivity first, ThermalConductivity second)
		{
			return new ThermalConductivity(first.Value - second.ValueAs(first.Unit), first.Unit);
		}

		/// <summary>
		///  Returns the quantity scaled by a factor.
		/// </summary>
		public static ThermalConductivity operator * (double first, ThermalConductivity second)
		{
			return new ThermalConductivity(first * second.Value, second.Unit);
		}

		/// <summary>
		///  Returns the quantity scaled by a factor.
		/// </summary>
		public static ThermalConductivity operator * (ThermalConductivity first, double second)
		{
			return new ThermalConductivity(first.Value * second, first.Unit);
		}

		/// <summary>
		///  Returns the quantity divided by a scalar.
		/// </summary>
		public static ThermalConductivity operator / (ThermalConductivity first, double second)
		{
			return new ThermalConductivity(first.Value / second, first.Unit);
		}

		/// <summary>
		///  Returns the dimensionless ratio of two quantities.
		/// </summary>
		public static double operator / (ThermalConductivity first, ThermalConductivity second)
		{
			return first.Value / second.ValueAs(first.Unit);
		}
		#endregion
		
		static ThermalConductivity()
		{
			s_UnitConverter = new ThermalConductivityConverter();
			
			s_UnitStringFormatter = new UnitStringFormatter<ThermalConductivityUnit>(new ThermalConductivityUnitInfo());
		}
	}
}
