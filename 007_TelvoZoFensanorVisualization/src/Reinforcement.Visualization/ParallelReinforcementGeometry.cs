/*
 * Builds display geometry for a row of parallel bent bars: the bar curves, the translations that
 * place one copy per bar across the element, and one dimension for the first spacing. At full
 * drawn length a single bar curve is yielded; when the element is drawn shorter than its actual
 * length, two shortened pieces are yielded instead. Bar positions step outward from the side
 * cover, with X negated on the right side.
 */
using System;
using System.Collections.Generic;
using devDept.Geometry;
using devDept.Eyeshot.Entities;

using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Entities;
using BentBarGeometry;
using App.Geometry;
using GeometryMath;

namespace Reinforcement.Visualization
{
    internal class ReinforcementVisual : ReinforcementBase
    {
        public ReinforcementVisual(ReinforcementInfoPackage info) : base(info) { }

        public override IEnumerable<ICurve> GetCurves()
        {
            ReinforcementDefinition def = Info.Definition;

            // A drawn length at least the actual length gets one complete bar curve, with its
            // length reduced by one diameter.
            if (Info.DrawnConcreteElementLength >= Info.ActualConcreteElementLength)
            {
                CompositeCurve curve = (CompositeCurve)new BentBarFactory().CreateBarCurve(
                    def.Diameter, def.Height, def.Length - def.Diameter);
                curve.ColorMethod = colorMethodType.byParent;

                yield return curve;
                yield break;
            }

            GeometryFactory factory = new GeometryFactory();
            CompositeCurve body = (CompositeCurve)factory.CreateBentBarCurve(Info.DrawnConcreteElementLength);

            // These moves place the piece at the upper end. For a length of 1000 and a diameter of
            // 20, it lifts by 490 along Z.
            body.Translate(0, -Info.DrawnConcreteElementLength, 0);
            body.Translate(0, 0, (def.Length - def.Diameter) / 2);

            yield return body;

            CompositeCurve mirrored = body.Clone() as CompositeCurve;
            // The copy drops by the full length minus one diameter, so in that example it lands at
            // −490.
            mirrored.Translate(0, 0, -(def.Length - def.Diameter));

            yield return mirrored;
        }

        // Die Dimensionslinien werden zwischen den Stäben platziert.
        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double legendSpacing)
        {
            LinearDim dim;

            ReinforcementDefinition def = Info.Definition;

            // With fewer than two bars there is no spacing to dimension.
            if (def.NumberOfBars < 2) yield break;

            MeasuringAxis axis = MeasuringAxis.X;

            if (LinearDimensionFactory.IsValidPlaneConfiguration(axis, plane))
            {
                LinearDimensionFactory df = new LinearDimensionFactory();
                df.TextHeight = TextHeight;

                GeometryMathBase.ComputeBlendedRadius(def.Diameter);

                // With a cover of 30, a diameter of 20 and a spacing of 100, the dimension runs
                // from 50 to 150 along X.
                double z = Info.ConcreteCoverSide + def.Diameter;

                System.Func<double, Point3D> getPoint = (offsetZ) =>
                {
                    if (Info.Side != ElementSide.Right)
                        return new Point3D(offsetZ, 0, 0);

                    else
                        return new Point3D(-offsetZ, 0, 0);
                };

                double coordEnd = z + def.Spacing_1;

                Point3D p1 = getPoint(z);
                Point3D p2 = getPoint(coordEnd);

                dim = df.CreateDimension(
                    "s1", p1, p2,
                    GetTextOffset(axis), GetExtLineOffset(axis),
                    axis, plane);

                if (plane == DrawingPlane.ZX)
                    dim.Billboard = true;

                yield return dim;
            }
        }

        public override IEnumerable<Transformation> GetTransforms()
        {
            ReinforcementDefinition def = Info.Definition;

            // The first bar centre sits at the cover plus half a diameter, for example 40. The
            // following bars are at 160, 280, and so on.
            double offset = Info.ConcreteCoverSide + def.Diameter / 2.0;

            if (Info.Side == ElementSide.Right)
                offset = -offset;

            if (IsOutsideDepthwiseBounds(offset)) yield break;

            yield return new Translation(offset, Info.DrawnConcreteElementLength / 2, 0);

            for (int i = 1; i < def.NumberOfBars; i++)
            {
                if (Info.Side != ElementSide.Right)
                    offset += def.Spacing_1 + def.Diameter;

                else
                    offset -= def.Spacing_1 + def.Diameter;

                // Bars past the depth bounds stop the sequence only on shortened drawings. If the
                // first bar is out of bounds, nothing is yielded at all.
                if (IsOutsideDepthwiseBounds(offset) &&
                    Info.DrawnConcreteElementLength < Info.ActualConcreteElementLength)
                    yield break;

                yield return new Translation(offset, Info.DrawnConcreteElementLength / 2, 0);
            }
        }
    }
}
