/*
 * Collects key load points, in insertion order, as a load combination. The list starts empty and
 * is returned by reference, so callers edit it in place.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Calculation {
    public class LineLoadCombination : LoadCombination {
        private List<KeyLoadPoint> keyLoadPoints;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LineLoadCombination() {
            keyLoadPoints = new List<KeyLoadPoint>();
        }
        
        public List<KeyLoadPoint> KeyLoadPoints {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return keyLoadPoints;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Replaces the whole list, and null is not rejected.
                keyLoadPoints = value;
            }
        }
	}
}
