/*
 * Registers a full name and a short symbol for each of the five LineStiffnessUnit members listed
 * in the constructor. LineStiffness gives an instance of this class to the UnitStringFormatter
 * behind its ToString overloads.
 */
using System.Linq.Expressions;

namespace torronia.Toolkit.Measurement
{
    public class LineStiffnessUnitInfo : UnitInfo<LineStiffnessUnit>
    {
        public LineStiffnessUnitInfo()
        {
            RegisterInfo(LineStiffnessUnit.KilonewtonPerMetrePerM, "Kilonewton per Metre per Metre", "kN/m * 1/m");
            RegisterInfo(LineStiffnessUnit.NewtonPerMillimetrePerMm, "Newton per Millimetre per Millimetre", "N/mm * 1/mm");
            RegisterInfo(LineStiffnessUnit.KilonewtonPerMillimetrePerMm, "Kilonewton per Millimetre per Millimetre", "kN/mm * 1/mm");
            RegisterInfo(LineStiffnessUnit.KilonewtonPerMetrePerMm, "Kilonewton per Metre per Millimetr", "kN/m * 1/mm");
            RegisterInfo(LineStiffnessUnit.PoundPerInchPerIn, "Pound per Inch per Inch", "lb/in * 1/in");
        }
    }
}
