/*
 * Lays out one reinforcement bar shape for a drawing and the translations that place copies of it.
 * Every copy is emitted twice, at a left and a right offset across the element depth. When the
 * full element length is drawn, copies are spread evenly through intervals lying between
 * influencing positions. Otherwise copies stack outward in both directions from a central gap
 * until the bar count or the drawn half-length runs out. No dimension lines are produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using App.Geometry;

namespace ReinforcementDrawing8
{
    internal class ReinforcementLayout2 : ReinforcementBase
    {
        public ReinforcementLayout2(ReinforcementInfoPackage info) : base(info)
        {
        }

        public override IEnumerable<ICurve> GetCurves()
        {
            if (Info.DrawnConcreteElementLength >= Info.ActualConcreteElementLength)
            {
                // With the whole element drawn, the bar spans the actual length less top and
                // bottom cover; otherwise it spans the full drawn length.
                CompositeCurve drawn = (CompositeCurve)new GeometryFactory().CreateBentBarCurve(Info.ActualConcreteElementLength - Info.ConcreteCoverTop - Info.ConcreteCoverBottom);
                drawn.ColorMethod = colorMethodType.byParent;
                yield return drawn;
            }
            else
            {
                CompositeCurve drawn = (CompositeCurve)new GeometryFactory().CreateBentBarCurve(Info.DrawnConcreteElementLength);
                drawn.ColorMethod = colorMethodType.byParent;
                yield return drawn;
            }
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double scale)
        {
            yield break;
        }

        public override IEnumerable<Transformation> GetTransforms()
        {
            // Cover is measured to the bar surface, so each bar centre sits a further half
            // diameter inside the cover.
            double left = Info.ConcreteCoverSide + Info.Definition.Diameter / 2.0;
            double right = Info.ActualConcreteElementDepth - Info.ConcreteCoverSide - Info.Definition.Diameter / 2.0;

            if (Info.DrawnConcreteElementLength >= Info.ActualConcreteElementLength)
            {
                // Centre-to-centre pitch is one clear spacing plus one bar diameter.
                double delta = Info.Definition.Spacing_1 + Info.Definition.Diameter;

                foreach (Tuple<double, double> interval in Intervals())
                {
                    foreach (double t in Layers(interval.Item1, interval.Item2, delta))
                    {
                        yield return new Translation(left, Info.ConcreteCoverBottom, t - Info.ConnectionHeight / 2.0);
                        yield return new Translation(right, Info.ConcreteCoverBottom, t - Info.ConnectionHeight / 2.0);
                    }
                }
            }
            else
            {
                double halfLength = Info.DrawnConcreteElementLength / 2.0;
                // The innermost pair sits clear of half the influencing spacing, one influencing
                // bar diameter and one clear spacing; upper and lower then start one pitch further
                // out on each side.
                double first = Info.InfluencingSpacing / 2.0 + Info.InfluencingBarDiameter + Info.Definition.Spacing_1;
                double upper = first + Info.Definition.Spacing_1 + Info.Definition.Diameter;
                double lower = first + Info.Definition.Spacing_1 + Info.Definition.Diameter;
                // The innermost pair counts as two bars, and each later placement subtracts one.
                // The loop ends once this reaches zero, even before i reaches NumberOfBars.
                int remaining = Convert.ToInt32(Info.Definition.NumberOfBars) - 2;

                for (int i = 0; i < Info.Definition.NumberOfBars; i++)
                {
                    if (i == 0 && first <= Info.DrawnConcreteElementLength)
                    {
                        yield return new Translation(left, -halfLength, first);
                        yield return new Translation(left, -halfLength, -first);
                        yield return new Translation(right, -halfLength, first);
                        yield return new Translation(right, -halfLength, -first);
                    }

                    // A position beyond half the drawn length less side cover is skipped and its
                    // counter stays put, so that direction emits nothing more.
                    if (lower <= halfLength - Info.ConcreteCoverSide)
                    {
                        yield return new Translation(left, -halfLength, -1.0 * lower);
                        yield return new Translation(right, -halfLength, -1.0 * lower);
                        remaining--;
                        lower += Info.Definition.Spacing_1 + Info.Definition.Diameter;
                    }

                    if (Math.Abs(upper) <= halfLength - Info.ConcreteCoverSide)
                    {
                        yield return new Translation(left, -halfLength, upper);
                        yield return new Translation(right, -halfLength, upper);
                        remaining--;
                        upper += Info.Definition.Spacing_1 + Info.Definition.Diameter;
                    }

                    if (remaining <= 0)
                    {
                        yield break;
                    }
                }
            }
        }

        private IEnumerable<double> Layers(double start, double end, double delta)
        {
            double length = end - start;
            double ntr = Math.Floor(length / delta);
            // Centres the run so both ends keep equal clearance: start 0, end 100, delta 30 gives
            // 3 layers, offset (100 - 60) / 2 = 20, so 20, 50, 80. A length shorter than delta
            // yields nothing.
            double offset = (length - (ntr - 1) * delta) / 2.0;
            for (int i = 0; i < ntr; i++)
            {
                yield return start + offset + i * delta;
            }
        }

        private IEnumerable<Tuple<double, double>> Intervals()
        {
            // Shifts all bounds so they are measured relative to the face-of-wall joint rather
            // than mid-height.
            double offset = Info.ActualConcreteElementHeight / 2.0 - Info.FaceOfWallJointPosition;
            List<double> bounds = new List<double>();
            List<double> positions = Info.Positions.Select(p => Info.ActualConcreteElementHeight - p.Y - Info.OffsetOrientation * offset).ToList();
            positions.Reverse();
            bounds.Add(-offset);
            bounds.AddRange(positions);
            bounds.Add(Info.ActualConcreteElementHeight - offset);
            // Distinct only drops repeated bounds, keeping first-seen order, so coincident
            // positions do not produce zero-width intervals; it does not sort.
            bounds = bounds.Distinct().ToList();

            for (int i = 0; i < bounds.Count - 1; i++)
            {
                double gap = Info.InfluencingSpacing / 2.0 + 2.0 * Info.InfluencingBarDiameter;
                // Only inner bounds are pulled back by the gap; the outermost ends stay put.
                // Bounds -10, 40, 90 with gap 5 give (-10, 35) and (45, 90).
                yield return new Tuple<double, double>(bounds[i] + (i == 0 ? 0.0 : gap), bounds[i + 1] - (i == bounds.Count - 2 ? 0.0 : gap));
            }
        }
    }
}
