/*
 * Draws one bent reinforcement bar twice, along with one "s1" spacing dimension, for a side taken
 * from the info package. GetCurves builds the single bar curve. GetTransforms yields two
 * translations that place copies of that curve. GetDimensionLines measures the gap between the two
 * copies along X. For the Left side, DimensionPosition and GetTransforms negate X (and the
 * transforms also negate Y), which mirrors the layout.
 */
using BentBarDrawing;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using System.Collections.Generic;

namespace ReinforcementDrawing2
{
    internal class ReinforcementGraphic : ReinforcementBase
    {
        public ReinforcementGraphic(ReinforcementInfoPackage info)
            : base(info)
        {

        }

        public override IEnumerable<ICurve> GetCurves()
        {
            var curve = (CompositeCurve)new BentBarBuilder().BuildBentBarCurve(
                Info.Definition.Diameter,
                Info.Definition.Length,
                Info.Definition.Height,
                Info.Side,
            true);
            // Taking the colour from the parent lets the element that holds the curve decide its
            // colour.
            curve.ColorMethod = colorMethodType.byParent;
            yield return curve;
        }

        /// <summary>
        /// Gives the same X offset for both sides, with the sign flipped only on the Left side, so
        /// dimensions match the mirrored bars.
        /// </summary>
        private Point3D DimensionPosition(double value)
        {
            if (this.Info.Side != ElementSide.Left)
            {
                return new Point3D(value, 0, 0);
            }
            else
            {
                return new Point3D(-value, 0, 0);
            }
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double textHeight)
        {
            // Measures Spacing_1 along X, starting from cover plus diameter. The dimension uses
            // the TextHeight property, not the textHeight argument.
            yield return new LinearDimensionFactory
            {
                TextHeight = this.TextHeight
            }.CreateDimension(
                "s1",
                DimensionPosition(Info.ConcreteCoverSide + Info.Definition.Diameter),
                DimensionPosition(Info.ConcreteCoverSide + Info.Definition.Diameter + Info.Definition.Spacing_1),
                GetTextOffset(MeasuringAxis.X),
                GetExtLineOffset(MeasuringAxis.X),
                MeasuringAxis.X, plane);
        }

        public override IEnumerable<Transformation> GetTransforms()
        {
            double yPosition = Info.Definition.Spacing_1 / 2;
            double concreteCoverSide = Info.ConcreteCoverSide;
            double xPosition = Info.Definition.Length + concreteCoverSide + Info.Definition.Diameter / 2;
            // Example: element height 400, diameter 10, Height 100, bottom cover 30 gives
            // 200-5-50-30=115, so the bars sit at Z=-115.
            double zPosTopBottom = Info.DrawnConcreteElementHeight / 2 - Info.Definition.Diameter / 2 - Info.Definition.Height / 2 - Info.ConcreteCoverBottom;

            if (Info.Side != ElementSide.Left)
            {
                yield return new Translation(xPosition, yPosition, -zPosTopBottom);

                // Example: Length 100, cover 30, diameter 10, Spacing_1 50 gives 135 for the first
                // bar and 135+50+10=195 for the second.
                xPosition = xPosition + Info.Definition.Spacing_1 + Info.Definition.Diameter;
                yield return new Translation(xPosition, yPosition + Info.Definition.Spacing_1, -zPosTopBottom);
            }
            else
            {
                yield return new Translation(-xPosition, -yPosition, -zPosTopBottom);

                // Mirrors the right-side steps, so the example gives -135 and then -195.
                xPosition = -xPosition - Info.Definition.Spacing_1 - Info.Definition.Diameter;
                yield return new Translation(xPosition, -yPosition - Info.Definition.Spacing_1, -zPosTopBottom);
            }
        }
    }
}
