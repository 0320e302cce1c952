/*
 * Registers mass conversions with kilogram as the base unit given to the UnitConverter base; each
 * call pairs a lambda that scales a value of that unit into kilograms with its inverse back out of
 * kilograms.
 */
namespace torronia.Toolkit.Measurement
{

    /// <summary>
    /// Mass converter.
    /// </summary>
    public class MassConverter : UnitConverter<MassUnit>
    {
        /// <summary>
        /// Initializes a new <see cref="MassConverter" />.
        /// </summary>
        public MassConverter () : base (MassUnit.Kilogram)
        {
            // Example: 1556 g times 1e-3 gives 1.556 kg, and 1.556 kg times 1e3 gives 1556 g back.
            RegisterConversion (MassUnit.Gram, o => o * 1e-3, o => o * 1e3);
            RegisterConversion (MassUnit.Milligram, o => o * 1e-6, o => o * 1e6);
            RegisterConversion (MassUnit.MetricTon, o => o * 1e3, o => o * 1e-3);
            // The pound factor 0.45359237 kg is exact, and dividing by it keeps the return path
            // exact too; 2 lb becomes 0.90718474 kg.
            RegisterConversion (MassUnit.Pound, o => o * 0.45359237, o => o / 0.45359237);
            // A kilopound is 1000 pounds, so its factor is 453.59237 kg.
            RegisterConversion (MassUnit.Kilopound, o => o * 453.59237, o => o / 453.59237);
        }
    }
}
