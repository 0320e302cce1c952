/*
 * Builds the drawing data for a reinforcement of bars laid out in pairs. It creates one bent bar
 * curve, the translations that copy it to each bar position, and linear dimensions for the two
 * spacings. Bar positions are placed symmetrically at plus and minus dy. Each further pair steps
 * outwards by Spacing_1 plus one diameter. Dimension points go through ToNeutralPoint, which
 * mirrors Y on the left side.
 */
using System;
using System.Collections.Generic;
using BentBarGeometry;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using Translation = devDept.Geometry.Translation;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;

namespace ReinforcementDrawings2
{
    /// <summary>
    /// Visualisierung einer paarweise angeordneten Stabbewehrung.
    /// </summary>
    internal class RebarDrawing : ReinforcementBase
    {
        public RebarDrawing(ReinforcementInfoPackage info) : base(info)
        {
        }

        public override IEnumerable<ICurve> GetCurves()
        {
            // Length and height are each passed shortened by half a diameter, and the resulting
            // curve is turned a quarter turn about Z.
            CompositeCurve curve = (CompositeCurve)new BentBarFactory().CreateBarCurve(
                Info.Definition.Diameter,
                Info.Definition.Length - Info.Definition.Diameter / 2u,
                Info.Definition.Height - Info.Definition.Diameter / 2u);

            curve.Rotate(Math.PI / 2, Vector3D.AxisZ);
            curve.ColorMethod = colorMethodType.byParent;

            yield return curve;
        }

        #region Dimensions

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double scale)
        {
            MeasuringAxis axis = MeasuringAxis.Y;
            var dimensionFactory = new LinearDimensionFactory { TextHeight = TextHeight };

            // halfSpacing_1 reaches from the centre to the inner edge of a bar. halfSpacing_2 adds
            // one diameter to reach its outer edge, where the s1 dimensions start. With Spacing_0
            // = 100 and Diameter = 10 these are 50 and 60.
            double halfSpacing_1 = Info.Definition.Spacing_0 / 2d,
                   halfSpacing_2 = halfSpacing_1 + Info.Definition.Diameter;

            Func<double, Point3D> GetNeutralPoint = ToNeutralPoint;

            yield return dimensionFactory.CreateDimension("s0", GetNeutralPoint(halfSpacing_1), GetNeutralPoint(-halfSpacing_1), GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);
            yield return dimensionFactory.CreateDimension("s1", GetNeutralPoint(halfSpacing_2), GetNeutralPoint(halfSpacing_2 + Info.Definition.Spacing_1), GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);
            yield return dimensionFactory.CreateDimension("s1", GetNeutralPoint(-halfSpacing_2), GetNeutralPoint(-halfSpacing_2 - Info.Definition.Spacing_1), GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);
        }

        #endregion

        #region Transformations

        public override IEnumerable<Transformation> GetTransforms()
        {
            // With fewer than two bars no translations are produced.
            if (Info.Definition.NumberOfBars < 2)
                yield break;

            // On the left side the offset is negated, so bars sit on the opposite side.
            double dx = Info.ConcreteCoverSide + (Info.Definition.Length + Info.Definition.Diameter) / 2d;

            if (Info.Side == ElementSide.Left)
                dx = -dx;

            // With Spacing_0 = 100 and Diameter = 10, the first pair sits at ±55.
            double dy = (Info.Definition.Spacing_0 + Info.Definition.Diameter) / 2d;

            // Stops at the first pair outside the bounds; pairs already yielded stay.
            if (this.IsOutsideLengthwiseBounds(dy, false))
                yield break;

            yield return new Translation(dx, dy, 0);
            yield return new Translation(dx, -dy, 0);

            // Every pass yields two bars, so 5 bars yield six translations: the first pair, then
            // passes at 2 and 4.
            for (long number = 2; number < Info.Definition.NumberOfBars; number += 2)
            {
                dy += Info.Definition.Spacing_1 + Info.Definition.Diameter;

                if (this.IsOutsideLengthwiseBounds(dy, false))
                    yield break;

                yield return new Translation(dx, dy, 0);
                yield return new Translation(dx, -dy, 0);
            }
        }

        #endregion

        private Point3D ToNeutralPoint(double x) => this.Info.Side != ElementSide.Left ? new Point3D(0, x, 0) : new Point3D(0, -x, 0);
    }
}
