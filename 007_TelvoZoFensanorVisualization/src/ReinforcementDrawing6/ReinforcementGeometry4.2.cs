/*
 * Builds the drawing geometry for one bent bar: a single curve, three spacing dimensions and four
 * placement transforms. The transforms set four copies of the curve at mirrored heights, so the
 * drawn bars line up with the dimensioned gaps. The element side sets the sign of the X offset and
 * of the dimension axis.
 */
using System;
using System.Collections.Generic;
using BentBarElements;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using geom = devDept.Geometry;

namespace ReinforcementDrawing6
{
    internal class ReinforcementGeometry4 : ReinforcementBase
    {
        public ReinforcementGeometry4(ReinforcementInfoPackage info): base(info)
        {

        }

        public override IEnumerable<devDept.Eyeshot.Entities.ICurve> GetCurves()
        {
            // Length and height are each reduced by half the diameter before the factory builds
            // the curve for the given side.
            devDept.Eyeshot.Entities.CompositeCurve curve = (devDept.Eyeshot.Entities.CompositeCurve)new SideBentBarFactory().CreateCurveOnSide((double)Info.Definition.Diameter, Info.Definition.Length - Info.Definition.Diameter / 2, Info.Definition.Height - Info.Definition.Diameter / 2, Info.Side);
            // The curve takes its colour from the entity it is drawn with.
            curve.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byParent;
            yield return curve;
        }

        public override IEnumerable<devDept.Eyeshot.Entities.LinearDim> GetDimensionLines(DrawingPlane plane, double lineLength)
        {
            LinearDimensionFactory factory = new LinearDimensionFactory();
            factory.TextHeight = TextHeight;

            Func<double, geom::Point3D> factor;
            // On the left side the Z values are negated, so every dimension is mirrored through
            // the origin.
            if (this.Info.Side != ElementSide.Left)
                factor = x => new geom::Point3D(0, 0, x);
            else
                factor = x => new geom::Point3D(0, 0, -x);

            MeasuringAxis axis = MeasuringAxis.Z;
            // Example: s0=100, d=10, s1=50 gives positionX=50 and positionY=110. So s0 spans
            // -50..50, and the two s1 dimensions span 60..110 and -60..-110.
            double positionX = this.Info.Definition.Spacing_0 / 2;
            double positionY = positionX + this.Info.Definition.Diameter + this.Info.Definition.Spacing_1;
            yield return factory.CreateDimension("s0", factor(positionX), factor(-positionX), GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);
            yield return factory.CreateDimension("s1", factor(positionX + this.Info.Definition.Diameter), factor(positionY), GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);
            yield return factory.CreateDimension("s1", factor(-positionX - this.Info.Definition.Diameter), factor(-positionY), GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);
        }

        public override IEnumerable<geom::Transformation> GetTransforms()
        {
            //Translation
            double xTransOffset = Info.Definition.Height / 2 - Info.Definition.Diameter / 2 + Info.ConcreteCoverSide + Info.Definition.Diameter / 2;
            // The X offset above reduces to Height/2 plus the side cover. The distance from centre
            // is the bar centre at the inner gap: with the numbers above it is 55, midway between
            // 50 and 60.
            double distanceFromCenter = (Info.Definition.Spacing_0 + Info.Definition.Diameter) / 2;
            if (this.Info.Side == ElementSide.Left)
                xTransOffset = -xTransOffset;

            // The Y offset clears half the influencing spacing, the influencing bar's radius and
            // its corner offset.
            double yTransOffset = Info.InfluencingSpacing / 2 + Info.InfluencingBarDiameter / 2 + GetBarCornerOffset(Info.InfluencingBarDiameter);
            // Example: 55+50+10=115, the centre of the outer bar between 110 and 120.
            double linkHeight = distanceFromCenter + Info.Definition.Spacing_1 + Info.Definition.Diameter;
            geom.Translation upperLinkTrans = new geom.Translation(xTransOffset, -yTransOffset, distanceFromCenter);
            geom.Translation lowerLinkTrans = new geom.Translation(xTransOffset, -yTransOffset, -distanceFromCenter);
            geom.Translation upperCornerTrans = new geom.Translation(xTransOffset, yTransOffset, linkHeight);
            // Equals -linkHeight, mirroring the upper corner copy.
            geom.Translation lowerCornerTrans = new geom.Translation(xTransOffset, yTransOffset, -distanceFromCenter - (Info.Definition.Spacing_1 + Info.Definition.Diameter));

            //Rotation
            geom.Rotation refoldRotation = new geom.Rotation(Math.PI / 2, geom.Vector3D.AxisX);
            // Link copies and corner copies use opposite Y turns, so their curves face opposite
            // ways.
            geom.Rotation unrollRotation = new geom.Rotation(Math.PI / 2, geom.Vector3D.AxisY);
            geom.Rotation reverseUnrollRotation = new geom.Rotation(-Math.PI / 2, geom.Vector3D.AxisY);

            // Each copy combines the 90° turn about X, one of the Y turns and its translation.
            yield return upperLinkTrans * refoldRotation * unrollRotation;
            yield return lowerLinkTrans * refoldRotation * unrollRotation;
            yield return upperCornerTrans * refoldRotation * reverseUnrollRotation;
            yield return lowerCornerTrans * refoldRotation * reverseUnrollRotation;
        }
    }
}
