// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): planes (an origin and three
// unit axes) and the polygon helpers the callers use.
using System;
using System.Collections.Generic;

namespace devDept.Geometry
{
    public class Plane
    {
        /// <summary>The XY plane through the origin.</summary>
        public Plane()
            : this(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisY)
        {
        }

        /// <summary>A plane through a point square to a normal; its X axis follows the DXF arbitrary axis rule.</summary>
        public Plane(Point3D origin, Vector3D normal)
        {
            Origin = new Point3D(origin.X, origin.Y, origin.Z);
            AxisZ = Vector3D.Unit(normal);
            AxisX = ArbitraryAxis(AxisZ);
            AxisY = Vector3D.Cross(AxisZ, AxisX);
        }

        /// <summary>A plane through a point spanned by two directions (the second is squared to the first).</summary>
        public Plane(Point3D origin, Vector3D xAxis, Vector3D yAxis)
        {
            Origin = new Point3D(origin.X, origin.Y, origin.Z);
            AxisX = Vector3D.Unit(xAxis);
            AxisZ = Vector3D.Unit(Vector3D.Cross(xAxis, yAxis));
            AxisY = Vector3D.Cross(AxisZ, AxisX);
        }

        /// <summary>New planes on every call.</summary>
        public static Plane XY => new Plane();

        public static Plane YZ => new Plane(Point3D.Origin, Vector3D.AxisY, Vector3D.AxisZ);

        public static Plane ZX => new Plane(Point3D.Origin, Vector3D.AxisZ, Vector3D.AxisX);

        public Point3D Origin { get; private set; }

        public Vector3D AxisX { get; private set; }

        public Vector3D AxisY { get; private set; }

        public Vector3D AxisZ { get; private set; }

        /// <summary>Rotates the plane about an axis through the world origin.</summary>
        public void Rotate(double angle, Vector3D axis) => TransformBy(new Rotation(angle, axis));

        public void Rotate(double angle, Vector3D axis, Point3D center) =>
            TransformBy(Transformation.RotationAbout(angle, axis, center));

        public void Translate(Vector3D vector) => TransformBy(new Translation(vector));

        internal void TransformBy(Transformation transformation)
        {
            Origin.TransformBy(transformation);
            AxisX.TransformBy(transformation);
            AxisY.TransformBy(transformation);
            AxisZ.TransformBy(transformation);
        }

        /// <summary>The point at plane coordinates (u, v).</summary>
        internal Point3D PointAt(double u, double v) => new Point3D(
            Origin.X + u * AxisX.X + v * AxisY.X,
            Origin.Y + u * AxisX.Y + v * AxisY.Y,
            Origin.Z + u * AxisX.Z + v * AxisY.Z);

        /// <summary>The X axis the DXF format gives a plane of this normal (the "arbitrary axis algorithm").</summary>
        internal static Vector3D ArbitraryAxis(Vector3D normal)
        {
            Vector3D world = Math.Abs(normal.X) < 1.0 / 64 && Math.Abs(normal.Y) < 1.0 / 64 ? Vector3D.AxisY : Vector3D.AxisZ;
            return Vector3D.Unit(Vector3D.Cross(world, normal));
        }

        /// <summary>The normal of a polygon by Newell's method (right-hand rule on its order), not of unit length.</summary>
        internal static Vector3D PolygonNormal(IList<Point3D> polygon)
        {
            var normal = new Vector3D();
            for (int i = 0; i < polygon.Count; i++)
            {
                Point3D a = polygon[i], b = polygon[(i + 1) % polygon.Count];
                normal.X += (a.Y - b.Y) * (a.Z + b.Z);
                normal.Y += (a.Z - b.Z) * (a.X + b.X);
                normal.Z += (a.X - b.X) * (a.Y + b.Y);
            }
            return normal;
        }
    }

    public static class Utility
    {
        /// <summary>Whether the polygon runs clockwise seen from +Z (its signed area in XY is negative).</summary>
        public static bool IsOrientedClockwise(IList<Point3D> polygon)
        {
            double area = 0;
            for (int i = 0; i < polygon.Count; i++)
            {
                Point3D a = polygon[i], b = polygon[(i + 1) % polygon.Count];
                area += a.X * b.Y - b.X * a.Y;
            }
            return area < 0;
        }
    }
}
