/*
 * Builds the drawing geometry for one bent reinforcement bar from the shared info package.
 * GetCurves yields one curve, either the full side-bent bar or a bar built from the drawn length,
 * and GetTransforms yields up to two translations mirrored in height. GetDimensionLines yields one
 * spacing dimension along Z between the heights that GetTransforms uses.
 */
using System;
using System.Collections.Generic;
using App.Geometry;
using BentBarElements;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;

namespace ReinforcementDrawing4
{
    /// <summary>
    /// Provides methods for calculating and drawing a bent bar reinforcement.
    /// </summary>
    internal class ReinforcementGeometry4 : ReinforcementBase
    {
        public ReinforcementGeometry4(ReinforcementInfoPackage info) :
            base(info)
        {

        }

        public override IEnumerable<ICurve> GetCurves()
        {
            var definition = Info.Definition;

            // When the drawn element is at least as long as the real one, the full-length bar is
            // drawn; otherwise the bar is built from the drawn length.
            if (Info.DrawnConcreteElementLength >= Info.ActualConcreteElementLength)
            {
                // Full bar, bent towards the side of the element
                var bar = (CompositeCurve)new SideBentBarFactory().CreateCurveOnSide(definition.Diameter, definition.Length,
                    definition.Height - Info.InfluencingBarDiameter - definition.Diameter, Info.Side);
                bar.Rotate(Math.PI / 2, Vector3D.AxisX);
                bar.ColorMethod = colorMethodType.byParent;
                yield return bar;
            }
            else
            {
                // Shortened bar fitting the drawn element length
                var bar = (CompositeCurve)new GeometryFactory().CreateBentBarCurve(Info.DrawnConcreteElementLength);
                // The full drawn length is shifted along negative Y, so together with the
                // half-length translations from GetTransforms the net Y shift is minus half the
                // length.
                bar.Translate(0d, -Info.DrawnConcreteElementLength, 0d);
                bar.ColorMethod = colorMethodType.byParent;
                yield return bar;
            }
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double textHeight)
        {
            var axis = MeasuringAxis.Z;
            var halfSpacing = Info.Definition.Spacing_0 / 2d;

            LinearDimensionFactory dimFactory = new LinearDimensionFactory();
            dimFactory.TextHeight = TextHeight;

            Func<double, Point3D> pointAt = GetDimensionPoint;

            // One dimension labelled s0 spans plus and minus half of Spacing_0 on Z; a spacing of
            // 100 gives points at z = 50 and z = -50.
            yield return (LinearDim)dimFactory.CreateDimension("s0", pointAt(halfSpacing), pointAt(-halfSpacing),
                GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);
        }

        public override IEnumerable<Transformation> GetTransforms()
        {
            var definition = Info.Definition;
            // Half the spacing plus half of each bar diameter; spacing 100, diameter 10 and
            // influencing bar 12 give 50 + 5 + 6 = 61.
            var heightOffset = (definition.Spacing_0 + definition.Diameter) / 2d + Info.InfluencingBarDiameter / 2d;

            // Out of bounds, neither placement is yielded, not even one side.
            if (IsOutsideHeightwiseBounds(heightOffset))
                yield break;

            var side = Info.Side == ElementSide.Left ? -1 : 1;
            // A cover of 30 with diameter 10 gives 35, negated on the left side.
            var lateralOffset = side * (Info.ConcreteCoverSide + definition.Diameter / 2d);

            yield return new Translation(lateralOffset, Info.DrawnConcreteElementLength / 2d, heightOffset);
            yield return new Translation(lateralOffset, Info.DrawnConcreteElementLength / 2d, -heightOffset);
        }

        /// <summary>
        /// Gets the point of a dimension line at the given height.
        /// </summary>
        /// <param name="height">The height of the point.</param>
        /// <returns>The point of the dimension line.</returns>
        private Point3D GetDimensionPoint(double height)
        {
            return new Point3D(0d, 0d, height);
        }
    }

}
