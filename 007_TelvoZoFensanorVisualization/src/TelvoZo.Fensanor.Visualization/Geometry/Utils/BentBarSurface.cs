using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace ElementDimensions
{
    internal static class ElementDimensionReader
    {
        public static double GetElementDiameter(object element,
            TelvoZo.Fensanor.Entities.ElementSide side)
        {
            if (element is TelvoZo.Fensanor.Entities.FensanorDndElement)
            {
                return 10d;
            }
            else if (element is TelvoZo.Fensanor.Entities.FensanorElement)
            {
                return ((TelvoZo.Fensanor.Entities.FensanorElement)element).CapReinfDiameter;
            }
            else if (element is TelvoZo.Fensanor.Entities.EgcodubelElement)
            {
                return 10d;
            }
            else if (element is TelvoZo.Fensanor.Entities.SollabexElement)
            {
                return ((TelvoZo.Fensanor.Entities.SollabexElement)element)
                     .CapReinfDiameter;
            }
            else if (element is TelvoZo.Fensanor.Entities.SollabexLightElement)
            {
                return 10d;
            }
            return 0;
        }
    }
}
