/*
 * Maps each LengthUnit member listed in the constructor to a display name and a short symbol by
 * calling the inherited RegisterInfo once per unit when an instance is built.
 */
using System.Linq.Expressions;

namespace torronia.Toolkit.Measurement
{
    public class LengthUnitInfo : UnitInfo<LengthUnit>
    {
        public LengthUnitInfo()
        {
            RegisterInfo(LengthUnit.Metre, "Metre", "m");
            RegisterInfo(LengthUnit.Millimetre, "Millimetre", "mm");
            RegisterInfo(LengthUnit.Centimetre, "Centimetre", "cm");
            RegisterInfo(LengthUnit.Kilometre, "Kilometre", "km");
            RegisterInfo(LengthUnit.Inch, "Inch", "in");
            RegisterInfo(LengthUnit.Foot, "Foot", "ft");
            RegisterInfo(LengthUnit.Miles, "Miles", "mi");
        }
    }
}
