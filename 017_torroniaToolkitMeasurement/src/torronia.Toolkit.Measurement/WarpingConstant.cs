#region

using System;

#endregion

namespace torronia.Toolkit.Measurement
{
  /// <summary>
  /// Contains a warping constant and helps with unit conversions.
  /// </summary>
  /// <remarks>
  /// <para>
  /// A WarpingConstant contains a double-precision floating point value paired with a WarpingConstantUnit unit. The WarpingConstant struct is designed to be a useful in measurements with a <see cref="WarpingConstantUnit" />.
  /// </para>
  /// <para>
  /// Because it implements <see cref="IQuantity{WarpingConstantUnit}" />, WarpingConstant is *immutable* (cannot be changed once it has been created), and all the various "conversion" methods actually return a new WarpingConstant instance, they do not modify the original one.
  /// </para>
  /// </remarks>
  [Serializable]
  public struct WarpingConstant : IQuantity<WarpingConstantUnit>, IEquatable<WarpingConstant>, IComparable<WarpingConstant>, IComparable, IFormattable {

    private static readonly UnitConverter<WarpingConstantUnit> _unitConverter = new WarpingConstantConverter();
    private static readonly UnitStringFormatter<WarpingConstantUnit> _unitFormatter = new UnitStringFormatter<WarpingConstantUnit>(new WarpingConstantUnitInfo());

    private readonly double _value;
    private readonly WarpingConstantUnit _unit;

    /// <summary>
    /// Creates a WarpingConstant with the given value and unit.
    /// </summary>
    public WarpingConstant(double value, WarpingConstantUnit unit) {
      _value = value;
      _unit = unit;
    }

    /// <summary>
    /// Gets an undefined warping constant.
    /// </summary>
    public static WarpingConstant Undefined {
      get { return new WarpingConstant(double.NaN, WarpingConstantUnit.MillimetrePowerSix); }
    }

    /// <summary>
    /// Gets a zero warping constant.
    /// </summary>
    public static WarpingConstant Zero {
      get { return new WarpingConstant(0d, WarpingConstantUnit.MillimetrePowerSix); }
    }

    /// <summary>
    /// Gets the unit of this warping constant.
    /// </summary>
    public WarpingConstantUnit Unit {
      get { return _unit; }
    }

    /// <summary>
    /// Gets the value of this warping constant in its unit.
    /// </summary>
    public double Value {
      get { return _value; }
    }

    public int CompareTo(WarpingConstant other) {
      return Value.CompareTo(other.ValueAs(Unit));
    }

    public int CompareTo(object obj) {
      if (obj is WarpingConstant) {
        return CompareTo((WarpingConstant)obj);
      }
      throw new ArgumentException("obj is not a WarpingConstant");
    }

    public override bool Equals(object obj) {
      return obj is WarpingConstant && Equals((WarpingConstant)obj);
    }

    public bool Equals(WarpingConstant other) {
      return Value.Equals(other.ValueAs(Unit));
    }

    public override int GetHashCode() {
      unchecked {
        int hash = 17;
        hash = hash * 23 + ValueAs(WarpingConstantUnit.MillimetrePowerSix).GetHashCode();
        hash = hash * 23 + WarpingConstantUnit.MillimetrePowerSix.GetHashCode();
        return hash;
      }
    }

    public override string ToString() {
      return _unitFormatter.Format("G", _value, _unit);
    }

    public string ToString(string format) {
      return _unitFormatter.Format(format, _value, _unit);
    }

    public string ToString(string format, IFormatProvider formatProvider) {
      return _unitFormatter.Format(format, formatProvider, _value, _unit);
    }

    /// <summary>
    /// Returns a new WarpingConstant converted to the given unit.
    /// </summary>
    public WarpingConstant ToUnit(WarpingConstantUnit unit) {
      return new WarpingConstant(_unitConverter.Convert(Value, Unit, unit), unit);
    }

    /// <summary>
    /// Returns the value of this warping constant expressed in the given unit.
    /// </summary>
    public double ValueAs(WarpingConstantUnit unit) {
      if (unit == Unit) {
        return Value;
      }
      return _unitConverter.Convert(Value, Unit, unit);
    }

    IQuantity<WarpingConstantUnit> IQuantity<WarpingConstantUnit>.ToUnit(WarpingConstantUnit unit) {
      return ToUnit(unit);
    }

    public static bool operator ==(WarpingConstant first, WarpingConstant second) {
      return first.Equals(second);
    }

    public static bool operator !=(WarpingConstant first, WarpingConstant second) {
      return !(first == second);
    }

    public static bool operator <=(WarpingConstant first, WarpingConstant second) {
      return first.Value <= second.ValueAs(first.Unit);
    }

    public static bool operator >=(WarpingConstant first, WarpingConstant second) {
      return first.Value >= second.ValueAs(first.Unit);
    }

    public static bool operator <(WarpingConstant first, WarpingConstant second) {
      return first.Value < second.ValueAs(first.Unit);
    }

    public static bool operator >(WarpingConstant first, WarpingConstant second) {
      return first.Value > second.ValueAs(first.Unit);
    }

    public static WarpingConstant operator -(WarpingConstant first) {
      return new WarpingConstant(-first.Value, first.Unit);
    }

    public static WarpingConstant operator +(WarpingConstant first, WarpingConstant second) {
      return new WarpingConstant(first.Value + second.ValueAs(first.Unit), first.Unit);
    }

    public static WarpingConstant operator -(WarpingConstant first, WarpingConstant second) {
      return new WarpingConstant(first.Value - second.ValueAs(first.Unit), first.Unit);
    }

    public static WarpingConstant operator *(double first, WarpingConstant second) {
      return new WarpingConstant(first * second.Value, second.Unit);
    }

    public static WarpingConstant operator *(WarpingConstant first, double second) {
      return new WarpingConstant(first.Value * second, first.Unit);
    }

    public static WarpingConstant operator /(WarpingConstant first, double second) {
      return new WarpingConstant(first.Value / second, first.Unit);
    }

    public static double operator /(WarpingConstant first, WarpingConstant second) {
      return first.Value / second.ValueAs(first.Unit);
    }
  }
}
