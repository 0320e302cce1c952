/*
 * Makes kilograms per square metre the base unit and registers four other mass-per-area units;
 * each pair of lambdas scales into and out of the base, for example 1 psi = 703.07 kg/m².
 */
namespace torronia.Toolkit.Measurement
{
    public class MassPerUnitAreaConverter : UnitConverter<MassPerUnitAreaUnit>
    {
        public MassPerUnitAreaConverter() : base(MassPerUnitAreaUnit.KilogramPerSqMetre)
        {
            RegisterConversion(MassPerUnitAreaUnit.KilogramPerSqMillimetre, o => o * 1000000, o => o * 0.000001);
            RegisterConversion(MassPerUnitAreaUnit.GramPerSqMetre, o => o * 0.001, o => o * 1000);
            RegisterConversion(MassPerUnitAreaUnit.PoundPerSqInch, o => o * 703.07, o => o / 703.07);
            RegisterConversion(MassPerUnitAreaUnit.PoundPerSqFoot, o => o * 4.8824, o => o / 4.8824);
        }
    }
}
