/*
 * Builds the display geometry for a reinforcement bar: one composite curve stood upright, one
 * Z-axis dimension labelled "s0", and the translations that place its copies. All three methods
 * read the definition, side and cover from the base class's Info package. GetTransforms yields no
 * copies when there are fewer than two bars or when the offset fails the base class's depthwise
 * bounds check.
 */
using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;

namespace ReinforcementGeometry
{
    internal class ReinforcementGeometryProvider : ReinforcementBase
    {
        public ReinforcementGeometryProvider(ReinforcementInfoPackage info) : base(info)
        {
        }

        public override IEnumerable<ICurve> GetCurves()
        {
            var cc = new CompositeCurveFactory().CreateCompositeCurve(
                Info.Definition.Diameter,
                Info.Definition.Length,
                Info.Definition.Height - Info.Definition.Diameter, Info.Side
            );
            // A quarter turn about X maps the curve's Y direction onto Z, the axis used by the
            // dimension and translations.
            cc.Rotate(Math.PI/2.0, Vector3D.AxisX);
            cc.ColorMethod = colorMethodType.byParent;
            yield return cc;

        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double offset)
        {
            var dimfactory = new LinearDimensionFactory()
            {
                TextHeight = this.TextHeight
            };
            // Half the spacing on each side of the origin, so Spacing_0 200 gives dimension points
            // at z 100 and -100.
            var length = Info.Definition.Spacing_0/2.0;


            Func<double, Point3D> dimPoint = (double pos) =>
                this.Info.Side == ElementSide.Bottom
                    ? new Point3D(0, 0, pos)
                    : new Point3D(0, 0, pos);

            var axis = MeasuringAxis.Z;
            yield return dimfactory.CreateDimension(
                "s0",
                dimPoint(length),
                dimPoint(-length),
                GetTextOffset(axis),
                GetExtLineOffset(axis), axis, plane
            );
        }

        public override IEnumerable<Transformation> GetTransforms()
        {
            if (Info.Definition.NumberOfBars < 2)
                yield break;

            // With cover 30 and diameter 12 this is 36, or -36 on the bottom side.
            double translateY = Info.ConcreteCoverSide + (Info.Definition.Diameter / 2.0);
            if (Info.Side == ElementSide.Bottom)
                translateY = -translateY;

            if (this.IsOutsideDepthwiseBounds(translateY))
                yield break;

            // With spacing 200 and diameter 12 this is 106, so the two copies sit at z 106 and
            // -106.
            double translateZ = (Info.Definition.Spacing_0 + Info.Definition.Diameter) / 2.0;
            yield return new Translation(translateY, 0, translateZ);
            yield return new Translation(translateY, 0, -translateZ);
        }
    }
}
