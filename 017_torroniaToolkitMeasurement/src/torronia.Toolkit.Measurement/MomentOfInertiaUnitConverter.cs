/*
 * Registers conversions between mm⁴, the converter's base unit, and the other moment-of-inertia
 * units. Each registration takes a unit plus a pair of lambdas.
 */
namespace torronia.Toolkit.Measurement
{
    public class MomentOfInertiaConverter : UnitConverter<MomentOfInertiaUnit>
    {
        public MomentOfInertiaConverter()
            : base(MomentOfInertiaUnit.MillimetrePowerFour)
        {
            // The first factor is the size of one unit in mm⁴ (1 cm⁴ = 10⁴ mm⁴), and the second is
            // its inverse.
            RegisterConversion(MomentOfInertiaUnit.CentimetrePowerFour, o => o * 10000, o => o * 0.0001);
            RegisterConversion(MomentOfInertiaUnit.MetrePowerFour, o => o * 1E+12, o => o * 1E-12);
            RegisterConversion(MomentOfInertiaUnit.InchPowerFour, o => o * 416231.426, o => o / 416231.426);
            RegisterConversion(MomentOfInertiaUnit.FootPowerFour, o => o * 8630974841, o => o / 8630974841);
        }
    }
}
