namespace torronia.Toolkit.Measurement 
{
    using System;

	/// <summary>Represents a <see cref="Force">Force</see></summary>
    [Serializable]
	public struct Force : IQuantity<ForceUnit>, IEquatable<Force>, IComparable<Force>, IComparable, IFormattable
	{
	    private static readonly UnitConverter<ForceUnit> Converter = new ForceConverter();
	    private static readonly UnitStringFormatter<ForceUnit> Formatter = new UnitStringFormatter<ForceUnit>(new ForceUnitInfo());

#region Constructors

        public Force(double value, ForceUnit unit)
		{
            this._value = value;
            this._unit  = unit;
		}

#endregion

#region Fields

	    private readonly double _value;
	    private readonly ForceUnit _unit;

#endregion

#region Properties

	    public static Force Undefined 
	    {
            get { return new Force(double.NaN, ForceUnit.Newton); }
	    }

        public static Force Zero
        {
            get { return new Force(0, ForceUnit.Newton); }
        }

        public ForceUnit Unit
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
	            return 17 * 23 + ValueAs(ForceUnit.Newton).GetHashCode();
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

        public Force ToUnit(ForceUnit unit)
        {
            var val = Converter.Convert(Value, Unit, unit);
            return new Force(val, unit);
        }

        public double ValueAs(ForceUnit unit)
	    {
            if (unit == Unit)
            {
                return Value;
			}
            return Converter.Convert(Value, Unit, unit);
		}

        IQuantity<ForceUnit> IQuantity<ForceUnit>.ToUnit(ForceUnit unit)
        {
            return ToUnit(unit);
        }
#endregion

#region Equality / IComparable
        public static bool operator ==(Force first, Force second)
        {
		    return first.Equals(second);
        }

        public static bool operator !=(Force first, Force second)
        {
		    return !(first == second);
        }

        public static bool operator <=(Force first, Force second)
        {
            return first.Value <= second.ValueAs(first.Unit);
		}

        public static bool operator >=(Force first, Force second)
        {
            return first.Value >= second.ValueAs(first.Unit);
        }

        public static bool operator <(Force first, Force second)
        {
            return first.Value < second.ValueAs(first.Unit);
        }

        public static bool operator >(Force first, Force second)
        {
            return first.Value > second.ValueAs(first.Unit);
        }

        public static Force operator -(Force first)
        {
            return new Force(-first.Value, first.Unit);
        }

        public static Force operator +(Force first, Force second)
	    {
            return new Force(first.Value + (second.ValueAs(first.Unit)), first.Unit);
        }

        public static Force operator -(Force first, Force second)
        {
            return new Force(first.Value - (second.ValueAs(first.Unit)), first.Unit);
        }

        public static Force operator *(double first, Force second)
        {
            return new Force((first) * second.Value, second.Unit);
        }
        
        public static Force operator *(Force first, double second)
        {
            return new Force((first.Value) * second, first.Unit);
        }

        public static Force operator /(Force first, double second)
        {
            return new Force((first.Value) / second, first.Unit);
        }

        public static double operator /(Force first, Force second)
        {
            return first.Value / second.ValueAs(first.Unit);
        }

	    public int CompareTo(Force other)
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
		    if (obj is Force)
		    {
                return CompareTo((Force) obj);
		    }
            throw new ArgumentException("obj is not a Force");
        }

        public override bool Equals(object obj)
	    {
		    return (obj is Force) && Equals((Force)obj);
		}

        public bool Equals(Force other)
	    {
            //Convert the other unit value to this unit type before comparing
            return this.Value.Equals(other.ValueAs(this.Unit));
        }

        #endregion
    }
}
