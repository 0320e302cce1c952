/*
 * Wraps a single key load point as a load combination. KeyLoadPoint is a class, so the combination
 * holds a reference to it, and later edits to that point show through this property.
 */
using System.Runtime.CompilerServices;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Calculation {
    public class HorizontalLoadCombination : LoadCombination {
        private KeyLoadPoint keyLoadPoint;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HorizontalLoadCombination(KeyLoadPoint keyLoadPoint) {
            // Null is accepted and stored as is.
            this.keyLoadPoint = keyLoadPoint;
        }
        
        public KeyLoadPoint KeyLoadPoint {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return keyLoadPoint;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                keyLoadPoint = value;
            }
        }
	}
}
