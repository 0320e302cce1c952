/*
 * Supplies a display name and short symbol for each of the four length-per-force units.
 * LengthPerForce builds its static text formatter from an instance of this class.
 */
namespace torronia.Toolkit.Measurement
{
    public class LengthPerForceUnitInfo : UnitInfo<LengthPerForceUnit>
    {
        public LengthPerForceUnitInfo()
        {
            RegisterInfo(LengthPerForceUnit.MillimetrePerNewton, "Millimetres per Newton", "mm/N");
            RegisterInfo(LengthPerForceUnit.MillimetrePerKilonewton, "Millimetres per Kilonewton", "mm/kN");
            RegisterInfo(LengthPerForceUnit.InchPerPound, "Inches per Pound", "in/lb");
            RegisterInfo(LengthPerForceUnit.InchPerKilopound, "Inches per Kilopound", "in/kip");
        }
    }
}
