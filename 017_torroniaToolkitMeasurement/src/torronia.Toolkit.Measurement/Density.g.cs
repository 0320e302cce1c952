namespace torronia.Toolkit.Measurement 
{
    using System;

	/// <summary>Represents a <see cref="Density">Density</see></summary>
    [Serializable]
	public struct Density : IQuantity<DensityUnit>, IEquatable<Density>, IComparable<Density>, IComparable, IFormattable
	{
	    private static readonly UnitConverter<DensityUnit> Converter = new DensityConverter();
	    private static readonly UnitStringFormatter<DensityUnit> Formatter = new UnitStringFormatter<DensityUnit>(new DensityUnitInfo());

#region Constructors

        public Density(double value, DensityUnit unit)
		{
            this._value = value;
            this._unit  = unit;
		}

#endregion

#region Fields

	    private readonly double _value;
	    private readonly DensityUnit _unit;

#endregion

#region Properties

	    public static Density Undefined 
	    {
            get { return new Density(double.NaN, DensityUnit.KilogramsPerCubicMetre); }
	    }

        public static Density Zero
        {
            get { return new Density(0, DensityUnit.KilogramsPerCubicMetre); }
        }

        public DensityUnit Unit
        {
            get { return _unit; }
        }

        public double Value
	    {
            get { return _value; }
	    }

#endregion

#region Methods

	    //
        // Compare/Equality/Hashcode members
        //

        public override int GetHashCode()
        {
            unchecked
	        {
	            return 17 * 23 + ValueAs(DensityUnit.KilogramsPerCubicMetre).GetHashCode();
	        }
        }

        public override string ToString()
        {
            return Formatter.Format("G", _value, _unit);
        }

	    public string ToString(string format)
	    {
            return Formatter.Format(format, _value, _unit);
	    }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return Formatter.Format(format, formatProvider, _value, _unit);
        }

        public Density ToUnit(DensityUnit unit)
        {
            var val = Converter.Convert(Value, Unit, unit);
            return new Density(val, unit);
        }

        public double ValueAs(DensityUnit unit)
	    {
            if (unit == Unit)
            {
                return Value;
			}
            return Converter.Convert(Value, Unit, unit);
		}

        IQuantity<DensityUnit> IQuantity<DensityUnit>.ToUnit(DensityUnit unit)
        {
            return ToUnit(unit);
        }
#endregion

#region Equality / IComparable
        public static bool operator ==(Density first, Density second)
        {
		    return first.Equals(second);
        }

        public static bool operator !=(Density first, Density second)
        {
		    return !(first == second);
        }

        public static bool operator <=(Density first, Density second)
        {
            return first.Value <= second.ValueAs(first.Unit);
		}

        public static bool operator >=(Density first, Density second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        public static bool operator <(Density first, Density second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        public static bool operator >(Density first, Density second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        public static Density operator -(Density first)
        {
            return new Density(-first.Value, first.Unit);
        }

        public static Density operator +(Density first, Density second)
	    {
            return new Density(first.Value + (second.ValueAs(first.Unit)), first.Unit);
        }

        public static Density operator -(Density first, Density second)
        {
            return new Density(first.Value - (second.ValueAs(first.Unit)), first.Unit);
        }

        public static Density operator *(double first, Density second)
        {
            return new Density((first) * second.Value, second.Unit);
        }
        
        public static Density operator *(Density first, double second)
        {
            return new Density((first.Value) * second, first.Unit);
        }

        public static Density operator /(Density first, double second)
        {
            return new Density((first.Value) / second, first.Unit);
        }

        public static double operator /(Density first, Density second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }

	    public int CompareTo(Density other)
	    {
            //
            // Just care that it is comparable.  Users responsibility
            // to ensure that the conversion choices are valid for
            // their context.
            //
            return this.Value.CompareTo(other.ValueAs(this.Unit));
	    }

        public int CompareTo(object obj)
        {
		    if (obj is Density)
		    {
                return CompareTo((Density) obj);
		    }
            throw new ArgumentException("obj is not a Density");
        }

        public override bool Equals(object obj)
	    {
		    return (obj is Density) && Equals((Density)obj);
		}

        public bool Equals(Density other)
	    {
            //Convert the other unit value to this unit type before comparing
            return this.Value.Equals(other.ValueAs(this.Unit));
        }

        #endregion
    }
}
