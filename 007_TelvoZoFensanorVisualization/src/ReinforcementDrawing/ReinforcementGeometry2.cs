/*
 * Builds the drawing geometry for bars laid out in pairs: one bar curve, a translation that copies
 * that curve into each bar position, and spacing dimensions between neighbouring pairs. Pair
 * positions start from the side cover plus a corner offset and step by spacing plus diameter. On
 * the left side they are mirrored to negative X, so the bars and the dimensions stay aligned.
 */
using System;
using System.Collections.Generic;

using devDept.Eyeshot.Entities;
using devDept.Geometry;

using torronia.Toolkit.Geometry;

using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;

namespace ReinforcementDrawing
{
    class ReinforcementGeometry2 : ReinforcementBase
    {
        public ReinforcementGeometry2(ReinforcementInfoPackage info) : base(info) { }

        public override IEnumerable<ICurve> GetCurves()
        {
            // When the drawn length covers the whole element, the bar is drawn at its actual
            // length and is not moved.
            if (Info.DrawnConcreteElementLength >= Info.ActualConcreteElementLength)
            {
                CompositeCurve curve = Info.ActualConcreteElementLength.GetBarCurve();
                curve.ColorMethod = colorMethodType.byParent;

                yield return curve;
                yield break;
            }

            // A shorter element is drawn as a cut-off bar of the drawn length, shifted by half
            // that length along negative Y.
            CompositeCurve cutOff = Info.DrawnConcreteElementLength.GetBarCurve();
            cutOff.ColorMethod = colorMethodType.byParent;
            cutOff.Translate(0, -Info.DrawnConcreteElementLength / 2, 0);

            yield return cutOff;
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double additionalRowOffset)
        {
            MeasuringAxis axisOrientation = MeasuringAxis.X;

            if (Info.Definition.NumberOfBars < 2)
                yield break;

            if (!LinearDimensionFactory.IsValidPlaneConfiguration(axisOrientation, plane))
                yield break;

            LinearDimensionFactory factory = new LinearDimensionFactory { TextHeight = this.TextHeight };

            double barCornerOffset = GetBarCornerOffset(Info.InfluencingBarDiameter);
            double previousRowPosition = Info.ConcreteCoverSide + barCornerOffset + Info.Definition.Diameter;

            Func<double, Point3D> getPoint = yPos => Info.Side != ElementSide.Left ?
                new Point3D(yPos, 0, 0) :
                new Point3D(-yPos, 0, 0);

            // Starting at 2 gives one dimension per gap between pairs, so 6 bars make 3 pairs and
            // get dimensions at i = 2 and 4. With cover 30, corner offset 5, diameter 10 and
            // spacing 100, the first dimension runs from 45, the far face of the first pair, to
            // 145, the near face of the next pair centred at 150.
            for (int i = 2; i < Info.Definition.NumberOfBars; i += 2)
            {
                // A drawn depth of zero or less applies no depth limit here.
                if (Info.DrawnConcreteElementDepth > 0 && previousRowPosition > Info.DrawnConcreteElementDepth)
                    yield break;

                yield return factory.CreateDimension("s1",
                    getPoint(previousRowPosition),
                    getPoint(previousRowPosition + Info.Definition.Spacing_1),
                    GetTextOffset(axisOrientation), GetExtLineOffset(axisOrientation), axisOrientation, plane);

                previousRowPosition += Info.Definition.Spacing_1 + Info.Definition.Diameter;
            }
        }

        public override IEnumerable<Transformation> GetTransforms()
        {
            if (Info.Definition.NumberOfBars < 2)
                yield break;

            double translateXDist = (Info.AvailableHeight - Info.Definition.Diameter) / 2d;
            double barCornerOffset = GetBarCornerOffset(Info.InfluencingBarDiameter);
            // This is the centre of the first pair, half a diameter short of where the dimensions
            // start.
            double translateY = Info.ConcreteCoverSide + barCornerOffset + Info.Definition.Diameter / 2d;

            // This is raised after translateY is set, so it changes only the inset along Z, not
            // the position of the pair.
            if (Info.ReinforcementResultType == ReinforcementResultType.Intersection)
                barCornerOffset += barCornerOffset / 2;

            if (Info.Side == ElementSide.Left)
                translateY = -translateY;

            for (int i = 0; i < Info.Definition.NumberOfBars; i += 2)
            {
                if (i > 0)
                {
                    // From the second pair on, results that are not intersections use the
                    // influencing bar diameter as the inset instead of the corner offset.
                    if (Info.ReinforcementResultType != ReinforcementResultType.Intersection)
                        barCornerOffset = Info.InfluencingBarDiameter;

                    if (Info.Side == ElementSide.Left)
                        translateY -= Info.Definition.Spacing_1 + Info.Definition.Diameter;
                    else
                        translateY += Info.Definition.Spacing_1 + Info.Definition.Diameter;
                }

                if (IsOutsideDepthwiseBounds(translateY))
                    yield break;

                // Each pair puts one bar near each end of the available height, at plus and minus
                // (translateXDist - barCornerOffset) on Z, with the pair position on X.
                yield return new Translation(translateY, 0, translateXDist - barCornerOffset);
                yield return new Translation(translateY, 0, -translateXDist + barCornerOffset);
            }
        }
    }
}
