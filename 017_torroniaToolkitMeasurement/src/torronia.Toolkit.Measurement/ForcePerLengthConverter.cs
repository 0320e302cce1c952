/*
 * Converts force-per-length values using newton per metre as the base unit passed to the base
 * constructor. Each other unit is registered with two lambdas: the first multiplies by the number
 * of N/m in one of that unit, and the second applies the inverse.
 */
namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Converts values between different force per length (linear force density) units.
    /// </summary>
    public class ForcePerLengthConverter : UnitConverter<ForcePerLengthUnit>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ForcePerLengthConverter"/> class.
        /// </summary>
        public ForcePerLengthConverter() : base(ForcePerLengthUnit.NewtonPerMetre)
        {
            RegisterConversion(ForcePerLengthUnit.DekanewtonPerMetre, o => o * 10.0, o => o * (1 / 10.0));
            // For example, 2 kN/m through the first lambda gives 2000 N/m, and 2000 through the
            // second gives 2 again.
            RegisterConversion(ForcePerLengthUnit.KilonewtonPerMetre, o => o * 1000.0, o => o * (1 / 1000.0));
            // One N/mm equals 1000 N/m, so this factor matches the kN/m one above.
            RegisterConversion(ForcePerLengthUnit.NewtonPerMillimetre, o => o * 1000.0, o => o * (1 / 1000.0));
            RegisterConversion(ForcePerLengthUnit.KilonewtonPerMillimetre, o => o * 1000000.0, o => o * (1 / 1000000.0));
            RegisterConversion(ForcePerLengthUnit.PoundPerLinealFoot, o => o * 14.5939, o => o / 14.5939);
            RegisterConversion(ForcePerLengthUnit.KilopoundPerLinealFoot, o => o * 14593.9, o => o / 14593.9);
            RegisterConversion(ForcePerLengthUnit.KilopoundPerInch, o => o * 175126.77, o => o / 175126.77);
            RegisterConversion(ForcePerLengthUnit.PoundPerInch, o => o * 175.126, o => o / 175.126);
            // Kilogram-force factors rest on standard gravity, 9.80665 m/s², and the
            // per-centimetre factor is 100 times the per-metre one.
            RegisterConversion(ForcePerLengthUnit.KilogramForcePerCentimetre, o => o * 980.665, o => o / 980.665);
            RegisterConversion(ForcePerLengthUnit.KilogramForcePerMetre, o => o * 9.80665, o => o / 9.80665);
        }
    }
}
