#region


#endregion

namespace torronia.Toolkit.Measurement
{
  /// <summary>
  /// Converts between volume units.
  /// </summary>
  /// <remarks>
  /// "Volume" is *not* "capacity", which is "the amount of space a container has, regardless of whether or not it is empty".  Volume, conversely, is the amount of space an object occupies.  As such, a one-gallon bucket has "one gallon" capacity, but its volume may be larger than one gallon depending on how much liquid is in it.
  /// </remarks>
  public class VolumeConverter : UnitConverter<VolumeUnit> {

    /// <summary>
    /// Creates a VolumeConverter with default cubic meter volume.
    /// </summary>
    public VolumeConverter()
      : base(VolumeUnit.CubicMetre) {
      // Each unit maps to and from the cubic-metre base: the first lambda gives cubic metres, the
      // second gives the unit back. Example: 5 mm³ is 5 × 10⁻⁹ m³.
      RegisterConversion(VolumeUnit.CubicMillimetre, v => v * 0.000000001, v => v * 1000000000);
      RegisterConversion(VolumeUnit.CubicCentimetre, v => v * 0.000001, v => v * 1000000);
      RegisterConversion(VolumeUnit.CubicKilometre, v => v * 1000000000, v => v * 0.000000001);
      // Dividing by the same factor keeps the round trip symmetric; 0.0000163871 is 0.0254³
      // rounded.
      RegisterConversion(VolumeUnit.CubicInch, v => v * 0.0000163871, v => v / 0.0000163871);
      RegisterConversion(VolumeUnit.CubicFoot, v => v * .0283168466, v => v / .0283168466);
    }
  }
}
