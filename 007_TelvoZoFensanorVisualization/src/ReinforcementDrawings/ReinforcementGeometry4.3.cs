using System;
using System.Collections.Generic;
using BentBarElements;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;

namespace ReinforcementDrawings
{
    /// <summary>
    /// A bent reinforcement bar on one side of a concrete element, placed twice at half the spacing around the center.
    /// </summary>
    class ReinforcementGeometry4 : ReinforcementBase
    {
        /// <summary>
        /// Create a new instance of a <see cref="ReinforcementGeometry4"/> with the given <see cref="ReinforcementInfoPackage"/>.
        /// </summary>
        /// <param name="info">The reinforcement information package.</param>
        public ReinforcementGeometry4(ReinforcementInfoPackage info)
            : base(info)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<ICurve> GetCurves()
        {
            // Prepare rebar curve
            CompositeCurve rebar = (CompositeCurve)new SideBentBarFactory().CreateCurveOnSide(
                Info.Definition.Diameter, Info.Definition.Length, Info.Definition.Height - Info.Definition.Diameter, Info.Side);

            // Rotate
            rebar.Rotate(Math.PI / 2, Vector3D.AxisX);
            rebar.ColorMethod = colorMethodType.byParent;

            yield return rebar;
        }

        /// <inheritdoc />
        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double offset)
        {
            // Dimension the spacing between the two bars.
            var axis = MeasuringAxis.Z;
            var heightOffset = Info.Definition.Spacing_0 / 2;

            // Create a dimension.
            var factory = new LinearDimensionFactory
            {
                TextHeight = TextHeight
            };
            Func<double, Point3D> toPoint = ToPoint;
            yield return (LinearDim) factory.CreateDimension("s0", toPoint(heightOffset), toPoint(-heightOffset), GetTextOffset(axis), GetExtLineOffset(axis), axis, plane);
        }

        /// <inheritdoc />
        public override IEnumerable<Transformation> GetTransforms()
        {
            if (Info.Definition.NumberOfBars < 2)
            {
                yield break;
            }

            // Distance of the bar axis to the concrete surface.
            double newX = Info.ConcreteCoverSide + Info.Definition.Diameter / 2d;
            if (Info.Side == ElementSide.Left)
                newX = -newX;

            if (IsOutsideDepthwiseBounds(newX))
            {
                yield break;
            }

            double newZ = (Info.Definition.Spacing_0 + Info.Definition.Diameter) / 2d;

            yield return new Translation(newX, 0, newZ);
            yield return new Translation(newX, 0, -newZ);
        }

        private Point3D ToPoint(double z)
        {
            return new Point3D(0, 0, z);
        }
    }
}
