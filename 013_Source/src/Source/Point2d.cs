using System;
using System.Diagnostics;

namespace torronia.Toolkit.Geometry
{
	/// <summary>
	/// Represents a two-dimensional point.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("[{X},{Y}]")]
	[System.Diagnostics.DebuggerStepThrough()]
	public struct Point2d : IEquatable<Point2d>
	{
		#region Constructors

		public Point2d(double x, double y)
		{
			X = x;
			Y = y;
		}


		public Point2d(Point2d Point)
		{
			X = Point.X;
			Y = Point.Y;
		}


		#endregion

		#region Operator Overloads

		public static bool operator !=(Point2d p1, Point2d p2)
		{
			return (p1.X != p2.X) | (p1.Y != p2.Y);
		}

		/// <summary>
		/// The difference of two points is the vector from p2 to p1.
		/// </summary>
		public static Vector2d operator -(Point2d p1, Point2d p2)
		{
			return new Vector2d(p1.X - p2.X, p1.Y - p2.Y);
		}

		public static Point2d operator -(Point2d p1, Vector2d v1)
		{
			return new Point2d(p1.X - v1.X, p1.Y - v1.Y);
		}

		public static Point2d operator *(double d, Point2d p1)
		{
			return new Point2d(d * p1.X, d * p1.Y);
		}

		public static Point2d operator *(Point2d p1, double d)
		{
			return new Point2d(d * p1.X, d * p1.Y);
		}

		public static Point2d operator /(Point2d p1, double d)
		{
			return new Point2d(p1.X / d, p1.Y / d);
		}

		/// <summary>
		/// Exact comparison with no tolerance, so a point with NaN coordinates is not equal to
		/// itself.
		/// </summary>
		public static bool operator ==(Point2d p1, Point2d p2)
		{
			return (p1.X == p2.X) & (p1.Y == p2.Y);
		}

		public static Point2d operator +(Point2d p1, Point2d p2)
		{
			return new Point2d(p1.X + p2.X, p1.Y + p2.Y);
		}

		public static Point2d operator +(Point2d p1, Vector2d v1)
		{
			return new Point2d(p1.X + v1.X, p1.Y + v1.Y);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The origin (0,0), taken from the default struct value.
		/// </summary>
		public static readonly Point2d Empty = new Point2d();

		/// <summary>
		/// Gets or sets the x-coordinate of this Point2d.
		/// </summary>
		public double X { get; set; }

		/// <summary>
		/// Gets or sets the y-coordinate of this Point2d.
		/// </summary>
		public double Y { get; set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Gets the distance to another Point2d
		/// </summary>
		/// <param name="p1">the other Point2d</param>
		/// <returns>distance of both Point2ds</returns>
		public double GetDistance(Point2d p1)
		{
			// Euclidean distance, e.g. (0,0) to (3,4) gives 5.
			return Math.Sqrt(Math.Pow(X - p1.X, 2) + Math.Abs(Math.Pow(Y - p1.Y, 2)));
		}

		/// <summary>
		/// Gets the distance to another Point2d
		/// </summary>
		/// <param name="x">the other Point2d x-coordinate</param>
		/// <param name="y">the other Point2d y-coordinate</param>
		/// <returns>distance of both Point2ds</returns>
		public double GetDistance(double x, double y)
		{
			return Math.Sqrt(Math.Pow(X - x, 2) + Math.Abs(Math.Pow(Y - y, 2)));
		}

		#endregion

		#region Object Implementation

		public override bool Equals(object obj)
		{
			if (obj.GetType() != typeof (Point2d)) return false;

			Point2d p = (Point2d) obj;

			return (this.X == p.X && this.Y == p.Y);
		}

		public override int GetHashCode()
		{
			// Symmetric: (1,2) and (2,1) share a hash, and any (a,a) hashes to 0. Equals still
			// tells them apart.
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		public override string ToString()
		{
			// Concatenation formats the doubles with the current culture, so the decimal separator
			// varies.
			return "[" + X + "|" + Y + "]";
		}

		#endregion

		#region IEquatable<Point2d> Members

		public bool Equals(Point2d other)
		{
			return (this.X == other.X) && (this.Y == other.Y);
		}

		#endregion
	}
}
