/*
 * Stateless base class shared by the horizontal and line load combinations.
 */
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Calculation {
    public abstract class LoadCombination {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected LoadCombination() {
        }
	}
}
