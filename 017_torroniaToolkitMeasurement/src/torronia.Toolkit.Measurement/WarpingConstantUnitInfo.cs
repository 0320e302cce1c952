#region


#endregion

namespace torronia.Toolkit.Measurement
{
  /// <summary>
  /// Contains unit strings for WarpingConstantUnits.
  /// </summary>
  public class WarpingConstantUnitInfo : UnitInfo<WarpingConstantUnit> {

    /// <summary>
    /// Creates a WarpingConstantUnitInfo object.
    /// </summary>
    public WarpingConstantUnitInfo() {
      // These units use the symbol as their display name as well.
      RegisterInfo(WarpingConstantUnit.CentimetrePowerSix, "cm⁶", "cm⁶");
      RegisterInfo(WarpingConstantUnit.MillimetrePowerSix, "mm⁶", "mm⁶");
      RegisterInfo(WarpingConstantUnit.InchPowerSix, "in⁶", "in⁶");
    }
  }
}
