/*
 * Builds one bent reinforcement bar, the translations that copy it through a concrete element, and
 * a single spacing dimension. The mode depends on whether the drawn element length reaches the
 * actual length. If it does, a bar sized to the inner depth and height is turned about Z and
 * copied in one row stepping along Y. If not, a bar sized to the drawn height is turned about X
 * and copied in pairs at the near and far faces, spreading outward from the centre. GetCurves and
 * GetTransforms share the same length test, so each set of translations matches the bar shape
 * drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Geometry;
using BentBarGeometry;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;

namespace ReinforcementDrawing5
{
    internal class ReinforcementGeometry4 : ReinforcementBase
    {
        private ElementSide _AnsatzBewehrungSeite;

        public ReinforcementGeometry4(ReinforcementInfoPackage info) : base(info)
        {
        }

        public ElementSide GetSide()
        {
            return _AnsatzBewehrungSeite;
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets the curves.
        /// </summary>
        /// <returns></returns> 
        public override IEnumerable<ICurve> GetCurves()
        {
            if (Info.DrawnConcreteElementLength >= Info.ActualConcreteElementLength)
            {
                var bentBarFactory = new BentBarFactory();
                // Cover and influencing bar diameter come off both faces, plus one bar diameter;
                // e.g. depth 300, cover 30, influencing 10, diameter 12 gives 300 - 60 - 20 - 12 =
                // 208.
                double innerDepth = Info.ActualConcreteElementDepth - Info.ConcreteCoverSide * 2 - Info.InfluencingBarDiameter * 2 - Info.Definition.Diameter;
                var bentBar = (CompositeCurve)bentBarFactory.CreateBarCurve(Info.Definition.Diameter, innerDepth, Info.ActualConcreteElementHeight - Info.ConcreteCoverSide * 2);

                bentBar.Rotate(System.Math.PI / 2, Vector3D.AxisZ);
                bentBar.ColorMethod = colorMethodType.byParent;
                yield return bentBar;
            }
            else
            {
                var bentBar = (CompositeCurve)new GeometryFactory().CreateBentBarCurve(Info.DrawnConcreteElementHeight);

                bentBar.Rotate(System.Math.PI / 2, Vector3D.AxisX);
                bentBar.ColorMethod = colorMethodType.byParent;
                yield return bentBar;
            }
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double scale)
        {
            LinearDimensionFactory dimFactory = new LinearDimensionFactory
            {
                TextHeight = this.TextHeight
            };
            var axisOrientation = MeasuringAxis.Y;
            Func<double, Point3D> axis = GetDimensionPoint;
            // Starting half a spacing below zero centres the s1 dimension on the origin; spacing
            // 150 measures from -75 to 75.
            double startpoint = -Info.Definition.Spacing_1 / 2;

            yield return (LinearDim)dimFactory.CreateDimension("s1", axis(startpoint), axis(startpoint + Info.Definition.Spacing_1), GetTextOffset(axisOrientation), GetExtLineOffset(axisOrientation), axisOrientation, plane);
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets the transformations that place the copies of the rebar.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Transformation> GetTransforms()
        {
            // Only the paired-row branch counts this down.
            int remainingBars = Convert.ToInt32(Info.Definition.NumberOfBars);

            if (Info.DrawnConcreteElementLength >= Info.ActualConcreteElementLength)
            {
                double zPosition = Info.FaceOfWallJointPosition - Info.ConnectionHeight / 2;
                double innerDepth = Info.ActualConcreteElementDepth - Info.ConcreteCoverSide * 2 - Info.InfluencingBarDiameter * 2 - Info.Definition.Diameter * 2;
                double xPosition = innerDepth / 2 + Info.InfluencingBarDiameter + Info.ConcreteCoverSide + Info.Definition.Diameter;
                double pitch = Info.Definition.Spacing_1 + Info.Definition.Diameter;
                // Distance from the first position to the first possible bar centre, less one
                // pitch, used to align the row with that position.
                double offset = Info.Positions.FirstOrDefault().X - (Info.ConcreteCoverBottom + Info.Definition.Diameter / 2) - pitch;
                // Worked example: spacing 150, diameter 12, bottom cover 40, first X 500 gives
                // pitch 162, offset 500 - 46 - 162 = 292, 292 % 162 = 130, so firstY = 46 + (130 -
                // 81) = 95. The C# remainder keeps the dividend's sign, so a negative offset gives
                // a negative shift.
                double firstY = Info.ConcreteCoverBottom + Info.Definition.Diameter / 2 + (offset % pitch - pitch / 2);
                double step = Info.Definition.Spacing_1 + Info.Definition.Diameter;

                // A first bar inside the top cover zone is pushed one step further along.
                if (firstY < Info.ConcreteCoverTop + Info.Definition.Diameter / 2)
                    firstY += step;

                for (int i = 0; i < Info.Definition.NumberOfBars; i++)
                {
                    double y = firstY + step * i;

                    // Y only grows, so the first bar whose far edge plus bottom cover leaves the
                    // bounds ends the sequence.
                    if (IsOutsideLengthwiseBounds(y + Info.Definition.Diameter + Info.ConcreteCoverBottom, false))
                        yield break;

                    yield return new Translation(xPosition, y, zPosition);
                }
            }
            else
            {
                // All paired copies sit half the drawn height below the origin.
                double zOffset = Info.DrawnConcreteElementHeight / 2;
                double nearX = Info.ConcreteCoverSide + Info.InfluencingBarDiameter + Info.Definition.Diameter;
                double farX = Info.DrawnConcreteElementDepth - Info.ConcreteCoverSide - Info.InfluencingBarDiameter - Info.Definition.Diameter;
                double negativeY = -Info.Definition.Spacing_1 / 2;
                double positiveY = Info.Definition.Spacing_1 / 2;

                // Each pass may add one row on the negative side and one on the positive side,
                // each row giving a near and a far translation and using up one bar. With 3 bars,
                // spacing 150 and diameter 12, rows go to -75, +75 and -237, then the count
                // reaches zero.
                for (int i = 0; i <= Info.Definition.NumberOfBars; i++)
                {
                    // A row past half the drawn length is skipped without using up a bar.
                    if (Math.Abs(negativeY) <= Info.DrawnConcreteElementLength / 2)
                    {
                        yield return new Translation(nearX, negativeY, -zOffset);
                        yield return new Translation(farX, negativeY, -zOffset);

                        negativeY -= Info.Definition.Spacing_1 + Info.Definition.Diameter;
                        remainingBars--;
                    }

                    if (remainingBars > 0 && Math.Abs(positiveY) <= Info.DrawnConcreteElementLength / 2)
                    {
                        yield return new Translation(nearX, positiveY, -zOffset);
                        yield return new Translation(farX, positiveY, -zOffset);

                        positiveY += Info.Definition.Spacing_1 + Info.Definition.Diameter;
                        remainingBars--;
                    }

                    if (remainingBars == 0)
                        yield break;
                }
            }
        }

        private Point3D GetDimensionPoint(double x)
        {
            // The value is placed on the Y axis for either side.
            return GetSide() == ElementSide.Right ? new Point3D(0, x, 0) : new Point3D(0, x, 0);
        }
    }
}
