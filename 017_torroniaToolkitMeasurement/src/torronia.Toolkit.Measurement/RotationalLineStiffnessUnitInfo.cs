/*
 * Fills the display table for the three rotational line stiffness units, registering a long name
 * and a short symbol for each. RotationalLineStiffness passes an instance of this class to its
 * shared string formatter.
 */
namespace torronia.Toolkit.Measurement
{
    public class RotationalLineStiffnessUnitInfo : UnitInfo<RotationalLineStiffnessUnit>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public RotationalLineStiffnessUnitInfo()
        {
            RegisterInfo(RotationalLineStiffnessUnit.KilonewtonMetrePerRadianPerM, "Kilonewton Metre per Radian per Metre", "kNm/rad * 1/m");
            RegisterInfo(RotationalLineStiffnessUnit.NewtonMillimetrePerRadianPerMm, "Newton Millimetre per Radian per Millimetre", "Nmm/rad * 1/mm");
            RegisterInfo(RotationalLineStiffnessUnit.InchPoundPerRadianPerIn, "Inch Pound per Radian per Inch", "in-lb/rad * 1/in");
        }
    }
}
