/*
 * Builds the drawing geometry for a pair of bent bars. It returns one curve, two translations that
 * place copies of it on either side of zero along Y, and one "s0" dimension for their spacing. The
 * curve length and the vertical position depend on the same test: if the drawn element height
 * reaches the actual height, the definition length is used. Otherwise the drawn height is used.
 */
using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using TelvoZo.Fensanor.Entities;
using devDept.Geometry;
using App.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;

namespace ReinforcementDrawing
{
    class ReinforcementGeometry4 : ReinforcementBase
    {
        public ReinforcementGeometry4(ReinforcementInfoPackage info)
        : base(info) { }

        public override IEnumerable<ICurve> GetCurves()
        {
            GeometryFactory factory = new GeometryFactory();
            CompositeCurve curve;
            // An equal drawn and actual height counts as full height, so the bar keeps its defined
            // length.
            if (this.Info.DrawnConcreteElementHeight >= this.Info.ActualConcreteElementHeight)
                curve = (CompositeCurve)factory.CreateBentBarCurve(this.Info.Definition.Length);
            else
                curve = (CompositeCurve)factory.CreateBentBarCurve(this.Info.DrawnConcreteElementHeight);

            // The curve takes its colour from its parent entity.
            curve.ColorMethod = colorMethodType.byParent;
            curve.Rotate(Math.PI / 2d, Vector3D.AxisX);
            yield return curve;
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double textOffset)
        {
            MeasuringAxis axis = MeasuringAxis.Y;
            LinearDimensionFactory factory = new LinearDimensionFactory();
            factory.TextHeight = this.TextHeight;

            // The dimension runs from -s0/2 to +s0/2, so it is centred on zero like the bars. For
            // example, s0 = 200 gives -100 to 100.
            double start = -this.Info.Definition.Spacing_0 / 2d;

            LinearDim item = (LinearDim)factory.CreateDimension("s0", this.GetHeightOffset(start),
                this.GetHeightOffset(start + this.Info.Definition.Spacing_0), this.GetTextOffset(axis),
                this.GetExtLineOffset(axis), axis, plane);

            yield return item;
        }


        public override IEnumerable<Transformation> GetTransforms()
        {
            // The bar centres sit half a diameter beyond half the spacing. For example, s0 = 200
            // and diameter 20 give -110 and 110.
            double left = 0d - this.Info.Definition.Spacing_0 / 2d - this.Info.Definition.Diameter / 2d;
            double right = 0d + this.Info.Definition.Spacing_0 / 2d + this.Info.Definition.Diameter / 2d;
            // The sideways offset is the side cover plus the influencing bar diameter plus this
            // bar's radius. It is negated for every side except Right.
            double x = this.Info.ConcreteCoverSide + (double)this.Info.InfluencingBarDiameter + this.Info.Definition.Diameter / 2d;
            if (!(this.Info.Side is ElementSide.Right))
                x = -x;

            double z;
            if (this.Info.DrawnConcreteElementHeight >= this.Info.ActualConcreteElementHeight)
                z = this.Info.FaceOfWallJointPosition - this.Info.ConnectionHeight / 2d - this.Info.Definition.Length / 2d;
            else
                z = 0d - this.Info.DrawnConcreteElementHeight / 2d;

            yield return new Translation(x, left, z);
            yield return new Translation(x, right, z);
        }

        /// <summary>
        /// Wraps the given value as the Y coordinate of a point for the dimension factory.
        /// </summary>
        private Point3D GetHeightOffset(double negativePositiveHeight)
        {
            if (Info.Side is ElementSide.Right)
                return new Point3D(0, negativePositiveHeight, 0);
            return new Point3D(0, negativePositiveHeight, 0);
        }
    }
}
