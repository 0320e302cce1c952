/*
 * Builds the geometry for bars set in upper and lower pairs stepped along the element depth.
 * GetCurves gives the bent bar outline, GetTransforms places one copy of it per bar, and
 * GetDimensionLines labels the gaps between neighbouring pairs. All three read the shared Info
 * package. For the Right side the depth coordinate is negated, directly in GetTransforms and
 * through ReturnMirroredPoint for dimensions.
 */
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using App.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using TelvoZo.Fensanor.Entities;
using LinearDimensionFactory = TelvoZo.Fensanor.Visualization.Geometry.LinearDimensionFactory;

namespace ReinforcementGeometry2
{
    /// <summary>
    /// Draws reinforcement bars that are placed in pairs along the depth of a concrete element.
    /// </summary>
    internal class ReinforcementDrawing7 : ReinforcementBase
    {
        public ReinforcementDrawing7(ReinforcementInfoPackage info) : base(info)
        {

        }

        /// <summary>
        /// Returns the outline of the bar, limited to the drawn length of the concrete element.
        /// </summary>
        public override IEnumerable<ICurve> GetCurves()
        {
            var factory = new GeometryFactory();

            // If the drawing is at least as long as the element, the actual length is used and the
            // curve stays in place; otherwise the shorter drawn length is built and shifted by
            // half of it along Y.
            if (Info.DrawnConcreteElementLength >= Info.ActualConcreteElementLength)
            {
                var curve = (CompositeCurve)factory.CreateBentBarCurve(Info.ActualConcreteElementLength);
                curve.ColorMethod = colorMethodType.byParent;
                yield return curve;
                yield break;
            }

            var drawnCurve = (CompositeCurve)factory.CreateBentBarCurve(Info.DrawnConcreteElementLength);
            drawnCurve.ColorMethod = colorMethodType.byParent;
            drawnCurve.Translate(0, -Info.DrawnConcreteElementLength / 2.0, 0);
            yield return drawnCurve;
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double textSize)
        {
            var axis = MeasuringAxis.X;

            if (Info.Definition.NumberOfBars < 2)
            {
                yield break;
            }

            if (!LinearDimensionFactory.IsValidPlaneConfiguration(axis, plane))
            {
                yield break;
            }

            var dimension = new LinearDimensionFactory();
            dimension.TextHeight = TextHeight;

            // Starts one full diameter past the cover and corner offset, at the far edge of the
            // first bar, so each dimension spans exactly Spacing_1.
            var position = Info.ConcreteCoverSide + GetBarCornerOffset(Info.InfluencingBarDiameter) + Info.Definition.Diameter;

            // Counts 2, 4, … below NumberOfBars, one per gap: with 6 bars (three pairs) this
            // yields two dimensions.
            for (var count = 2; count < Info.Definition.NumberOfBars; count += 2)
            {
                // A drawn depth of zero or less turns this cut-off off, so every gap is
                // dimensioned.
                if (Info.DrawnConcreteElementDepth > 0.0 && position > Info.DrawnConcreteElementDepth)
                {
                    yield break;
                }

                yield return dimension.CreateDimension("s1", ReturnMirroredPoint(position),
                    ReturnMirroredPoint(position + Info.Definition.Spacing_1),
                    GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);

                // Steps over the gap and the next bar so the following dimension starts at that
                // bar's far edge.
                position += Info.Definition.Spacing_1 + Info.Definition.Diameter;
            }
        }

        /// <summary>
        /// Returns one pair of transformations (upper and lower bar) for every bar position along the depth.
        /// </summary>
        public override IEnumerable<Transformation> GetTransforms()
        {
            if (Info.Definition.NumberOfBars < 2)
            {
                yield break;
            }

            var counter = 0;
            // Distance from mid-height to a bar centre at the edge; e.g. height 300 and diameter
            // 12 give 144.
            var halfHeight = (Info.AvailableHeight - Info.Definition.Diameter) / 2.0;
            var cornerOffset = GetBarCornerOffset(Info.InfluencingBarDiameter);
            // Centre of the first pair along the depth; e.g. cover 30, corner offset 10, diameter
            // 12 give 46.
            var position = Info.ConcreteCoverSide + cornerOffset + Info.Definition.Diameter / 2.0;

            if (Info.ReinforcementResultType == ReinforcementResultType.Normal)
            {
                // Runs after the position is computed, so it only deepens the vertical inset: a
                // corner offset of 10 becomes 15, putting the bars at z = ±129 in the example
                // above.
                cornerOffset += cornerOffset / 2.0;
            }

            if (Info.Side == ElementSide.Right)
            {
                position = -position;
            }

            // A failing position ends the sequence, so no later pair is produced either.
            if (IsOutsideDepthwiseBounds(position))
            {
                yield break;
            }

            yield return new Translation(position, 0, halfHeight - cornerOffset);
            yield return new Translation(position, 0, -halfHeight + cornerOffset);

            counter += 2;

            if (Info.ReinforcementResultType != ReinforcementResultType.Normal)
            {
                // For non-Normal results, pairs after the first are inset by the influencing bar
                // diameter instead.
                cornerOffset = Info.InfluencingBarDiameter;
            }

            // Two bars per step, so an odd count rounds up: 5 bars give three pairs, six
            // transforms.
            for (; counter < Info.Definition.NumberOfBars; counter += 2)
            {
                if (Info.Side == ElementSide.Right)
                {
                    position -= Info.Definition.Spacing_1 + Info.Definition.Diameter;
                }
                else
                {
                    position += Info.Definition.Spacing_1 + Info.Definition.Diameter;
                }

                if (IsOutsideDepthwiseBounds(position))
                {
                    yield break;
                }

                yield return new Translation(position, 0, halfHeight - cornerOffset);
                yield return new Translation(position, 0, -halfHeight + cornerOffset);
            }
        }

        /// <summary>
        /// Maps a depth value onto the X axis, negated on the Right side to match the negated
        /// positions in GetTransforms.
        /// </summary>
        private Point3D ReturnMirroredPoint(double pointX)
        {
            return Info.Side == ElementSide.Right
                ? new Point3D(-pointX, 0, 0)
                : new Point3D(pointX, 0, 0);
        }
    }
}
