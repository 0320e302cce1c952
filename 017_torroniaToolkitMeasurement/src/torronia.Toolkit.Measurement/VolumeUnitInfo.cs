#region


#endregion

namespace torronia.Toolkit.Measurement
{
  /// <summary>
  /// Contains convenient unit-type-specific information for formatting and converting VolumeUnit unit values to and from strings.
  /// </summary>
  public class VolumeUnitInfo : UnitInfo<VolumeUnit> {

    /// <summary>
    /// Creates a new VolumeUnitInfo object containing unit strings in every language for every volume unit.
    /// </summary>
    public VolumeUnitInfo() {
      // Arguments are the display name, then the symbol.
      RegisterInfo(VolumeUnit.CubicMillimetre, "Cubic Millimetre", "mm³");
      RegisterInfo(VolumeUnit.CubicCentimetre, "Cubic Centimetre", "cm³");
      RegisterInfo(VolumeUnit.CubicKilometre, "Cubic Kilometre", "km³");
      // Cubic metre needs strings too, even though the converter has no conversion for it as the
      // base unit.
      RegisterInfo(VolumeUnit.CubicMetre, "Cubic Metre", "m³");
      RegisterInfo(VolumeUnit.CubicInch, "Cubic Inch", "in³");
      RegisterInfo(VolumeUnit.CubicFoot, "Cubic Foot", "ft³");
    }
  }
}
