/*
 * Converts lengths through metres as the common unit. Each registration pairs a lambda taking a
 * value in that unit to metres with one taking metres back, e.g. 5 mm * 0.001 = 0.005 m.
 */
namespace torronia.Toolkit.Measurement
{
    public class LengthConverter : UnitConverter<LengthUnit>
    {
        public LengthConverter()
            : base(LengthUnit.Metre)
        {
            RegisterConversion(LengthUnit.Millimetre, o => o * 0.001, o => o * 1000);
            RegisterConversion(LengthUnit.Centimetre, o => o * 0.01, o => o * 100);
            RegisterConversion(LengthUnit.Kilometre, o => o * 1000, o => o * 0.001);
            RegisterConversion(LengthUnit.Inch, o => o * 0.0254, o => o / 0.0254);
            RegisterConversion(LengthUnit.Foot, o => o * 0.3048, o => o / 0.3048);
            RegisterConversion(LengthUnit.Miles, o => o * 1609.344, o => o / 1609.344);
        }
    }
}
