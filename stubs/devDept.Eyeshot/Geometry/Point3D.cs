// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): points and vectors in space.
// Classes, not structs: an owner hands out the point it stores, and callers change it in place.
using System;
using System.Globalization;

namespace devDept.Geometry
{
    public class Point3D : ICloneable
    {
        /// <summary>Coordinates closer than this compare equal.</summary>
        internal const double Tolerance = 1e-9;

        public Point3D()
        {
        }

        public Point3D(double x, double y)
            : this(x, y, 0)
        {
        }

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point3D(double[] coordinates)
            : this(coordinates[0], coordinates[1], coordinates.Length > 2 ? coordinates[2] : 0)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        /// <summary>A new point at the origin on every call.</summary>
        public static Point3D Origin => new Point3D();

        public virtual void TransformBy(Transformation transformation) => transformation.TransformPoint(this);

        public object Clone() => MemberwiseClone();

        public double DistanceTo(Point3D other) => Math.Sqrt(DistanceSquared(this, other));

        public static double DistanceSquared(Point3D a, Point3D b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return dx * dx + dy * dy + dz * dz;
        }

        public double[] ToArray() => new[] { X, Y, Z };

        public static Point3D operator +(Point3D a, Point3D b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static bool operator ==(Point3D a, Point3D b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(Point3D a, Point3D b) => !(a == b);

        public override bool Equals(object obj) => obj is Point3D p
            && Math.Abs(X - p.X) <= Tolerance && Math.Abs(Y - p.Y) <= Tolerance && Math.Abs(Z - p.Z) <= Tolerance;

        // points equal within a tolerance: no finer hash agrees with Equals
        public override int GetHashCode() => 0;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}", X, Y, Z);
    }

    public class Vector3D : Point3D
    {
        public Vector3D()
        {
        }

        public Vector3D(double x, double y, double z)
            : base(x, y, z)
        {
        }

        /// <summary>The vector from one point to another.</summary>
        public Vector3D(Point3D from, Point3D to)
            : base(to.X - from.X, to.Y - from.Y, to.Z - from.Z)
        {
        }

        /// <summary>New unit vectors on every call.</summary>
        public static Vector3D AxisX => new Vector3D(1, 0, 0);

        public static Vector3D AxisY => new Vector3D(0, 1, 0);

        public static Vector3D AxisZ => new Vector3D(0, 0, 1);

        internal double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>Scales the vector to unit length; false (and unchanged) for a zero vector.</summary>
        public bool Normalize()
        {
            double length = Length;
            if (length < 1e-12)
                return false;
            X /= length;
            Y /= length;
            Z /= length;
            return true;
        }

        /// <summary>A vector is turned and scaled, not moved.</summary>
        public override void TransformBy(Transformation transformation) => transformation.TransformVector(this);

        internal static Vector3D Cross(Point3D a, Point3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        internal static double Dot(Point3D a, Point3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        internal static Vector3D Unit(Point3D v)
        {
            var result = new Vector3D(v.X, v.Y, v.Z);
            result.Normalize();
            return result;
        }

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vector3D operator *(Vector3D v, double s) => new Vector3D(v.X * s, v.Y * s, v.Z * s);

        public static Vector3D operator *(double s, Vector3D v) => v * s;

        /// <summary>The dot product.</summary>
        public static double operator *(Vector3D a, Vector3D b) => Dot(a, b);

        public static Vector3D operator /(Vector3D v, double s) => new Vector3D(v.X / s, v.Y / s, v.Z / s);
    }

    public class Point2D : ICloneable
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public object Clone() => MemberwiseClone();

        /// <summary>Transforms the point as lying in the XY plane and keeps its X and Y.</summary>
        public void TransformBy(Transformation transformation)
        {
            var p = new Point3D(X, Y, 0);
            transformation.TransformPoint(p);
            X = p.X;
            Y = p.Y;
        }
    }

    public class Vector2D : Point2D
    {
        public Vector2D(double x, double y)
            : base(x, y)
        {
        }
    }

    public enum linearUnitsType
    {
        Millimeters,
    }
}
