/*
 * Registers a long display name and a short symbol for each of five mass-per-unit-area units;
 * MassPerUnitArea builds its shared UnitStringFormatter from this table, so these are the strings
 * that formatter has to print.
 */
namespace torronia.Toolkit.Measurement
{
    public class MassPerUnitAreaUnitInfo : UnitInfo<MassPerUnitAreaUnit>
    {
        public MassPerUnitAreaUnitInfo()
        {
            RegisterInfo(MassPerUnitAreaUnit.KilogramPerSqMetre, "Kilograms per Square Metre", "kg/m²");
            RegisterInfo(MassPerUnitAreaUnit.KilogramPerSqMillimetre, "Kilograms per Square Millimetre", "kg/mm²");
            RegisterInfo(MassPerUnitAreaUnit.GramPerSqMetre, "Grams per Square Metre", "g/m²");
            RegisterInfo(MassPerUnitAreaUnit.PoundPerSqInch, "Pound per Square Inch", "psi");
            RegisterInfo(MassPerUnitAreaUnit.PoundPerSqFoot, "Pound per Square Foot", "psf");
        }
    }
}
