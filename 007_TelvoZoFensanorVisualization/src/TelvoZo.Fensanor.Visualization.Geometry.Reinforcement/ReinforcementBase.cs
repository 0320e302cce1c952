using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using GeometryMath;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Visualization.Geometry.Reinforcement
{
    public abstract class ReinforcementBase
    {
        /// <summary>
        /// Offset from the inner structure to the outer structure's edge in mm
        /// </summary>
        private double extLineOffset;

        /// <summary>
        /// Reinforcement element definition
        /// </summary>
        private ReinforcementInfoPackage info;

        public ReinforcementBase(ReinforcementInfoPackage info)
        {
            Info = info;
        }

        /// <summary>
        /// The offset from the dimensioned area in mm
        /// </summary>
        public double ExtLineOffset
        {
            get => extLineOffset;
            set => extLineOffset = value;
        }

        /// <summary>
        /// Reinforcement element definition
        /// </summary>
        public ReinforcementInfoPackage Info
        {
            get => info;
            set => info = value;
        }

        /// <summary>
        /// Height of the text element 
        /// </summary>
        public double TextHeight { get; set; } = 8; // in mm

        /// <summary>
        /// X offset of the text. If positive the text is placed towards the outside
        /// </summary>
        public double TextOffsetX { get; set; }
        /// <summary>
        /// Y offset of the text. If positive the text is placed towards the outside
        /// </summary>
        public double TextOffsetY { get; set; }
        /// <summary>
        /// Z offset of the text. If positive the text is placed towards the outside
        /// </summary>
        public double TextOffsetZ { get; set; }

        /// <summary>
        /// Retrieves the geometry of the reinforcement.
        /// </summary>
        public virtual IEnumerable<Entity> GetGeometry()
        {
            // Curves are fetched again on every enumeration, and one solid is yielded per curve.
            foreach (var curve in GetCurves())
            {
                // The round profile (radius = half the bar diameter) is placed across the curve at
                // its start and swept along it; rotation-minimizing frames keep the section from
                // twisting on bends.
                var solid = Region.CreateCircle(GetPlaneAtCurveT(curve, 0), Info.Definition.Diameter / 2.0).SweepAsBrep(curve, 0.1, sweepMethodType.RotationMinimizingFrames);
                // Each solid carries its bar definition so it can be traced back from the model.
                solid.EntityData = Info.Definition;
                // Color, line type and weight come from the parent block or layer, not the solid.
                solid.ColorMethod = colorMethodType.byParent;
                solid.LineTypeMethod = colorMethodType.byParent;
                solid.LineWeightMethod = colorMethodType.byParent;
                solid.RegenMode = regenType.CompileOnly;
                yield return solid;
            }
        }

        // Retrieves the curves that represent the reinforcement.
        public abstract IEnumerable<ICurve> GetCurves();

        // Retrieves the label positions of the reinforcement element.
        public virtual IEnumerable<Point3D> GetLabelPositions()
        {
            foreach (var curve in GetCurves())
            {
                double t;
                // Taking the closest point to one far up the Z axis gives each curve's highest
                // point as its label position.
                curve.ClosestPointTo(new Point3D(0, 0, double.MaxValue), out t);
                yield return curve.PointAt(t);
            }
        }

        /// <summary>
        ///  Retrieves the dimension lines
        /// </summary>
        public abstract IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double textHeight);

        /// <summary>
        /// Retrieves the transforms for positioning the reinforcement.
        /// </summary>
        public abstract IEnumerable<Transformation> GetTransforms();

        /// <summary>
        /// Calculates the proper offset from a cage's corner in relation to a suspended bar's diameter, so it rests perfectly in the corner,
        /// without changing the total length of the cage.
        /// </summary>
        /// <param name="suspendedBarDiameter">Suspended bar's diameter in mm</param>
        protected double GetBarCornerOffset(double suspendedBarDiameter)
        {
            return GeometryMathBase.ComputeBlendedRadius(suspendedBarDiameter);
        }

        /// <summary>
        /// Calculates the needed distance to shift (in -Z direction) an area element 
        /// for applying a label dimension on its main (X, Y, or Z) axis
        /// </summary>
        /// <param name="axis">The dimension axis in question</param>
        protected double GetExtLineOffset(MeasuringAxis axis)
        {
            // If the cage is situated on the left face, we want to subtract the distance so it does not intersect the label
            if (axis == MeasuringAxis.Y && Info.Side == ElementSide.Left)
                return -GetTextOffset(axis) + ExtLineOffset;
            // GetTextOffset already negates the offset for the left side, so these branches return
            // +TextOffsetY or +TextOffsetZ plus ExtLineOffset.
            if (axis == MeasuringAxis.Z && Info.Side == ElementSide.Left)
                return -GetTextOffset(axis) + ExtLineOffset;

            return GetTextOffset(axis) + ExtLineOffset;
        }

        /// <summary>
        /// Calculates the plane at a specific curve T value
        /// </summary>
        protected Plane GetPlaneAtCurveT(ICurve curve, double t)
        {
            Point3D origin = (Point3D)curve.PointAt(t);
            Vector3D normal;
            // When t + 0.1 would pass 1 the second sample is taken behind t, and the vector still
            // runs from the earlier point to the later one, so the normal keeps the curve's
            // direction at either end.
            if (t + 0.1 > 1)
            {
                Point3D p2 = (Point3D)curve.PointAt(t - 0.1);
                normal = new Vector3D(p2, origin);
            }
            else
            {
                Point3D p2 = (Point3D)curve.PointAt(t + 0.1);
                normal = new Vector3D(origin, p2);
            }

            normal.Normalize();
            // The plane is anchored at the curve's start point for every t, so only the normal
            // depends on t.
            return new Plane(((Point3D)curve.StartPoint), normal);
        }

        /// <summary>
        /// Calculates the needed offset of the text vector 3 for a given dimension axis
        /// </summary>
        /// <param name="axis">Measuring axis of the current area/dimension</param>
        protected double GetTextOffset(MeasuringAxis axis)
        {
            switch (axis)
            {
                // Direct dimensions use the X offset; any other axis gets no text offset.
                case MeasuringAxis.Direct:
                case MeasuringAxis.X:
                    return TextOffsetX;
                case MeasuringAxis.Y:
                    if (Info.Side == ElementSide.Left)
                        return -TextOffsetY;
                    else
                        return TextOffsetY;
                case MeasuringAxis.Z:
                    if (Info.Side == ElementSide.Left)
                        return -TextOffsetZ;
                    else
                        return TextOffsetZ;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// A recentered position is measured from the middle of the element, so the limit is half
        /// its length. With length 1000, position 600 is outside when recentered and inside
        /// otherwise.
        /// </summary>
        protected bool IsOutsideLengthwiseBounds(double position, bool recentered = false)
        {
            return recentered
                ? Math.Abs(position) > Info.DrawnConcreteElementLength / 2
                : Math.Abs(position) > Info.DrawnConcreteElementLength;
        }

        protected bool IsOutsideHeightwiseBounds(double position)
        {
            return false;
        }

        /// <summary>
        /// The absolute value makes the check apply to positions on either side of zero.
        /// </summary>
        protected bool IsOutsideDepthwiseBounds(double position)
        {
            return Math.Abs(position) > Info.DrawnConcreteElementDepth;
        }
    }
}
