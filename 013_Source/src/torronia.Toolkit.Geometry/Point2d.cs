using System;
using System.Diagnostics;
using System.Linq;

namespace torronia.Toolkit.Geometry
{
	/// <summary> Represents a <c>Point</c> as an ordered pair of double-precision floating point numbers that
	/// specify a coordinate.
	/// </summary>
	/// <seealso cref="System.ValueType"> ValueType</seealso>
	/// <seealso cref="System.IEquatable`1"> IEquatable</seealso>
	[Serializable()]
	[DebuggerDisplay("({X}, {Y})")]
	public struct Point2d : IEquatable<Point2d>
	{
		/// <summary>
		/// Readonly fields make the struct immutable. default(Point2d) is the origin (0,0), not
		/// Undefined.
		/// </summary>
		private readonly double ___x;
		private readonly double ___y;

		/// <summary> Initializes a new instance of a <see cref="Point2d"> Point2d</see> struct.
		/// </summary>
		/// <param name="x"> The x-coordinate.</param>
		/// <param name="y"> The y-coordinate.</param>
		public Point2d(double x, double y)
		{
			___x = x;
			___y = y;
		}

		/// <summary> Initializes a new instance of a <see cref="Point2d"> Point2d</see> struct.
		/// </summary>
		/// <param name="p"> The Point2d.</param>
		public Point2d(Point2d p)
		{
			// Copies both coordinates; the result is equal to p.
			___x = p.___x;
			___y = p.___y;
		}

		#region "Properties"

		/// <summary> Gets a value that represents an undefined value.
		/// </summary>
		/// <value> The undefined.</value>
		public static Point2d Undefined
		{
			// Because NaN never compares equal, Undefined == Undefined is false. Test with
			// IsUndefined instead.
			get { return new Point2d(double.NaN, double.NaN); }
		}

		/// <summary> Gets a value that represents the origin, (0,0).
		/// </summary>
		/// <value> The origin.</value>
		public static Point2d Origin
		{
			get
			{
				return new Point2d(0.0d, 0.0d);
			}
		}

		/// <summary> The x-coordinate specified by the current point.
		/// </summary>
		/// <value> The X-coordinate.</value>
		public double X
		{
			get { return ___x; }
		}

		/// <summary> The y-coordinate specified by the current point.
		/// </summary>
		/// <value> The Y-coordinate.</value>
		public double Y
		{
			get { return ___y; }
		}

		#endregion

		/// <summary> Performs an approximate equality test on the current Point2d, comparing it against the
		///  specified coordinates using the specified positive tolerance.
		/// </summary>
		/// <param name="p"> The p.</param>
		/// <param name="tolerance"> The tolerance.</param>
		/// <returns> True if this Point2d is approximately equal to the specified coordinates; otherwise, false.
		/// </returns>
		public bool AlmostEquals(Point2d p, double tolerance)
		{
			return AreAlmostEqual(this, p, tolerance);
		}

		/// <summary> Determines whether the specified <see cref="object"> Object</see> is equal to
		///  this instance.
		/// </summary>
		/// <param name="o"> The o.</param>
		/// <returns> 
		/// 	<c>true</c> if the specified <see cref="object"> Object</see> 
		/// 	is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object o)
		{
			// Null and non-Point2d objects return false.
			return o is Point2d && AreEqual(this, (Point2d)o);
		}

		/// <summary> Determines whether the specified <see cref="Point2d"> Point2d</see> is
		///  equal to the current Point2d.
		/// </summary>
		/// <param name="p"> The Point2d to compare with the current Point2d.</param>
		/// <returns> true if the specified Point2d is equal to the current Point2d; otherwise, false.
		/// </returns>
		public bool Equals(Point2d p)
		{
			return AreEqual(this, p);
		}

		/// <summary> Returns the hash code for this Point2d.
		/// </summary>
		/// <returns> A 32-bit signed integer that is the hash code for this Point2d.
		/// </returns>
		public override int GetHashCode()
		{
			int hash = 17;

			// Equal coordinates give equal hashes, which dictionary and set lookups rely on. The
			// result is (17 * 31 + hash of x) * 31 + hash of y, which is (527 + hx) * 31 + hy.
			return ((unchecked(hash * 31) + ___x.GetHashCode()) * 31 + ___y.GetHashCode());
		}

		/// <summary> Determines whether x-coordinate, the y-coordinate or both are undefined.
		/// </summary>
		/// <returns> True if the x-coordinate is undefined, the y-coordinate is undefined or both coordinates are undefined.
		///  Otherwise, false.
		/// </returns>
		public bool IsUndefined()
		{
			// Only NaN counts as undefined; an infinite coordinate does not.
			return IsNaN(___x) || IsNaN(___y);
		}

		/// <summary> Converts the current Point2d to the equivalent <see cref="Vector2d"> Vector2d</see>.
		/// </summary>
		/// <returns> The Vector2d instance corresponding to the x and y coordinates of the current Point2d.
		/// </returns>
		public Vector2d ToVector2d()
		{
			return new Vector2d(___x, ___y);
		}

		/// <summary> Subtracts the specified p2 from p1.
		/// </summary>
		/// <param name="p1"> The p1.</param>
		/// <param name="p2"> The p2.</param>
		/// <returns> The result of the subtraction.
		/// </returns>
		public static Vector2d operator -(Point2d p1, Point2d p2)
		{
			// The result is the vector from p2 to p1. For example, (5,3) - (2,1) = (3,2).
			return new Vector2d(p1.___x - p2.___x, p1.___y - p2.___y);
		}

		/// <summary> Returns a value indicating whether this instance is equal to a specified <see
		///  cref="Point2d"> Point2d</see> object, using positive delta.
		/// </summary>
		/// <param name="p1"> The p1.</param>
		/// <param name="p2"> The p2.</param>
		/// <returns> true if p1 and p2 have equal x and y coordinates; otherwise, false.
		/// </returns>
		public static bool operator ==(Point2d p1, Point2d p2)
		{
			return AreEqual(p1, p2);
		}

		/// <summary> Returns a value indicating whether this instance is equal to a specified
		///  Point2d instance.
		/// </summary>
		/// <param name="p1"> The p1.</param>
		/// <param name="p2"> The p2.</param>
		/// <returns> </returns>
		public static bool operator !=(Point2d p1, Point2d p2)
		{
			return !AreEqual(p1, p2);
		}

		/// <summary> Performs an approximate equality test given two points and a positive tolerance.
		/// </summary>
		/// <param name="p1"> The first point.</param>
		/// <param name="p2"> The second point.</param>
		/// <param name="tolerance"> The tolerance.</param>
		/// <returns> True if p1 is approximately equal to p2, using tolerance, otherwise false.
		/// </returns>
		public static bool AlmostEquals(Point2d p1, Point2d p2, double tolerance)
		{
			// The tolerance is checked per axis and inclusively, so the test area is a square, not
			// a circle. (0,0) and (0.1,0.1) with tolerance 0.1 are equal although their distance
			// is about 0.141. A negative tolerance or a NaN coordinate always gives false.
			return AbsoluteValue(p1.___x - p2.___x) <= tolerance && AbsoluteValue(p1.___y - p2.___y) <= tolerance;
		}

		/// <summary> Computes the distance between two points in the plane.
		/// </summary>
		/// <param name="p1"> The p1.</param>
		/// <param name="p2"> The p2.</param>
		/// <returns> </returns>
		public static double Distance(Point2d p1, Point2d p2)
		{
			// Euclidean distance. For example, (0,0) to (3,4) gives 5. Any NaN coordinate gives
			// NaN.
			return SquareRoot(Power(p2.___x - p1.___x, 2d) + Power(p2.___y - p1.___y, 2d));
		}

		/// <summary> Returns a value indicating whether the specified points are equal.
		/// </summary>
		/// <param name="p1"> The first Point2d.</param>
		/// <param name="p2"> The second Point2d.</param>
		/// <returns> true if p1 and p2 have equal x and y coordinates; otherwise, false.
		/// </returns>
		public static bool Equals(Point2d p1, Point2d p2)
		{
			// Exact comparison with no tolerance. A NaN coordinate makes a point unequal even to
			// itself, while 0.0 and -0.0 compare equal.
			return p1.___x == p2.___x && p1.___y == p2.___y;
		}

		#region "Inline Methods"

		private static bool AreAlmostEqual(Point2d p1, Point2d p2, double tolerance)
		{
			return AlmostEquals(p1, p2, tolerance);
		}

		private static bool AreEqual(Point2d p1, Point2d p2)
		{
			// Resolves to the static Point2d overload, so ==, != and both Equals methods share one
			// exact test.
			return Equals(p1, p2);
		}

		private static bool IsNaN(double o)
		{
			return double.IsNaN(o);
		}

		private static double AbsoluteValue(double o)
		{
			return System.Math.Abs(o);
		}

		private static double Power(double o, double p)
		{
			return System.Math.Pow(o, p);
		}

		private static double SquareRoot(double o)
		{
			return System.Math.Sqrt(o);
		}
		#endregion

	}
}
