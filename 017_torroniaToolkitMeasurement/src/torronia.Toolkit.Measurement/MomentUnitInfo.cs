/*
 * Registers a long name and a short symbol for each of the nine moment units, following the same
 * pattern as the moment-per-length registration. The entries cover both metric units and foot- and
 * inch-based units, including a kilogram-force unit.
 */
using torronia.Toolkit.Measurement;

namespace torronia.Toolkit.Measurement
{
    public class MomentUnitInfo : UnitInfo<MomentUnit>
    {
        public MomentUnitInfo()
        {
            RegisterInfo(MomentUnit.FootPound, "Foot Pound", "ft-lb");
            RegisterInfo(MomentUnit.InchPound, "Inch Pound", "in-lb");
            RegisterInfo(MomentUnit.NewtonMetre, "Newton Metre", "Nm");
            RegisterInfo(MomentUnit.NewtonMillimetre, "Newton Millimetre", "Nmm");
            RegisterInfo(MomentUnit.DekanewtonMetre, "Dekanewton Metre", "daNm");
            RegisterInfo(MomentUnit.KilonewtonMetre, "Kilonewton Metre", "kNm");
            RegisterInfo(MomentUnit.FootKilopound, "Foot Kilopound", "ft-kip");
            RegisterInfo(MomentUnit.InchKilopound, "Inch Kilopound", "in-kip");
            // The symbol is written without separators, unlike the hyphenated foot and inch
            // symbols above.
            RegisterInfo(MomentUnit.KilogramForceCentimetre, "Kilogram Force Centimetre", "kgfcm");
        }
    }
}
