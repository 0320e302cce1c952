/*
 * Registers a long name and a short symbol for each of the six moment-per-length units.
 * MomentPerLength builds its shared formatter from this class, so these strings are what its
 * ToString overloads display.
 */
using torronia.Toolkit.Measurement;

namespace torronia.Toolkit.Measurement
{
    public class MomentPerLengthUnitInfo : UnitInfo<MomentPerLengthUnit>
    {
        public MomentPerLengthUnitInfo()
        {
            // The base unit that the converter and the Undefined and Zero properties use.
            RegisterInfo(MomentPerLengthUnit.NewtonMillimetrePerMillimetre, "Newton Millimetre per Millimetre", "Nmm/mm");
            RegisterInfo(MomentPerLengthUnit.NewtonMetrePerMetre, "Newton Metre per Metre", "Nm/m");
            RegisterInfo(MomentPerLengthUnit.KilonewtonMetrePerMetre, "Kilonewton Metre per Metre", "kNm/m");
            RegisterInfo(MomentPerLengthUnit.KilonewtonMillimetrePerMillimetre, "Kilonewton Millimetre per Millimetre", "kNmm/mm");
            RegisterInfo(MomentPerLengthUnit.FootPoundPerFoot, "Foot Pound per Foot", "ft-lb/ft");
            RegisterInfo(MomentPerLengthUnit.FootKilopoundPerFoot, "Foot Kilopound per Foot", "ft-kip/ft");
        }
    }
}
