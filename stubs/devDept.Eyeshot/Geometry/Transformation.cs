// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): affine transformations as 4x4
// matrices applied to column vectors, so a * b applies b first, then a.
using System;

namespace devDept.Geometry
{
    public class Transformation : ICloneable
    {
        /// <summary>Row i, column j.</summary>
        internal double[,] Matrix = new double[4, 4];

        /// <summary>The identity.</summary>
        protected internal Transformation()
        {
            for (int i = 0; i < 4; i++)
                Matrix[i, i] = 1;
        }

        /// <summary>A matrix from 16 values, row after row when <paramref name="rowMajor"/>, else column after column.</summary>
        public Transformation(double[] matrix, bool rowMajor)
        {
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    Matrix[i, j] = rowMajor ? matrix[4 * i + j] : matrix[4 * j + i];
        }

        public static Transformation operator *(Transformation a, Transformation b)
        {
            var result = new Transformation();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double sum = 0;
                    for (int k = 0; k < 4; k++)
                        sum += a.Matrix[i, k] * b.Matrix[k, j];
                    result.Matrix[i, j] = sum;
                }
            return result;
        }

        public object Clone()
        {
            var copy = (Transformation)MemberwiseClone();
            copy.Matrix = (double[,])Matrix.Clone();
            return copy;
        }

        internal void TransformPoint(Point3D p)
        {
            double x = p.X, y = p.Y, z = p.Z;
            p.X = Matrix[0, 0] * x + Matrix[0, 1] * y + Matrix[0, 2] * z + Matrix[0, 3];
            p.Y = Matrix[1, 0] * x + Matrix[1, 1] * y + Matrix[1, 2] * z + Matrix[1, 3];
            p.Z = Matrix[2, 0] * x + Matrix[2, 1] * y + Matrix[2, 2] * z + Matrix[2, 3];
        }

        internal void TransformVector(Point3D v)
        {
            double x = v.X, y = v.Y, z = v.Z;
            v.X = Matrix[0, 0] * x + Matrix[0, 1] * y + Matrix[0, 2] * z;
            v.Y = Matrix[1, 0] * x + Matrix[1, 1] * y + Matrix[1, 2] * z;
            v.Z = Matrix[2, 0] * x + Matrix[2, 1] * y + Matrix[2, 2] * z;
        }

        internal Point3D Apply(Point3D p)
        {
            var result = new Point3D(p.X, p.Y, p.Z);
            TransformPoint(result);
            return result;
        }

        /// <summary>Rotation about an axis through a centre.</summary>
        internal static Transformation RotationAbout(double angle, Vector3D axis, Point3D center) =>
            new Translation(center.X, center.Y, center.Z) * new Rotation(angle, axis)
            * new Translation(-center.X, -center.Y, -center.Z);

        /// <summary>The rotation that turns one direction into another along the shortest way.</summary>
        internal static Transformation Align(Vector3D from, Vector3D to)
        {
            Vector3D a = Vector3D.Unit(from), b = Vector3D.Unit(to);
            Vector3D axis = Vector3D.Cross(a, b);
            double sin = axis.Length, cos = Vector3D.Dot(a, b);
            if (sin > 1e-12)
                return new Rotation(Math.Atan2(sin, cos), axis);
            if (cos > 0)
                return new Identity();
            // opposite: half a turn about any axis square to the direction
            axis = Vector3D.Cross(a, Math.Abs(a.X) < 0.9 ? Vector3D.AxisX : Vector3D.AxisY);
            return new Rotation(Math.PI, axis);
        }
    }

    public class Identity : Transformation
    {
        public Identity()
        {
        }
    }

    public class Translation : Transformation
    {
        public Translation(double dx, double dy, double dz)
        {
            Matrix[0, 3] = dx;
            Matrix[1, 3] = dy;
            Matrix[2, 3] = dz;
        }

        public Translation(Vector3D vector)
            : this(vector.X, vector.Y, vector.Z)
        {
        }
    }

    /// <summary>Rotation by an angle (radians, right-hand rule) about an axis through the origin.</summary>
    public class Rotation : Transformation
    {
        public Rotation(double angle, Vector3D axis)
        {
            Vector3D k = Vector3D.Unit(axis);
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            Matrix[0, 0] = c + k.X * k.X * t;
            Matrix[0, 1] = k.X * k.Y * t - k.Z * s;
            Matrix[0, 2] = k.X * k.Z * t + k.Y * s;
            Matrix[1, 0] = k.Y * k.X * t + k.Z * s;
            Matrix[1, 1] = c + k.Y * k.Y * t;
            Matrix[1, 2] = k.Y * k.Z * t - k.X * s;
            Matrix[2, 0] = k.Z * k.X * t - k.Y * s;
            Matrix[2, 1] = k.Z * k.Y * t + k.X * s;
            Matrix[2, 2] = c + k.Z * k.Z * t;
        }
    }
}
