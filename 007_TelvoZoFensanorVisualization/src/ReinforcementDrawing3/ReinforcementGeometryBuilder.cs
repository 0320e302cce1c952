/*
 * Builds the drawing geometry for one side's bent bar reinforcement: a single bar curve, three
 * spacing dimensions along Y, and one translation per bar copy. GetTransforms places bars along
 * the full element around each non-dowel position when the drawing is at least as long as the
 * element. Otherwise it places them symmetrically about zero out to half the drawn length. Every
 * value comes from the Info package handed to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using BentBarElements;
using ReinforcementLayout;

namespace ReinforcementDrawing3
{
    class ReinforcementGeometryBuilder : BarLayoutBase
    {
        public ReinforcementGeometryBuilder(ReinforcementInfoPackage info)
            : base(info)
        {
        }

        public override IEnumerable<ICurve> GetCurves()
        {
            // The curve is built with the length reduced by half a diameter and the height by a
            // full diameter, and the result is cast to CompositeCurve.
            var curve = (CompositeCurve)new SideBentBarFactory().CreateCurveOnSide(Info.Definition.Diameter, Info.Definition.Length - Info.Definition.Diameter / 2, Info.Definition.Height - Info.Definition.Diameter, Info.Side);
            // byEntity makes the curve use its own colour instead of its layer's.
            curve.ColorMethod = colorMethodType.byEntity;
            yield return curve;
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double textHeight)
        {
            var axis = MeasuringAxis.Y;
            var factory = new LinearDimensionFactory();
            factory.TextHeight = TextHeight;

            // With Spacing_0 100 and Diameter 10, s0 spans -45 to 45, and each s1 runs from 55 to
            // 55 + Spacing_1.
            var y = Info.Definition.Spacing_0 / 2 - Info.Definition.Diameter / 2;
            var xStart = y + Info.Definition.Diameter;
            var xEnd = xStart + Info.Definition.Spacing_1;

            // Every dimension point lies on the Y axis, matching the measuring axis.
            var positiveOffset = (Func<double, Point3D>) (offset => new Point3D(0, offset, 0));

            yield return factory.CreateDimension("s0", positiveOffset(y), positiveOffset(-y), GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);
            yield return factory.CreateDimension("s1", positiveOffset(xStart), positiveOffset(xEnd), GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);
            yield return factory.CreateDimension("s1", positiveOffset(-xStart), positiveOffset(-xEnd), GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);
        }

        public override IEnumerable<Transformation> GetTransforms()
        {
            // Dowel positions are excluded from both the count and the sequence, so the index i
            // matches between them.
            double positionCount = Info.Positions.Where(position => !position.IsHorizontalLoadDowel).Count();
            var positionsInConcrete = Info.Positions.Where(position => !position.IsHorizontalLoadDowel);
            // Sorting by X makes each consecutive pair bound one gap that is filled with bars.
            positionsInConcrete = positionsInConcrete.OrderBy(position => position.X);

            // The bar centre sits a cover plus half a diameter from the face, mirrored for the
            // left side.
            var offsetX = Info.ConcreteCoverSide + Info.Definition.Diameter / 2;
            if (Info.Side == ElementSide.Left)
                offsetX = -offsetX;

            if (Info.DrawnConcreteElementLength >= Info.ActualConcreteElementLength)
            {
                // Fills from the side cover up to the first position; First throws if no non-dowel
                // position exists.
                var spacings = this.GetBarPositions(Info.ConcreteCoverSide, positionsInConcrete.First().X, Info.Definition, true, false);
                for (int i = 0; i < spacings.Count(); i++)
                    yield return new Translation(offsetX, spacings.ElementAt(i), 0);

                for (int i = 0; i < positionCount; i++)
                {
                    // With X 500, Spacing_0 100, Diameter 10 and Spacing_1 50, the inner pair
                    // lands at 550 and 450.
                    var above = positionsInConcrete.ElementAt(i).X + Info.Definition.Spacing_0 / 2;
                    var below = positionsInConcrete.ElementAt(i).X - Info.Definition.Spacing_0 / 2;
                    yield return new Translation(offsetX, above, 0);
                    yield return new Translation(offsetX, below, 0);

                    if (Info.Definition.NumberOfBars > 2)
                    {
                        // The outer pair lands a diameter plus Spacing_1 further out, at 610 and
                        // 390 in the same example.
                        above = positionsInConcrete.ElementAt(i).X + Info.Definition.Spacing_0 / 2 + Info.Definition.Diameter + Info.Definition.Spacing_1;
                        below = positionsInConcrete.ElementAt(i).X - Info.Definition.Spacing_0 / 2 - Info.Definition.Diameter - Info.Definition.Spacing_1;
                        yield return new Translation(offsetX, above, 0);
                        yield return new Translation(offsetX, below, 0);
                    }

                    // Each gap runs to the next position; the last one runs to the element length
                    // minus the cover.
                    spacings = i != positionCount - 1
                        ? this.GetBarPositions(positionsInConcrete.ElementAt(i).X, positionsInConcrete.ElementAt(i + 1).X, Info.Definition, false, false)
                        : this.GetBarPositions(positionsInConcrete.ElementAt(i).X, Info.ActualConcreteElementLength - Info.ConcreteCoverSide, Info.Definition, false, true);

                    for (int j = 0; j < spacings.Count(); j++)
                        yield return new Translation(offsetX, spacings.ElementAt(j), 0);
                }

                yield break;
            }

            // A drawing shorter than the element is centred on zero, with bars placed outward in
            // both directions.
            var upper = Info.Definition.Spacing_0 / 2;
            var lower = -Info.Definition.Spacing_0 / 2;
            yield return new Translation(offsetX, upper, 0);
            yield return new Translation(offsetX, lower, 0);

            if (Info.Definition.NumberOfBars > 2)
            {
                upper = Info.Definition.Spacing_0 / 2 + Info.Definition.Diameter + Info.Definition.Spacing_1;
                lower = -Info.Definition.Spacing_0 / 2 - Info.Definition.Diameter - Info.Definition.Spacing_1;
                yield return new Translation(offsetX, upper, 0);
                yield return new Translation(offsetX, lower, 0);
            }

            // Spacing_2 continues from the outermost pair already placed.
            upper += Info.Definition.Spacing_2;
            lower -= Info.Definition.Spacing_2;

            // The limit is inclusive, so a bar exactly at half the drawn length is still drawn.
            while (upper <= Info.DrawnConcreteElementLength / 2)
            {
                yield return new Translation(offsetX, upper, 0);
                upper += Info.Definition.Spacing_2;
            }

            while (Math.Abs(lower) <= Info.DrawnConcreteElementLength / 2)
            {
                yield return new Translation(offsetX, lower, 0);
                lower -= Info.Definition.Spacing_2;
            }
        }
    }
}
