/*
 * Converts length-per-force values through millimetres per newton. Each lambda pair maps a unit
 * into that base and back, and the kip factor is the pound factor divided by 1000.
 */
namespace torronia.Toolkit.Measurement
{
    public class LengthPerForceConverter : UnitConverter<LengthPerForceUnit>
    {
        public LengthPerForceConverter() : base(LengthPerForceUnit.MillimetrePerNewton)
        {
            RegisterConversion(LengthPerForceUnit.MillimetrePerKilonewton, o => o * 0.001, o => o * 1000);
            RegisterConversion(LengthPerForceUnit.InchPerPound, o => o * 5.7101492, o => o / 5.7101492);
            RegisterConversion(LengthPerForceUnit.InchPerKilopound, o => o * 0.0057101492, o => o / 0.0057101492);
        }
    }
}
