/*
 * Holds a two-component double vector for offsets and directions: points subtract into it, and
 * polygon clipping and edge-alignment checks use its dot product, perpendicular, negation and
 * normalization. Every method and operator returns a new vector and leaves its operands unchanged.
 * Equality compares components exactly, with no tolerance, so ==, both Equals overloads and
 * GetHashCode agree.
 */
using System;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;

namespace torronia.Toolkit.Geometry
{
	/// <summary>
	/// Represents a two-dimensional vector of double precision floating-point.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("[{X},{Y}]")]
	[DebuggerStepThrough()]
	public struct Vector2d : IEquatable<Vector2d>
	{
		#region Constructors

		public Vector2d(double x, double y)
		{
			X = x;
			Y = y;
		}

		/// <summary>
		/// Gives the offset from start to end: start (1,2) and end (4,6) yield (3,4).
		/// </summary>
		public Vector2d(Point2d start, Point2d end)
		{
			X = end.X - start.X;
			Y = end.Y - start.Y;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// X-Component of the vector.
		/// </summary>
		public double X { get; set; }

		/// <summary>
		/// Y-Component of the vector.
		/// </summary>
		public double Y { get; set; }

		#endregion

		#region Public Methods

		public Vector2d Normalize()
		{
			// A zero vector has len 0, so both components become NaN (0/0); (3,4) has len 5 and
			// normalizes to (0.6,0.8).
			double len = Math.Sqrt(Math.Pow(X, 2) + Math.Pow(Y, 2));

			return new Vector2d(X/len, Y/len);
		}

		#endregion

		#region Static Methods

		public static double DotProduct(Vector2d v1, Vector2d v2)
		{
			return v1.X*v2.X + v1.Y*v2.Y;
		}

		/// <summary>
		/// Turns v a quarter turn clockwise in a y-up frame, (1,0) becoming (0,-1), so its dot
		/// product with v is zero.
		/// </summary>
		public static Vector2d Perp(Vector2d v)
		{
			return new Vector2d(v.Y, -v.X);
		}

		public static Vector2d Normalize(Vector2d v)
		{
			return v.Normalize();
		}

		#endregion

		#region Operator Overloads

		public static bool operator !=(Vector2d v1, Vector2d v2)
		{
			return (v1.X != v2.X) || (v1.Y != v2.Y);
		}

		public static Vector2d operator *(double d, Vector2d v1)
		{
			return new Vector2d(d*v1.X, d*v1.Y);
		}

		public static Vector2d operator *(Vector2d v1, double d)
		{
			return new Vector2d(d*v1.X, d*v1.Y);
		}

		public static Vector2d operator /(Vector2d v1, double d)
		{
			return new Vector2d(v1.X/d, v1.Y/d);
		}

		public static bool operator ==(Vector2d v1, Vector2d v2)
		{
			return (v1.X == v2.X) && (v1.Y == v2.Y);
		}

		public static Vector2d operator -(Vector2d v)
		{
			return new Vector2d(-v.X, -v.Y);
		}

		#endregion

		#region Object Implementation

		public override bool Equals(object obj)
		{
			// A boxed Point2d with equal coordinates still returns false, since only the exact
			// Vector2d type matches.
			if (obj == null || obj.GetType() != typeof (Vector2d)) return false;

			Vector2d v = (Vector2d) obj;

			return (this.X == v.X && this.Y == v.Y);
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		public override string ToString()
		{
			return "[" + X + "," + Y + "]";
		}

		#endregion

		#region IEquatable<Vector2d> Members

		public bool Equals(Vector2d other)
		{
			return (X == other.X) && (Y == other.Y);
		}

		#endregion
	}
}
