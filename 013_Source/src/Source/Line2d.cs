using System;
using System.Diagnostics;

namespace torronia.Toolkit.Geometry
{
	/// <summary>
	/// Represents a line in two-dimensional space.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("[{Start.X},{Start.Y}] - [{End.X},{End.Y}]")]
	[DebuggerStepThrough()]
	public class Line2d
	{
		#region Constructors

		public Line2d(double startx, double starty, double endx, double endy)
		{
			Start = new Point2d(startx, starty);
			End = new Point2d(endx, endy);
		}

		public Line2d(Point2d start, Point2d end)
		{
			Start = start;
			End = end;
		}

		public Line2d(Line2d line2d)
		{
			Start = line2d.Start;
			End = line2d.End;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the starting point of the line.
		/// </summary>
		public Point2d Start { get; set; }

		/// <summary>
		/// Gets the ending point of the line.
		/// </summary>
		public Point2d End { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Calculate if the line is parallel to another line
		/// </summary>
		/// <param name="line">other line</param>
		/// <returns>true if lines are parallel</returns>
		public bool IsParallelTo(Line2d line)
		{
			Vector2d evec = TUtil.NormalizedVector(Start, End);
			Vector2d bvec = TUtil.NormalizedVector(line.Start, line.End);
			// The other line's points in reverse order, so lines running in opposite directions
			// also count as parallel.
			Vector2d rvec = TUtil.NormalizedVector(line.End, line.Start);

			return evec == bvec || evec == rvec;
		}

		/// <summary>
		/// Computes the intersection point of two lines.
		/// </summary>
		/// <param name="line">the other line to be intersected with</param>
		/// <returns>the point in wich the two lines are intersecting</returns>
		public Point2d LineIntersection(Line2d line)
		{
			// Segment test: r runs along this line, s along the other, and both must lie in [0,1].
			// Example: (0,0)-(2,2) with (0,2)-(2,0) gives num1 = num2 = 4 and den = 8, so r = s =
			// 0.5 and the point is (1,1).
			double EPSILON = 1e-100;

			double num1, num2, den;

			num1 = (line.Start.X - line.End.X)*(Start.Y - line.Start.Y) -
			       (line.Start.Y - line.End.Y)*(Start.X - line.Start.X);

			num2 = (Start.X - End.X)*(Start.Y - line.Start.Y) -
			       (Start.Y - End.Y)*(Start.X - line.Start.X);

			den = (line.Start.X - line.End.X)*(Start.Y - End.Y) -
			      (line.Start.Y - line.End.Y)*(Start.X - End.X);

			if (Math.Abs(den) < EPSILON)
			{
				// Collinear: returns the overlap point nearest Start. For example, (0,0)-(4,0)
				// with (2,0)-(6,0) gives t = 0.5 and the point (2,0).
				if (Math.Abs(num1) < EPSILON && Math.Abs(num2) < EPSILON)
				{
					double dx = End.X - Start.X, dy = End.Y - Start.Y;
					double len2 = dx*dx + dy*dy;
					if (len2 == 0.0) return Start;
					double t0 = ((line.Start.X - Start.X)*dx + (line.Start.Y - Start.Y)*dy)/len2;
					double t1 = ((line.End.X - Start.X)*dx + (line.End.Y - Start.Y)*dy)/len2;
					if (Math.Max(t0, t1) < 0.0 || Math.Min(t0, t1) > 1.0)
					{
						// NaN marks no intersection. Test for it with double.IsNaN, since NaN
						// never compares equal.
						return new Point2d(double.NaN, double.NaN);
					}
					double t = Math.Max(0.0, Math.Min(t0, t1));
					return new Point2d(Start.X + t*dx, Start.Y + t*dy);
				}
				else // Parallel
				{
					return new Point2d(double.NaN, double.NaN);
				}
			}
			else // Intersecting
			{
				double r = num1/den;
				double s = num2/den;

				double x, y;
				x = Start.X + r*(End.X - Start.X);
				y = Start.Y + r*(End.Y - Start.Y);

				if (r >= 0.0 & r <= 1.0 & s >= 0.0 & s <= 1.0)
				{
					return new Point2d(x, y);
				}
				else // do not intersect
				{
					return new Point2d(double.NaN, double.NaN);
				}
			}
		}


		#endregion

		#region Object Implementation

		public override bool Equals(object obj)
		{
			if (obj.GetType() != typeof (Line2d)) return false;

			Line2d p = (Line2d) obj;

			return (this.Start == p.Start && this.End == p.End);
		}

		/// <summary>
		/// A reversed line hashes the same but is not Equal.
		/// </summary>
		public override int GetHashCode()
		{
			return Start.GetHashCode() ^ End.GetHashCode();
		}

		public override string ToString()
		{
			return "[" + Start + "]-[" + End + "]";
		}

		#endregion
	}
}
