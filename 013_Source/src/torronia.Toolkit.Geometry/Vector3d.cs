/*
 * Immutable three-dimensional vector of doubles with arithmetic operators, exact and
 * tolerance-based comparisons, and dot product, cross product, unsigned angle and normalization.
 * The instance Equals and AlmostEquals methods and the == and != operators forward to the static
 * Equals or AlmostEquals, so each comparison rule lives in one place. Angle relies on Normalize,
 * so any rule that Normalize enforces on zero vectors also applies to Angle.
 */
using System;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Geometry
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("({X}, {Y}, {Z}) | {Length}")]
    public struct Vector3d : IEquatable<Vector3d>
    {
        /// <summary>
        /// The fields are readonly and assigned only in the constructors, so a value never changes
        /// after construction; default(Vector3d) is the zero vector.
        /// </summary>
        private readonly double _x;
        private readonly double _y;
        private readonly double _z;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector3d(double x, double y, double z)
        {
            this._x = x;
            this._y = y;
            this._z = z;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector3d(Vector3d v)
        {
            this._x = v._x;
            this._y = v._y;
            this._z = v._z;
        }

        public double Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Math.Sqrt(Math.Pow(this._x, 2) + Math.Pow(this._y, 2) + Math.Pow(this._z, 2)); }
        }

        public double LengthSquared
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Math.Pow(this._x, 2) + Math.Pow(this._y, 2) + Math.Pow(this._z, 2)); }
        }

        public double X
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._x; }
        }

        public double Y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._y; }
        }

        public double Z
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._z; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AlmostEquals(Vector3d v, double tolerance)
        {
            return AlmostEquals(this, v, tolerance);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object o)
        {
            // Returns false for null, for a boxed Vector2d and for any other type, because only a
            // boxed Vector3d passes the type test.
            return o is Vector3d && Equals(this, (Vector3d) o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Vector3d v)
        {
            return Equals(this, v);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // The same 17/31 scheme as Vector2d, extended with a third step for Z; the result
            // depends on component order.
            unchecked // Overflow is fine, just wrap
            {
                int hash = 17;

                hash = (hash*31) + this._x.GetHashCode();
                hash = (hash*31) + this._y.GetHashCode();
                hash = (hash*31) + this._z.GetHashCode();
                return hash;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point3d ToPoint3d()
        {
            return new Point3d(this._x, this._y, this._z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3d operator -(Vector3d v)
        {
            return new Vector3d(-v._x, -v._y, -v._z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3d operator +(Vector3d v1, Vector3d v2)
        {
            return new Vector3d(v1._x + v2._x, v1._y + v2._y, v1._z + v2._z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3d operator -(Vector3d v1, Vector3d v2)
        {
            return new Vector3d(v1._x - v2._x, v1._y - v2._y, v1._z - v2._z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(Vector3d v1, Vector3d v2)
        {
            return Equals(v1, v2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(Vector3d v1, Vector3d v2)
        {
            return !Equals(v1, v2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3d operator /(Vector3d v, double s)
        {
            // Dividing by a zero scalar raises no exception: by IEEE rules it yields infinite or
            // NaN components.
            return new Vector3d(v._x/s, v._y/s, v._z/s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3d operator *(Vector3d v, double s)
        {
            return new Vector3d(v._x*s, v._y*s, v._z*s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3d operator *(double s, Vector3d v)
        {
            return v*s;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AlmostEquals(Vector3d v1, Vector3d v2, double tolerance)
        {
            // Tolerance applies to each of the three components separately, a cube rather than a
            // sphere around v2.
            return Math.Abs(v1._x - v2._x) <= tolerance && Math.Abs(v1._y - v2._y) <= tolerance &&
                   Math.Abs(v1._z - v2._z) <= tolerance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Angle(Vector3d v1, Vector3d v2)
        {
            // Both inputs are normalized first, so a zero vector makes this throw
            // DivideByZeroException. The dot product is clamped to [-1, 1] because rounding can
            // push it slightly outside, where Math.Acos returns NaN. The result is unsigned, from
            // 0 to π: (1,0,0) and (0,1,0) give dot 0 and so π/2 in either order, unlike the signed
            // 2D Angle.
            return Math.Acos(Math.Min(Math.Max(DotProduct(Normalize(v1), Normalize(v2)), -1.0), 1.0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3d CrossProduct(Vector3d v1, Vector3d v2)
        {
            // Follows the right-hand rule, so (1,0,0)×(0,1,0) gives (0,0,1); swapping the operands
            // negates the result, and parallel inputs give the zero vector.
            return new Vector3d(v1._y*v2._z - v1._z*v2._y, v1._z*v2._x - v1._x*v2._z, v1._x*v2._y - v1._y*v2._x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double DotProduct(Vector3d v1, Vector3d v2)
        {
            return v1._x*v2._x + v1._y*v2._y + v1._z*v2._z;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Equals(Vector3d v1, Vector3d v2)
        {
            // Compares exactly with ==, so a vector with a NaN component is unequal even to
            // itself.
            return v1._x == v2._x && v1._y == v2._y && v1._z == v2._z;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUnitVector(Vector3d v)
        {
            // An exact comparison; a Normalize result can miss exactly 1.0 through rounding, and
            // IsAlmostUnitVector allows for that.
            return v.Length == 1.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAlmostUnitVector(Vector3d v, double tolerance)
        {
            return Math.Abs(v.Length - 1.0) <= tolerance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3d Normalize(Vector3d v)
        {
            double length = v.Length;
            // Only an exact zero length throws; components whose squares all underflow also give
            // length 0 and throw.
            if (length == 0.0)
                throw new DivideByZeroException();
            return new Vector3d(v._x/length, v._y/length, v._z/length);
        }
    }
}
