/*
 * Builds the display geometry for a pair of shear bars: one curve from CreateBentBarCurve, two
 * translations that place copies of it on either side of a centre line, and one "s0" dimension for
 * their spacing. GetCurves and GetTransforms make the same height test, so the curve length and
 * its vertical centre always come from the same case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;

namespace ReinforcementGeometry
{
    class ReinforcementLayout2 : ReinforcementBase
    {
        public ReinforcementLayout2(ReinforcementInfoPackage info) : base(info)
        { }

        public override IEnumerable<ICurve> GetCurves()
        {
            GeometryFactory fac = new GeometryFactory();

            // If the drawn height reaches the actual height, the full definition length is used;
            // otherwise the bar is cut to the drawn element length.
            if (Info.DrawnConcreteElementHeight >= Info.ActualConcreteElementHeight)
            {
                CompositeCurve curve = (CompositeCurve)fac.CreateBentBarCurve(Info.Definition.Length);
                curve.ColorMethod = colorMethodType.byParent;
                curve.Rotate(Math.PI / 2.0, Vector3D.AxisX);
                yield return curve;
            }
            else
            {
                CompositeCurve curve = (CompositeCurve)fac.CreateBentBarCurve(Info.DrawnConcreteElementLength);
                curve.ColorMethod = colorMethodType.byParent;
                curve.Rotate(Math.PI / 2.0, Vector3D.AxisX);
                yield return curve;
            }
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double textHeight)
        {
            MeasuringAxis axis = MeasuringAxis.Y;

            LinearDimensionFactory factory = new LinearDimensionFactory();
            factory.TextHeight = TextHeight;

            GetBarCornerOffset(Info.InfluencingBarDiameter);

            // Starting at minus half the spacing centres the dimension on zero; with Spacing_0 =
            // 100 it runs from y = -50 to y = 50.
            double x = 0.0 - Info.Definition.Spacing_0 / 2.0;
            Func<double, Point3D> converter = new Func<double, Point3D>(GetStartPointShearBar);

            yield return factory.CreateDimension("s0",
                                                 converter(x),
                                                 converter(x + Info.Definition.Spacing_0),
                                                 GetTextOffset(axis),
                                                 GetExtLineOffset(axis),
                                                 axis,
                                                 plane);
        }

        public override IEnumerable<Transformation> GetTransforms()
        {
            IEnumerable<ElementPosition> positions = Info.Positions;

            double tDistance;
            double firstY;
            double secondY;
            double hMid;

            // Puts the bar centreline inside the cover and the influencing bar; with cover 30,
            // influencing diameter 12 and diameter 10 the offset is 47.
            tDistance = Info.ConcreteCoverSide + Info.InfluencingBarDiameter + Info.Definition.Diameter / 2.0;

            if (Info.DrawnConcreteElementHeight >= Info.ActualConcreteElementHeight)
            {
                // The midpoint sits half the connection height below the joint position, then half
                // the bar length lower, so the bar hangs centred on that point.
                hMid = Info.FaceOfWallJointPosition - Info.ConnectionHeight / 2.0 - Info.Definition.Length / 2.0;
                // Centres are shifted by half a diameter beyond ±Spacing_0/2, so s0 is the clear
                // gap: X = 0, spacing 100, diameter 10 gives -55 and 55.
                firstY = positions.FirstOrDefault().X - Info.Definition.Spacing_0 / 2.0 - Info.Definition.Diameter / 2.0;
                secondY = positions.FirstOrDefault().X + Info.Definition.Spacing_0 / 2.0 + Info.Definition.Diameter / 2.0;
            }
            else
            {
                hMid = 0.0 - Info.DrawnConcreteElementLength / 2.0;
                firstY = 0.0 - Info.Definition.Spacing_0 / 2.0 - Info.Definition.Diameter / 2.0;
                secondY = 0.0 + Info.Definition.Spacing_0 / 2.0 + Info.Definition.Diameter / 2.0;
            }

            yield return new Translation(tDistance, firstY, hMid);
            yield return new Translation(tDistance, secondY, hMid);
        }

        private Point3D GetStartPointShearBar(double x)
        {
            // Maps a scalar onto the Y axis at x = 0, z = 0 for the dimension end points.
            return new Point3D(0.0, x) + new Vector3D(0.0, 0.0, 0.0);
        }
    }
}
