using torronia.Toolkit.Geometry;
using TelvoZo.Fensanor.Entities.FM;
using TelvoZo.Fensanor.Entities.FM.Projection;
using TelvoZo.Fensanor.Entities.FM.OutlineRepresentation;
using TelvoZo.Fensanor.Data;

namespace TelvoZo.Fensanor.Calculation
{
    public class PointLoadCombination : LoadCombination
    {
        public KeyLoadPoint KeyLoadPoint { get; set; }
    }
}
