using System;
using System.Drawing;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace TelvoZo.Fensanor.Visualization.Geometry
{
    /// <summary>
    /// Provides factory methods for creating LinearDim entities.
    /// </summary>
    public class LinearDimensionFactory
    {
        public double TextHeight { get; set; } = 8.0;

        /// <summary>
        /// Creates a new linear dimension.
        /// </summary>
        /// <param name="text">Text to display for the dimension.</param>
        /// <param name="a">First dimension anchor point.</param>
        /// <param name="b">Second dimension anchor point.</param>
        /// <param name="distance">Distance of linear dimension line from the anchor points.</param>
        /// <param name="extLineDistance">Distance of extension lines from anchor points.</param>
        /// <param name="axisOrientation">Has to be compatible to plane orientation.</param>
        /// <param name="planeOrientation">Has to be compatible to axis orientation.</param>
        /// <returns>Linear dimension with given properties.</returns>
        public LinearDim CreateDimension(string text, Point3D a, Point3D b, double distance,
            double extLineDistance, MeasuringAxis axisOrientation, DrawingPlane planeOrientation)
        {
            // Returns null when the measured axis is the normal of the drawing plane (X on YZ, Y
            // on ZX, Z on XY) or when the axis is unknown, so callers must handle a null
            // dimension.
            if (!IsValidPlaneConfiguration(axisOrientation, planeOrientation))
                return null;

            // This angle turns the plane about its normal so that the plane's X axis runs along
            // the measured direction.
            double angleToNewXAxis;
            if (axisOrientation == MeasuringAxis.Direct)
                angleToNewXAxis = GetDirectAxisDirectionFor(a, b, planeOrientation);
            else
                angleToNewXAxis = GetPrimaryAxisDirectionFor(axisOrientation, planeOrientation);

            // The angle must be finite; the NaN from GetPrimaryAxisDirectionFor cannot arrive here
            // because the validation above rejects those combinations first.
            Plane dimPlane = GetPlaneFromOrientation(planeOrientation, angleToNewXAxis);

            // Compute position of LinearDim-line from measured anchor points.
            Point3D dimPosition = TransformPoint_DirectPlane(a, b, distance, dimPlane);

            // Arrowheads are half and extension overshoots a quarter of TextHeight, e.g. 8 gives 4
            // and 2; values are read now, so later TextHeight changes leave existing dimensions as
            // they are.
            var factoryLinearDim = new LinearDim(dimPlane, a, b, dimPosition, TextHeight)
            {
                ExtLineOffset = extLineDistance,
                DimLinePosition = dimPosition,
                TextOverride = text,
                ArrowsLocation = elementPositionType.Outside,
                ArrowheadSize = TextHeight / 2,
                Alignment = Text.alignmentType.MiddleCenter,
                Selectable = false,
                WidthFactor = 0,
                TextLocation = elementPositionType.Outside,
                LeftArrowhead = arrowheadType.FilledBox,
                RightArrowhead = arrowheadType.FilledBox,
                Color = Color.Black,
                ColorMethod = colorMethodType.byEntity,
                ExtLineExt = TextHeight / 4,
            };

            return factoryLinearDim;
        }

        /// <summary>
        /// Validates that a combination of primary axis orientation and drawing plane place is a valid configuration in
        /// which both axes can be drawn.
        /// </summary>
        /// <param name="axisOrientation">The axis to be measured.</param>
        /// <param name="planeOrientation">The plane the measurement is viewed from.</param>
        /// <returns>Returns <see langword="true" /> if the configuration is valid, else <see langword="false"/>.</returns>
        public static bool IsValidPlaneConfiguration(MeasuringAxis axisOrientation, DrawingPlane planeOrientation)
        {
            switch (axisOrientation)
            {
                case MeasuringAxis.Direct:
                    return true;
                case MeasuringAxis.X:
                    return !(planeOrientation == DrawingPlane.YZ);
                case MeasuringAxis.Y:
                    return !(planeOrientation == DrawingPlane.ZX);
                case MeasuringAxis.Z:
                    return planeOrientation != DrawingPlane.XY;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Computes the angle of the line between both anchor points within the given principal plane.
        /// </summary>
        /// <param name="a">The first anchor point for the drawing.</param>
        /// <param name="b">The second anchor point for the drawing.</param>
        /// <param name="planeOrientation">The principal plane to draw on.</param>
        /// <returns>Angle between the first axis of the plane and the drawn line.</returns>
        private double GetDirectAxisDirectionFor(Point3D a, Point3D b, DrawingPlane planeOrientation)
        {
            Plane refPlane = GetPlaneFromOrientation(planeOrientation);
            Point3D pa = TransformPoint_AlignedPlane(a, refPlane);
            Point3D pb = TransformPoint_AlignedPlane(b, refPlane);
            // Result lies in (-π, π]; when both points coincide in the plane, Atan2(0, 0) yields
            // 0, so the plane stays unrotated.
            return Math.Atan2(pb.Y - pa.Y, pb.X - pa.X);
        }

        /// <summary>
        /// Computes the drawing-plane angle to the first principal axis.
        /// </summary>
        /// <param name="axisOrientation">The axis to be measured.</param>
        /// <param name="planeOrientation">The principal plane to draw on.</param>
        /// <returns>Angle between the first principal axis and the drawn line.</returns>
        private double GetPrimaryAxisDirectionFor(MeasuringAxis axisOrientation, DrawingPlane planeOrientation)
        {
            // The angles assume the plane axes exactly as GetPlaneFromOrientation builds them,
            // including the flipped ZX plane; changing one requires changing the other.
            double dimHeightAngle;
            switch (axisOrientation)
            {
                case MeasuringAxis.X: // X-Y-plane or Z-X-plane
                    if (planeOrientation == DrawingPlane.XY)
                        dimHeightAngle = 0;
                    else if (planeOrientation == DrawingPlane.ZX)
                        dimHeightAngle = -Math.PI / 2;
                    else
                        dimHeightAngle = double.NaN;
                    break;
                case MeasuringAxis.Y: // Y-Z-plane or X-Y-plane
                    if (planeOrientation == DrawingPlane.YZ)
                        dimHeightAngle = 0;
                    else if (planeOrientation == DrawingPlane.XY)
                        dimHeightAngle = Math.PI / 2;
                    else
                        dimHeightAngle = double.NaN;
                    break;
                case MeasuringAxis.Z: // Z-X-plane or Y-Z-plane
                    if (planeOrientation == DrawingPlane.ZX)
                        dimHeightAngle = 0;
                    else if (planeOrientation == DrawingPlane.YZ)
                        dimHeightAngle = Math.PI / 2;
                    else
                        dimHeightAngle = double.NaN;
                    break;
                default:
                    dimHeightAngle = double.NaN;
                    break;
            }

            return dimHeightAngle;
        }

        private Plane GetPlaneFromOrientation(DrawingPlane planeOrientation, double angle = 0)
        {
            Plane plane;
            switch (planeOrientation)
            {
                case DrawingPlane.XY:
                    plane = Plane.XY;
                    break;
                case DrawingPlane.ZX:
                    plane = Plane.ZX;
                    // Turning by π about its own X axis negates the Y and Z axes, reversing the
                    // plane normal and the side on which offsets land.
                    plane.Rotate(Math.PI, plane.AxisX, plane.Origin);
                    break;
                case DrawingPlane.YZ:
                    plane = Plane.YZ;
                    break;
                default:
                    plane = new Plane();
                    break;
            }

            plane.Rotate(angle, plane.AxisZ);
            return plane;
        }

        private Point3D TransformPoint_DirectPlane(Point3D a, Point3D b, double offsetFromPoints, Plane dimPlane)
        {
            // Starts at the midpoint of a and b, then moves against the plane's Y axis. Example:
            // a=(0,0,0), b=(10,0,0), XY plane, angle 0, distance 5 gives (5,-5,0).
            var translateTowardsB = new Translation(new Vector3D(a, b) * 0.5);
            Point3D dimPosition = a.Clone() as Point3D;
            dimPosition.TransformBy(translateTowardsB);
            var translateTowardsLine = new Translation(dimPlane.AxisY * (-offsetFromPoints));
            dimPosition.TransformBy(translateTowardsLine);
            return dimPosition;
        }

        /// <summary>
        /// Each matrix row holds one plane axis and the translation is zero, so the plane origin is
        /// ignored and only the orientation of the point changes.
        /// </summary>
        private Point3D TransformPoint_AlignedPlane(Point3D a, Plane dimPlane)
        {
            Vector3D dimPlaneAxisX = dimPlane.AxisX;
            Vector3D dimPlaneAxisY = dimPlane.AxisY;
            Vector3D dimPlaneAxisZ = dimPlane.AxisZ;
            double[] transformationMatrix = new double[]
            {
                dimPlaneAxisX * Vector3D.AxisX, dimPlaneAxisX * Vector3D.AxisY, dimPlaneAxisX * Vector3D.AxisZ,
                0,
                dimPlaneAxisY * Vector3D.AxisX, dimPlaneAxisY * Vector3D.AxisY, dimPlaneAxisY * Vector3D.AxisZ,
                0,
                dimPlaneAxisZ * Vector3D.AxisX, dimPlaneAxisZ * Vector3D.AxisY, dimPlaneAxisZ * Vector3D.AxisZ,
                0,
                0, 0, 0, 1
            };

            Point3D dimPosition = a.Clone() as Point3D;
            dimPosition.TransformBy(new Transformation(transformationMatrix, true));
            return dimPosition;
        }
    }
}
