/*
 * Pairs a load combination with a single key load point, given at construction.
 */
using torronia.Toolkit.Geometry;
using TelvoZo.Fensanor.Data;

namespace TelvoZo.Fensanor.Calculation
{
    public class PointLoadCombination : LoadCombination
    {
        public PointLoadCombination(KeyLoadPoint keyLoadPoint)
        {
            // Stored without a null check.
            KeyLoadPoint = keyLoadPoint;
        }

        /// <summary>
        /// Publicly settable, so the point can be replaced after construction.
        /// </summary>
        public KeyLoadPoint KeyLoadPoint { get; set; }
    }
}
