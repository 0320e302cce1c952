/*
 * Supplies the conversion rules that MomentPerLength uses for all its unit changes. Each unit is
 * registered against the base unit Nmm/mm as a pair of reciprocal functions, one multiplying by a
 * factor and the other undoing it.
 */
namespace torronia.Toolkit.Measurement
{
    public class MomentPerLengthConverter : UnitConverter<MomentPerLengthUnit>
    {
        public MomentPerLengthConverter() : base(MomentPerLengthUnit.NewtonMillimetrePerMillimetre)
        {
            
                // A factor of 1 both ways, so values carry across between this unit and Nmm/mm
                // unchanged.
                RegisterConversion(MomentPerLengthUnit.NewtonMetrePerMetre, o => o * 1, o => o * 1);
                RegisterConversion(MomentPerLengthUnit.KilonewtonMetrePerMetre, o => o * 1e3, o => o * 1e-3);
                RegisterConversion(MomentPerLengthUnit.KilonewtonMillimetrePerMillimetre, o => o * 1e3, o => o * 1e-3);
                RegisterConversion(MomentPerLengthUnit.FootPoundPerFoot, o => o * 4.44822, o => o / 4.44822);
                RegisterConversion(MomentPerLengthUnit.FootKilopoundPerFoot, o => o * 4448.22, o => o / 4448.22);
                      }
    }
}
