/*
 * Wraps Math.Abs in a non-inlined static helper that the arrow and load-block routines use for
 * load magnitudes.
 */
using System;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Visualization
{
    public abstract partial class SceneBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double Abs(double value)
        {
            return Math.Abs(value);
        }
    }
}
