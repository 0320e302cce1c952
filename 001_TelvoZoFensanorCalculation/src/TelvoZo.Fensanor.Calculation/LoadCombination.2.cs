using torronia.Toolkit.Geometry;
using TelvoZo.Fensanor.Data;

namespace TelvoZo.Fensanor.Calculation
{
    public class PointLoadCombination : LoadCombination
    {
        public KeyLoadPoint KeyLoadPoint { get; set; }
    }
}
