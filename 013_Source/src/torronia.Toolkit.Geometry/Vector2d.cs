/*
 * Immutable two-dimensional vector of doubles with arithmetic operators, exact and tolerance-based
 * comparisons, and dot, cross, angle, normalization and perpendicular helpers. The instance Equals
 * and AlmostEquals methods and the == and != operators all forward to the static Equals or
 * AlmostEquals, so each comparison rule is written once. Every operator builds a new vector from
 * the operands' components and leaves the inputs unchanged.
 */
using System;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Geometry
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("({X}, {Y}) | {Length}")]
    public struct Vector2d : IEquatable<Vector2d>
    {
        /// <summary>
        /// The fields are readonly and assigned only in the constructors, so a value never changes
        /// after construction; default(Vector2d) is the zero vector.
        /// </summary>
        private readonly double _x;
        private readonly double _y;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector2d(double x, double y)
        {
            this._x = x;
            this._y = y;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector2d(Vector2d v)
        {
            this._x = v._x;
            this._y = v._y;
        }

        public double Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Math.Sqrt(Math.Pow(this._x, 2) + Math.Pow(this._y, 2)); }
        }

        public double LengthSquared
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Math.Pow(this._x, 2) + Math.Pow(this._y, 2)); }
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AlmostEquals(Vector2d v, double tolerance)
        {
            return AlmostEquals(this, v, tolerance);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object o)
        {
            // Returns false for null, for a boxed Vector3d and for any other type, because only a
            // boxed Vector2d passes the type test.
            return o is Vector2d && Equals(this, (Vector2d) o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Vector2d v)
        {
            return Equals(this, v);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Starts from 17 and multiplies by 31 before adding each component's hash, so the
                // result depends on order and (1,2) and (2,1) usually hash differently.
                int hash = 17;

                hash = (hash*31) + this._x.GetHashCode();
                hash = (hash*31) + this._y.GetHashCode();
                return hash;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2d ToPoint2d()
        {
            return new Point2d(this._x, this._y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator -(Vector2d v)
        {
            return new Vector2d(-v._x, -v._y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator +(Vector2d v1, Vector2d v2)
        {
            return new Vector2d(v1._x + v2._x, v1._y + v2._y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator -(Vector2d v1, Vector2d v2)
        {
            return new Vector2d(v1._x - v2._x, v1._y - v2._y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(Vector2d v1, Vector2d v2)
        {
            return Equals(v1, v2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(Vector2d v1, Vector2d v2)
        {
            return !Equals(v1, v2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator /(Vector2d v, double s)
        {
            // Dividing by a zero scalar raises no exception: by IEEE rules it yields infinite or
            // NaN components, unlike Normalize, which throws.
            return new Vector2d(v._x/s, v._y/s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator *(Vector2d v, double s)
        {
            return new Vector2d(v._x*s, v._y*s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator *(double s, Vector2d v)
        {
            // Swaps the operands and reuses the vector-first overload, so 2*v and v*2 give the
            // same result.
            return v*s;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AlmostEquals(Vector2d v1, Vector2d v2, double tolerance)
        {
            // Tolerance applies to each component separately, a square rather than a circle: (0,0)
            // and (0.1,0.1) match with tolerance 0.1 even though they are about 0.141 apart.
            return Math.Abs(v1._x - v2._x) <= tolerance && Math.Abs(v1._y - v2._y) <= tolerance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Angle(Vector2d v1, Vector2d v2)
        {
            // Gives the signed angle from v1 to v2 in radians, in the range -π to π, positive when
            // counterclockwise: (1,0) to (0,1) gives cross 1 and dot 0, so π/2, and swapping the
            // arguments gives -π/2.
            return Math.Atan2(CrossProduct(v1, v2), DotProduct(v1, v2));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double DotProduct(Vector2d v1, Vector2d v2)
        {
            return v1._x*v2._x + v1._y*v2._y;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CrossProduct(Vector2d v1, Vector2d v2)
        {
            // Returns the z component of the 3D cross product, which is positive when v2 lies
            // counterclockwise of v1, negative when clockwise, and 0 when the vectors are
            // parallel.
            return v1._x*v2._y - v1._y*v2._x;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Equals(Vector2d v1, Vector2d v2)
        {
            // Compares exactly with ==, so a vector with a NaN component is unequal even to
            // itself, while 0.0 and -0.0 compare equal.
            return v1._x == v2._x && v1._y == v2._y;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAlmostUnitVector(Vector2d v, double tolerance)
        {
            return Math.Abs(v.Length - 1.0) <= tolerance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUnitVector(Vector2d v)
        {
            // An exact comparison; a result of Normalize can miss exactly 1.0 through rounding,
            // and IsAlmostUnitVector allows for that.
            return v.Length == 1.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAlmostZeroVector(Vector2d v, double tolerance)
        {
            return Math.Abs(v._x) <= tolerance && Math.Abs(v._y) <= tolerance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsZeroVector(Vector2d v)
        {
            return v._x == 0.0 && v._y == 0.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d Normalize(Vector2d v)
        {
            double length = v.Length;
            // Only an exact zero length throws; any nonzero length, however small, is divided
            // through.
            if (length == 0.0)
                throw new DivideByZeroException();
            return new Vector2d(v._x/length, v._y/length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d Perp(Vector2d v)
        {
            // Rotates 90 degrees counterclockwise, so (1,0) becomes (0,1); CrossProduct(v,
            // Perp(v)) equals v's squared length.
            return new Vector2d(-v._y, v._x);
        }
    }
}
