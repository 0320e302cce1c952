/*
 * Builds the table of long names and short symbols for three mass-per-length units, the kind of
 * table a UnitStringFormatter is constructed from.
 */
namespace torronia.Toolkit.Measurement
{
    public class MassPerLengthUnitInfo : UnitInfo<MassPerLengthUnit>
    {
        public MassPerLengthUnitInfo()
        {
            RegisterInfo(MassPerLengthUnit.KilogramPerMetre, "Kilograms per Metre", "kg/m");
            RegisterInfo(MassPerLengthUnit.KilogramPerMillimetre, "Kilograms per Millimetre", "kg/mm");
            RegisterInfo(MassPerLengthUnit.GramPerMetre, "Grams per Metre", "g/m");
        }
    }
}
