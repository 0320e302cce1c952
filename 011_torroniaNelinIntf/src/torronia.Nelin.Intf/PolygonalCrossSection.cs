/*
 * Exposes the point and reinforcement-rod editing operations of CrossSection as public methods,
 * for a section whose outline is an arbitrary list of points. Every method forwards to the
 * CrossSection member with the same name and parameters. Range checks, null handling and
 * duplicates therefore behave exactly as CrossSection defines them. By contrast,
 * RectangularCrossSection derives its points from Width and Height.
 */
using System;

namespace torronia.Nelin.Intf
{
    [Serializable]
    public class PolygonalCrossSection : CrossSection
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PolygonalCrossSection(string id) : base(id)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddPoint(Point2D point)
        {
            // The base qualifier is required because this method has the same signature as the one
            // it hides. An unqualified call would bind to this method itself and recurse until the
            // stack overflows.
            base.AddPoint(point);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddReinforcementRod(ReinforcementRod reinforcementRod)
        {
            base.AddReinforcementRod(reinforcementRod);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearPoints()
        {
            base.ClearPoints();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearReinforcementRods()
        {
            base.ClearReinforcementRods();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertPoint(int index, Point2D point)
        {
            // Position matters because the points are kept as an indexed sequence.
            // RectangularCrossSection, for example, adds its corners in order around the rectangle
            // and repeats the first one to close the loop.
            base.InsertPoint(index, point);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertReinforcementRod(int index, ReinforcementRod reinforcementRod)
        {
            base.InsertReinforcementRod(index, reinforcementRod);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemovePoint(int index)
        {
            base.RemovePoint(index);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemovePoint(Point2D point)
        {
            // Point2D overrides neither Equals nor GetHashCode. Any equality-based lookup in
            // CrossSection therefore matches only this very instance, not another point with the
            // same coordinates.
            base.RemovePoint(point);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveReinforcementRod(int index)
        {
            base.RemoveReinforcementRod(index);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveReinforcementRod(ReinforcementRod reinforcementRod)
        {
            base.RemoveReinforcementRod(reinforcementRod);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetReinforcementRod(int index, ReinforcementRod reinforcementRod)
        {
            base.SetReinforcementRod(index, reinforcementRod);
        }
    }
}
