/*
 * Uses kilograms per metre as the base unit and registers two other mass-per-length units, each
 * with a factor into the base and one back out.
 */
namespace torronia.Toolkit.Measurement
{
    public class MassPerLengthConverter : UnitConverter<MassPerLengthUnit>
    {
        public MassPerLengthConverter() : base(MassPerLengthUnit.KilogramPerMetre)
        {
            RegisterConversion(MassPerLengthUnit.KilogramPerMillimetre, o => o * 1000, o => o * 0.001);
            RegisterConversion(MassPerLengthUnit.GramPerMetre, o => o * 0.001, o => o * 1000);
        }
    }
}
