/*
 * Assigns each load of a dowel connection a stacking level so that loads whose positions overlap
 * are drawn at different heights. A load's extent runs from its minimum to its maximum position,
 * widened by one arrow head radius on each side. GetLoadStackIndex compares that extent with every
 * load listed before it. It then recursively takes one more than the highest level among those
 * that overlap.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Visualization
{
    public abstract partial class SceneBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected int GetLoadStackIndex(Load load, DowelConnection dowelConnection)
        {
            double currentMinHeight, actualMinHeight, currentMaxHeight, actualMaxHeight;

            currentMinHeight = this.GetMinOfLoad(load) - this.LoadArrowHeadRadius;
            currentMaxHeight = this.GetMaxOfLoad(load) + this.LoadArrowHeadRadius;
            int result = 0;

            // Only loads ahead of the given one in the list count, so the first load gets 0; a
            // load not in the list is compared with all of them. Example, head radius 50: a point
            // load at 100 spans 50 to 150, and a later uniform load from 80 to 300 spans 30 to
            // 350; they overlap, so the later one gets level 1.
            foreach (Load otherLoad in dowelConnection.Loads.TakeWhile(l => l != load))
            {
                actualMinHeight = this.GetMinOfLoad(otherLoad) - this.LoadArrowHeadRadius;
                actualMaxHeight = this.GetMaxOfLoad(otherLoad) + this.LoadArrowHeadRadius;

                if (currentMinHeight <= actualMaxHeight && actualMinHeight <= currentMaxHeight)
                {
                    result = Math.Max(result, this.GetLoadStackIndex(otherLoad, dowelConnection) + 1);
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetMaxOfLoad(Load load)
        {
            if (load is PointLoad)
            {
                return ((PointLoad)load).Position;
            }
            else if (load is UniformLineLoad)
            {
                return Math.Max(((UniformLineLoad)load).EndPosition, ((UniformLineLoad)load).StartPosition);
            }
            else if (load is LineLoad)
            {
                return ((LineLoad)load).Waypoints.Max(w => w.Position);
            }
            else if (load is HorizontalLoad)
            {
                return -1;
            }
            else
            {
                // Unknown load types give NaN, and every comparison with NaN is false, so such
                // loads never overlap anything.
                return double.NaN;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetMinOfLoad(Load load)
        {
            if (load is PointLoad)
            {
                return ((PointLoad)load).Position;
            }
            else if (load is UniformLineLoad)
            {
                return Math.Min(((UniformLineLoad)load).StartPosition, ((UniformLineLoad)load).EndPosition);
            }
            else if (load is LineLoad)
            {
                return ((LineLoad)load).Waypoints.Min(w => w.Position);
            }
            else if (load is HorizontalLoad)
            {
                return -1;
            }
            else
            {
                return double.NaN;
            }
        }
    }
}
