/*
 * Models a reinforcement whose single bent shape is drawn four times beside an influencing bar.
 * GetCurves builds that shape once from the definition's diameter, length and height.
 * GetTransforms places four copies as an inner and an outer pair. GetDimensionLines labels the
 * gaps between the bars as s0 and s1. All three read the shared Info package, and the element side
 * flips the sign of positions.
 */
using torronia.Toolkit.Collections;
using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using mVY5nbcbMXxK4u3MJ3;
using Entity = devDept.Eyeshot.Entities.Entity;

// ReSharper disable once CheckNamespace
namespace IVqmd3yGYdpKAs3bsjF
{
    internal class CompositeCurveReinforcement : ReinforcementBase
    {
        public CompositeCurveReinforcement(ReinforcementInfoPackage info) : base(info)
        {
        }

        public override IEnumerable<ICurve> GetCurves()
        {
            // Length and height are each passed reduced by half the bar diameter; for example,
            // diameter 12 and length 300 pass 294.
            var curve = (CompositeCurve)new CompositeCurveFactory().i21PUaN4Zl(
                Info.Definition.Diameter,
                Info.Definition.Length - Info.Definition.Diameter / 2,
                Info.Definition.Height - Info.Definition.Diameter / 2,
                Info.Side);
            curve.ColorMethod = colorMethodType.byParent;

            yield return curve;
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double extLineDistance)
        {
            // Every dimension is measured along Z.
            var measuringAxisX = MeasuringAxis.Z;

            var factory = new LinearDimensionFactory();
            factory.TextHeight = TextHeight;

            // With Spacing_0 100, Diameter 12 and Spacing_1 50, y is 50 and z is 112, so s0 spans
            // -50..50 and each s1 spans 62..112.
            var y = Info.Definition.Spacing_0 / 2d;
            var z = y + Info.Definition.Diameter + Info.Definition.Spacing_1;

            Func<double, Point3D> point = GetSidePoint;

            yield return (LinearDim)factory.CreateDimension("s0", point(y), point(-y), GetTextOffset(measuringAxisX), GetExtLineOffset(measuringAxisX), measuringAxisX, plane);

            yield return (LinearDim)factory.CreateDimension("s1", point(y + Info.Definition.Diameter), point(z), GetTextOffset(measuringAxisX), GetExtLineOffset(measuringAxisX), measuringAxisX, plane);

            yield return (LinearDim)factory.CreateDimension("s1", point(-y - Info.Definition.Diameter), point(-z), GetTextOffset(measuringAxisX), GetExtLineOffset(measuringAxisX), measuringAxisX, plane);
        }

        public override IEnumerable<Transformation> GetTransforms()
        {
            // The two half-diameter terms cancel, leaving half the height plus side cover.
            var y = Info.Definition.Height / 2d - Info.Definition.Diameter / 2 + Info.ConcreteCoverSide + Info.Definition.Diameter / 2;
            // Inner bar centres come out at 56 in the example above; outer centres add Spacing_1
            // plus one diameter, giving 118.
            var z = (Info.Definition.Spacing_0 + Info.Definition.Diameter) / 2d;

            if (Info.Side == ElementSide.Near)
                y = -y;

            // Shifts the pairs sideways past the influencing bar by half its spacing, half its
            // diameter and the corner offset.
            var x = Info.InfluencingSpacing / 2d + Info.InfluencingBarDiameter / 2d + GetBarCornerOffset(Info.InfluencingBarDiameter);

            var tInnerUpper = new Translation(y, -x, z);
            var tInnerLower = new Translation(y, -x, -z);
            var tOuterUpper = new Translation(y, x, z + Info.Definition.Spacing_1 + Info.Definition.Diameter);
            var tOuterLower = new Translation(y, x, -z - (Info.Definition.Spacing_1 + Info.Definition.Diameter));

            var r = new Rotation(Math.PI / 2.0, Vector3D.AxisX);
            var rSide = new Rotation(Math.PI / 2.0, Vector3D.AxisY);
            var rRev = new Rotation(-Math.PI / 2.0, Vector3D.AxisY);

            // Inner copies pair the X quarter turn with +90° about Y, outer copies with -90°.
            yield return tInnerUpper * r * rSide;
            yield return tInnerLower * r * rSide;
            yield return tOuterUpper * r * rRev;
            yield return tOuterLower * r * rRev;
        }

        /// <summary>
        /// Negated on the Near side; other sides keep the sign.
        /// </summary>
        private Point3D GetSidePoint(double x)
        {
            if (Info.Side != ElementSide.Near)
                return new Point3D(0, 0, x);
            return new Point3D(0, 0, -x);
        }
    }
}
