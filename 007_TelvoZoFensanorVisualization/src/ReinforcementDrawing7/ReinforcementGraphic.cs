/*
 * Builds the plan-view bar curves, dimension lines and placement transform for a row-based
 * reinforcement layout, reading everything from the shared Info package. GetCurves places rows of
 * bent bars and, when the full element length is drawn, fills the gaps between rows with shorter
 * array bars; otherwise it repeats rows symmetrically about the centre. GetDimensionLines labels
 * the sL and sT spacings from the same offsets, and the private helpers create and translate each
 * bar curve. All members are iterators, so curves are created only when a caller enumerates them,
 * and again on each enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BentBarGeometry;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using ReinforcementLayout;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace ReinforcementDrawing7 {
    class ReinforcementGraphic : BarLayoutBase {

        public ReinforcementGraphic(ReinforcementInfoPackage inp) :base(inp) {
        }

        public override IEnumerable<ICurve> GetCurves() {
            var info = Info;

            var dim = (ReinforcementDefinition)info.Definition;
            var influencing = (ReinforcementDefinition)info.InfluencingReinforcement;

            var factory = new BentBarFactory();

            // Count and list use the same filter, so positions[i] is valid for every i below
            // positionCount.
            int positionCount = info.Positions.Count(pos => !pos.IsHorizontalLoadDowel);
            var positions = info.Positions.Where(pos => !pos.IsHorizontalLoadDowel).ToList();

            double barWithCornerRadiusOffset = GetBarCornerOffset(dim.Diameter) + GetBarCornerOffset(influencing.Diameter);

            var arrayPoints = new List<Tuple<double, Point3D>>();

            // The first bar clears the cover, the clearance Spacing_1, its own half diameter and
            // the influencing bar's diameter. The side position uses Spacing_L instead and ignores
            // the influencing bar.
            double firstBarPosition = info.ConcreteCoverSide + dim.Spacing_1 + dim.Diameter / 2d + info.InfluencingBarDiameter;
            double sidePosition = info.ConcreteCoverSide + dim.Spacing_L + dim.Diameter / 2d;
            double barSpacing = dim.Spacing_1 + dim.Diameter;

            // Right-side elements mirror every X value, so the row grows toward negative X.
            if (info.Side == ElementSide.Right) {
                firstBarPosition = -firstBarPosition;
                barSpacing = -barSpacing;
                sidePosition = -sidePosition;
            }

            // The full element is drawn, so rows sit at the real positions. In the other branch
            // the drawing is shortened and rows are laid out from the centre instead.
            if (info.DrawnConcreteElementLength >= info.ActualConcreteElementLength) {
                // This branch deducts half a diameter from the height, while the shortened branch
                // deducts a full diameter.
                double barHeight = dim.Height - dim.Diameter / 2d;

                // This first array fills the span from the cover up to the first position.
                IEnumerable<double> arrayParams = GetBarPositions(info.ConcreteCoverSide, positions.FirstOrDefault().X, influencing, true, false);
                if (arrayParams.Any()) {
                    arrayPoints = CalculateBarPositions(arrayParams, info, positions.FirstOrDefault().X, true, false);
                }

                foreach (var arrayCurve in CreateArrayBars(factory, dim, arrayPoints, barWithCornerRadiusOffset, barHeight)) {
                    yield return arrayCurve;
                }

                for (int i = 0; i < positionCount; i++) {
                    if (i == positionCount - 1) {
                        // The last gap runs to the far end of the actual element minus the cover,
                        // not to another position.
                        arrayParams = GetBarPositions(positions[i].X, info.ActualConcreteElementLength - info.ConcreteCoverSide, influencing, false, true);
                        if (arrayParams.Any()) {
                            arrayPoints = CalculateBarPositions(arrayParams, info, positions[i].X, false, true);
                        }
                    }
                    else {
                        arrayParams = GetBarPositions(positions[i].X, positions[i + 1].X, influencing, false, false);
                        if (arrayParams.Any()) {
                            arrayPoints = CalculateBarPositions(arrayParams, info, positions[i].X, false, false);
                        }
                        else {
                            // Clearing stops the previous gap's array bars from being drawn a
                            // second time at this position.
                            arrayPoints.Clear();
                        }
                    }

                    // positions[i].X becomes the Y offset. Each row runs along X, and rows are
                    // stacked along Y at their positions.
                    foreach (var rowCurve in CreateBarRow(factory, dim, firstBarPosition, barSpacing, positions[i].X, barHeight)) {
                        yield return rowCurve;
                    }

                    foreach (var arrayCurve in CreateArrayBars(factory, dim, arrayPoints, barWithCornerRadiusOffset, barHeight)) {
                        yield return arrayCurve;
                    }
                }
            } else {
                double upperOffset = 0d;
                double lowerOffset = 0d;
                // The loop below tests this half length plus the offset against half the drawn
                // length, so that each placed row fits inside the drawing.
                double halfBarLength = (dim.Length - dim.Diameter) / 2d;
                double barHeight = dim.Height - dim.Diameter;

                // The centre row sits at offset 0 and is drawn once. Only the rows added later
                // come in mirrored pairs.
                foreach (var rowCurve in CreateBarRow(factory, dim, sidePosition, barSpacing, upperOffset, barHeight)) {
                    yield return rowCurve;
                }

                // For example, Spacing_0 = 100, Diameter = 10, Spacing_1 = 50 and Spacing_2 = 200
                // give 50 + 10 + 50 + 200 + 100 = 410.
                double influencingWidth = influencing.Spacing_0 / 2d + influencing.Diameter + influencing.Spacing_1 + influencing.Spacing_2 + influencing.Spacing_2 / 2d;
                upperOffset += influencingWidth;
                lowerOffset -= influencingWidth;

                // With the 410 width, halfBarLength 250 and a drawn length of 2000: 250 + 410 ≤
                // 1000 draws rows at ±410, then 250 + 810 > 1000 stops. That leaves three rows in
                // all.
                while (halfBarLength + upperOffset <= info.DrawnConcreteElementLength / 2d) {
                    foreach (var rowCurve in CreateBarRow(factory, dim, sidePosition, barSpacing, upperOffset, barHeight)) {
                        yield return rowCurve;
                    }

                    foreach (var rowCurve in CreateBarRow(factory, dim, sidePosition, barSpacing, lowerOffset, barHeight)) {
                        yield return rowCurve;
                    }

                    // Both offsets move outward by twice Spacing_2 per pair, keeping the rows
                    // symmetric about zero.
                    upperOffset += 2d * influencing.Spacing_2;
                    lowerOffset -= 2d * influencing.Spacing_2;
                }
            }
        }


        #region DRAWING PLANE GRAPHIC
        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double length) {
            var info = Info;

            var dim = (ReinforcementDefinition)info.Definition;

            #region Abstandsbemaßung
            var axis = MeasuringAxis.X;
            var factory = new LinearDimensionFactory {
                TextHeight = TextHeight
            };

            // The outer sL span starts where GetCurves places its side position. The inner span
            // starts at the cover plus half a diameter, and both are Spacing_L long.
            double outerStart = info.ConcreteCoverSide + dim.Spacing_L + dim.Diameter / 2d;
            double outerEnd = outerStart + dim.Spacing_L;
            double innerStart = info.ConcreteCoverSide + dim.Diameter / 2d;
            double innerEnd = innerStart + dim.Spacing_L;

            // On the right side both spans are mirrored to negative X, matching the mirrored bars.
            if (info.Side == ElementSide.Right) {
                yield return factory.CreateDimension("sL", CreateXPoint(-outerEnd), CreateXPoint(-outerStart),
                                                                    GetTextOffset(axis),
                                                                    GetExtLineOffset(axis),
                                                                    axis, plane);
                yield return factory.CreateDimension("sL", CreateXPoint(-innerEnd), CreateXPoint(-innerStart),
                                                                    GetTextOffset(axis),
                                                                    GetExtLineOffset(axis),
                                                                    axis, plane);
            } else {
                yield return factory.CreateDimension("sL", CreateXPoint(outerEnd), CreateXPoint(outerStart),
                                                                    GetTextOffset(axis),
                                                                    GetExtLineOffset(axis),
                                                                    axis, plane);
                yield return factory.CreateDimension("sL", CreateXPoint(innerEnd), CreateXPoint(innerStart),
                                                                    GetTextOffset(axis),
                                                                    GetExtLineOffset(axis),
                                                                    axis, plane);
            }

            var axisY = MeasuringAxis.Y;
            double position;
            // Shortened drawing: the sT span runs from +Spacing_T/2 to -Spacing_T/2, centred on
            // the middle row. Full drawing: it is shifted by the same influencing width used in
            // GetCurves.
            if (info.DrawnConcreteElementLength < info.ActualConcreteElementLength) {
                position = -dim.Spacing_T / 2d;
            } else {
                var influencing = (ReinforcementDefinition)info.InfluencingReinforcement;
                position = 0d + influencing.Spacing_0 / 2d + influencing.Diameter + influencing.Spacing_1 + influencing.Spacing_2 + influencing.Spacing_2 / 2d - dim.Spacing_T / 2d;
            }

            yield return factory.CreateDimension("sT", CreateYPoint(-position), CreateYPoint(-position - dim.Spacing_T),
                                                                GetTextOffset(axisY),
                                                                GetExtLineOffset(axisY),
                                                                axisY, plane);
            #endregion
        }
        #endregion

        #region Transform Graphic
        public override IEnumerable<Transformation> GetTransforms() {
            // A single zero translation leaves the curves where GetCurves placed them.
            yield return new Translation(0d, 0d, 0d);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Yields the first bar at start, then NumberOfBars - 1 more spaced by spacing. At least
        /// one bar is yielded even when NumberOfBars is zero or negative.
        /// </summary>
        private IEnumerable<ICurve> CreateBarRow(BentBarFactory factory, ReinforcementDefinition dim, double start, double spacing, double offset, double barHeight) {
            // A fresh curve is created for each bar because Translate moves the curve in place.
            var rowCurve = (CompositeCurve)factory.CreateBarCurve(dim.Diameter, dim.Length, barHeight);
            // byParent lets the bar take its colour from the entity that contains it.
            rowCurve.ColorMethod = colorMethodType.byParent;
            rowCurve.Translate(start, offset, 0d);
            yield return rowCurve;

            double position = start + spacing;
            for (int j = 1; j < dim.NumberOfBars; j++) {
                rowCurve = (CompositeCurve)factory.CreateBarCurve(dim.Diameter, dim.Length, barHeight);
                rowCurve.ColorMethod = colorMethodType.byParent;
                rowCurve.Translate(position, offset, 0d);
                yield return rowCurve;
                position += spacing;
            }
        }

        /// <summary>
        /// Each tuple gives a bar length in Item1 and an insertion point in Item2. The length is
        /// extended by lengthOffset, which GetCurves builds from the corner offsets of both bar
        /// diameters.
        /// </summary>
        private IEnumerable<ICurve> CreateArrayBars(BentBarFactory factory, ReinforcementDefinition dim, List<Tuple<double, Point3D>> arrayPoints, double lengthOffset, double barHeight) {
            foreach (var rebarPoint in arrayPoints) {
                var arrayCurve = (CompositeCurve)factory.CreateBarCurve(dim.Diameter, rebarPoint.Item1 + lengthOffset, barHeight);
                arrayCurve.ColorMethod = colorMethodType.byParent;
                arrayCurve.Translate(rebarPoint.Item2.X, rebarPoint.Item2.Y, rebarPoint.Item2.Z);
                yield return arrayCurve;
            }
        }

        /// <summary>
        /// Builds a point on the X axis, used as a dimension end point.
        /// </summary>
        internal static Point3D CreateXPoint(double x) {
            return new Point3D(x, 0d, 0d);
        }

        /// <summary>
        /// Builds a point on the Y axis, used by the sT dimension.
        /// </summary>
        internal static Point3D CreateYPoint(double y) {
            return new Point3D(0d, y, 0d);
        }
        #endregion

    }
}
