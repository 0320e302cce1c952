#region


#endregion

namespace torronia.Toolkit.Measurement
{
  /// <summary>
  /// Converts between warping constant units.
  /// </summary>
  public class WarpingConstantConverter : UnitConverter<WarpingConstantUnit> {

    /// <summary>
    /// Creates a WarpingConstantConverter.
    /// </summary>
    public WarpingConstantConverter()
      : base(WarpingConstantUnit.MillimetrePowerSix) {
      // 1 cm is 10 mm, so 1 cm⁶ is 10⁶ mm⁶ in the base unit.
      RegisterConversion(WarpingConstantUnit.CentimetrePowerSix, w => w * 1000000, w => w * 0.000001);
      // 25.4 mm per inch, raised to the sixth power.
      RegisterConversion(WarpingConstantUnit.InchPowerSix, w => w * 268535866.5, w => w / 268535866.5);
    }
  }
}
