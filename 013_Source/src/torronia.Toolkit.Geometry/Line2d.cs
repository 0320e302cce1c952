/*
 * Models a 2D segment between two Point2d values and answers distance, angle, projection,
 * intersection and overlap queries about it. Start and End can be changed at any time, and every
 * derived value (DeltaX, DeltaY, Length, DirectionVector) is recomputed on each read. The
 * intersection methods share one determinant formula, and the near-equality tests compare against
 * the per-instance Tolerance. Failed queries return Point2d.Undefined (through UndefinedPoint) or
 * null rather than throwing. The static helpers at the end wrap Math and Vector2d calls that the
 * other members go through.
 */
using System;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Geometry
{
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("{Start} -> {End}")]
	public partial class Line2d
	{
		private Point2d _end;
		private Point2d _start;
		/// <summary>
		/// Absolute threshold for the near-zero tests below; it is compared with raw products of
		/// coordinates, not with angles or unit lengths.
		/// </summary>
		private double _tolerance;

		/// <summary>
		/// Every constructor calls this while _tolerance still has its field default of 0, so each
		/// new instance starts at 0.0001. A later Tolerance = 0 is kept, because this runs only
		/// from the constructors.
		/// </summary>
		private void AssureTolerance()
		{
			if (_tolerance == 0) _tolerance = 0.0001d;
		}

		/// <summary>
		/// Returns the angle in radians, in [0, π], from the dot product divided by the product of
		/// both lengths; e.g. (0,0)-(1,0) against (0,0)-(0,1) gives acos(0) = π/2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double AngleToLine(Line2d line)
		{
			var v1 = VectorFromPoints(End, Start);
			var v2 = VectorFromPoints(line.End, line.Start);
            return Math.Acos(Dot(v1, v2) / SquareRoot(v1.LengthSquared * v2.LengthSquared));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Line2d(Point2d start, Point2d end)
		{
			AssureTolerance();

			_start = start;

			_end = end;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Line2d(Point2d start, Vector2d vector, double length)
        {
            AssureTolerance();

            _start = start;

            _end = new Point2d(start.X + vector.X*length, start.Y + vector.Y*length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public Line2d(double x1, double y1, double x2, double y2)
		{
			AssureTolerance();

			_start = new Point2d(x1,y1);

			_end = new Point2d(x2, y2);
		}

		/// <summary>
		/// Copies only the endpoints, so the new line gets the default tolerance and not the
		/// source's tolerance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Line2d(Line2d line)
		{
			AssureTolerance();

			if (line == null)
				throw new ArgumentNullException();

			_start = line._start;

			_end = line._end;
		}
		
		public Point2d Start
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _start; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _start = value; }
		}

		public Point2d End
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _end; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _end = value; }
		}

		public double DeltaX {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return End.X - Start.X; }
		}

		public double DeltaY {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return End.Y - Start.Y; }
        }

		/// <summary>
		/// VectorFromPoints(End, Start) points from Start to End; a zero vector is returned as is
		/// so that it is never normalized.
		/// </summary>
		public Vector2d DirectionVector {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				var val = VectorFromPoints( End, Start);
                if (IsZero(val))
                    return val;

                return NormalizeVector(val);
            }
		}

		public double Length {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return VectorFromPoints(End, Start).Length;
			}
		}

		public double Tolerance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _tolerance; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("Tolerance may not be negative.");
					
				_tolerance = value;
			}
		}

        /// <summary>
        /// Projects the point onto the segment and clamps to the endpoints. d3 is the projection
        /// scaled by the squared length d5, so d3/d5 is the parameter along the segment. Example:
        /// segment (0,0)-(4,0) and point (2,3) give d3 = 8 and d5 = 16, so the foot is at t = 0.5,
        /// which is (2,0), and the distance is 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double DistanceToPoint(double pX, double pY)
		{
			double d1, d2, d3, d4, d5;
			Point2d cp;

            d1 = End.X - Start.X;
            d2 = End.Y - Start.Y;

            d3 = (pX - Start.X) * d1 + (pY - Start.Y) * d2;

			// The point lies behind Start (for example (-1,1) gives d3 = -4), so Start is the
			// nearest point.
			if (d3 <= 0)
			{
				cp = Start;

				d4 = Power(pX - cp.X, 2) + Power(pY - cp.Y, 2);
			}
			else
			{
				d5 = d1 * d1 + d2 * d2;

				// The projection lies at or beyond End.
				if (d5 <= d3)
				{
					cp = End;
					
					d4 = Power(pX - cp.X, 2) + Power(pY - cp.Y, 2);
				}
				else
				{
                    var d = d3 / d5;

                    cp = Start;
                    var x = cp.X + (d * d1);
                    var y = cp.Y + (d * d2);

                    d4 = Power(pX - x, 2) + Power(pY - y, 2);
				}
			}

			return SquareRoot(d4);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double DistanceToPoint(Point2d point)
		{
			return DistanceToPoint(point.X, point.Y);
		}

        /// <summary>
        /// Solves both segments parametrically: ua runs along this line and ub along the other.
        /// Example: (0,0)-(2,2) against (0,2)-(2,0) gives d = -8 and d1 = d2 = -4, so ua = ub =
        /// 0.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IntersectsLine(Line2d line)
		{
			var d = (line.End.Y - line.Start.Y) * (End.X - Start.X) - (line.End.X - line.Start.X) * (End.Y - Start.Y);
			var d1 = (line.End.X - line.Start.X) * (Start.Y - line.Start.Y) - (line.End.Y - line.Start.Y) * (Start.X - line.Start.X);
			var d2 = (End.X - Start.X) * (Start.Y - line.Start.Y) - (End.Y - Start.Y) * (Start.X - line.Start.X);

			// A near-zero determinant means the lines are parallel or collinear, so even
			// overlapping collinear segments return false; LineOverlapping handles that case.
			if (AbsoluteValue(d) <= Tolerance)
				return false;

			var ua = d1 / d;
			var ub = d2 / d;

		    return ua >= 0 && ua <= 1 && ub >= 0 && ub <= 1;
		}

        /// <summary>
        /// The cross product is not normalized, so the same tolerance is stricter for longer
        /// segments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsParallelTo(Line2d line)
		{
           	var v1 = VectorFromPoints( End, Start);
            var v2 = VectorFromPoints(line.End, line.Start);

            return AbsoluteValue(Cross(v1, v2)) <= Tolerance;
		}

        /// <summary>
        /// The dot product is compared unnormalized, like the cross product in IsParallelTo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPerpendicularTo(Line2d line)
		{
           	var v1 = VectorFromPoints( End, Start);
            var v2 = VectorFromPoints(line.End, line.Start);

            return AbsoluteValue(Dot(v1, v2)) <= Tolerance;
		}

        /// <summary>
        /// The point projects inside the segment when the dot product with the direction lies in
        /// [0, |v1|²], widened by Tolerance at both ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsProjectedPointOnLine(Point2d point)
		{
            var v1 = VectorFromPoints(End, Start);
            var v2 = VectorFromPoints(point, Start);
            var dotProduct = Dot(v1, v2);

            if (dotProduct >= -Tolerance)
                return dotProduct <= Dot(v1, v1) + Tolerance;

            return false;
        }

        /// <summary>
        /// Returns the foot of the perpendicular, Start + (dot/|v1|²)·v1. With strictlyInside
        /// false, feet beyond either end of the segment are returned as well; with true, they give
        /// Undefined.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2d ProjectedPointOnLine(Point2d point, bool strictlyInside = true)
		{
            var v1 = VectorFromPoints(End, Start);
            var v2 = VectorFromPoints(point, Start);
            var dotProduct = Dot(v1, v2);
            var lengthSquared = v1.LengthSquared;

            if (strictlyInside)
            {
                if (!(dotProduct >= -Tolerance) || !(dotProduct <= Dot(v1, v1) + Tolerance))
                    return UndefinedPoint();
            }

            var start = Start;
            return new Point2d(start.X + dotProduct * v1.X / lengthSquared, start.Y + dotProduct * v1.Y / lengthSquared);
        }

        /// <summary>
        /// Uses the same determinant as IntersectsLine and evaluates the point at ua on this
        /// segment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2d LineIntersection(Line2d line)
		{
            var d = (line.End.Y - line.Start.Y) * (End.X - Start.X) - (line.End.X - line.Start.X) * (End.Y - Start.Y);
            var d1 = (line.End.X - line.Start.X) * (Start.Y - line.Start.Y) - (line.End.Y - line.Start.Y) * (Start.X - line.Start.X);
            var d2 = (End.X - Start.X) * (Start.Y - line.Start.Y) - (End.Y - Start.Y) * (Start.X - line.Start.X);

            if (AbsoluteValue(d) <= Tolerance)
                return UndefinedPoint();

            var ua = d1 / d;
            var ub = d2 / d;

            if (ua >= 0 && ua <= 1 && ub >= 0 && ub <= 1)
                return new Point2d(Start.X + ua * (End.X - Start.X), Start.Y + ua * (End.Y - Start.Y));

            return UndefinedPoint();
        }

        /// <summary>
        /// Returns null when the segments are not collinear or do not meet. Otherwise it returns
        /// the shared part as (start, end), with Undefined as the second item when the shared part
        /// is a single point. The test uses Vector2d.Perp(v1) dotted with v2; the later offset
        /// tests compare exactly with zero and do not use Tolerance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Tuple<Point2d, Point2d> LineOverlapping(Line2d line)
        {
            var v1 = End - Start;
            var v2 = line.End - line.Start;
            var start = Start - line.Start;

            if (Math.Abs(Vector2d.DotProduct(Vector2d.Perp(v1), v2)) <= Tolerance)
            {
                //alligned lines, find overlapping section if any

                var l = Vector2d.DotProduct(Vector2d.Perp(v1), start);
                var l1 = Vector2d.DotProduct(Vector2d.Perp(v2), start);

                if (l != 0.0 || l1 != 0.0)
                {
                    return null;
                }


                // The cases below handle segments of zero length, where the parametric division
                // would not apply.
                var squaredLength = Vector2d.DotProduct(v1, v1);
                var squaredLength2 = Vector2d.DotProduct(v2, v2);

                if (squaredLength == 0.0 && squaredLength2 == 0.0)
                {
                    if (Start != line.Start)
                        return null;

                    return new Tuple<Point2d, Point2d>(Start, Point2d.Undefined);
                }

                if (squaredLength == 0)
                {
                    if (!line.IsPointOnLine(Start))
                        return null;

                    return new Tuple<Point2d, Point2d>(Start, Point2d.Undefined);
                }

                if (squaredLength2 == 0)
                {
                    if (!IsPointOnLine(line.Start))
                        return null;

                    return new Tuple<Point2d, Point2d>(line.Start, Point2d.Undefined);
                }

                // Expresses this segment's endpoints as parameters t0 and t1 along the other line,
                // dividing by X unless v2 is vertical. Example: this (1,0)-(3,0) and other
                // (0,0)-(2,0) give t0 = 0.5 and t1 = 1.5; t1 is then clamped to 1, so the overlap
                // is (1,0)-(2,0).
                double t0, t1;
                var end2 = End - line.Start;

                if (v2.X != 0)
                {
                    t0 = start.X / v2.X;
                    t1 = end2.X / v2.X;
                }
                else
                {
                    t0 = start.Y / v2.Y;
                    t1 = end2.Y / v2.Y;
                }

                // Sorts the two parameters, because the segments can point in opposite directions.
                if (t0 > t1)
                {
                    var tt = t0;

                    t0 = t1;
                    t1 = tt;
                }

                if (t0 > 1.0 || t1 < 0.0)
                {
                    return null;
                }

                t0 = t0 < 0.0 ? 0 : t0;
                t1 = t1 > 1.0 ? 1 : t1;

                if (t0 == t1)
                {
                    return new Tuple<Point2d, Point2d>((line.Start.ToVector2d() + t0 * v2).ToPoint2d(), Point2d.Undefined);
                }

                var overlapStart = (line.Start.ToVector2d() + t0 * v2).ToPoint2d();
                var overlapEnd = (line.Start.ToVector2d() + t1 * v2).ToPoint2d();

                return new Tuple<Point2d, Point2d>(overlapStart, overlapEnd);
            }

            return null;
        }

        /// <summary>
        /// Unlike LineIntersection, ua is not bounded, so the result is the crossing of the two
        /// infinite lines and may lie outside both segments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2d ProjectedLineIntersection(Line2d line)
        {
            var d = (line.End.Y - line.Start.Y) * (End.X - Start.X) - (line.End.X - line.Start.X) * (End.Y - Start.Y);
            var d1 = (line.End.X - line.Start.X) * (Start.Y - line.Start.Y) - (line.End.Y - line.Start.Y) * (Start.X - line.Start.X);

            if (AbsoluteValue(d) <= Tolerance)
                return UndefinedPoint();

            var ua = d1 / d;

            return new Point2d(Start.X + ua * (End.X - Start.X), Start.Y + ua * (End.Y - Start.Y));
        }

        /// <summary>
        /// Walks distance units from Start along the unit direction; negative values go back past
        /// Start. Example: (0,0)-(3,4) with distance 10 gives (6,8).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2d PointOnLineWithDistance(double distance)
        {
            double dX = End.X - Start.X;
            double dY = End.Y - Start.Y;
            double length = SquareRoot((dX * dX) + (dY * dY));

            dX /= length;
            dY /= length;

            return new Point2d(Start.X + (dX * distance), Start.Y + (dY * distance));
        }

        /// <summary>
        /// First tests collinearity, then range-checks on X, or on Y when the segment is vertical
        /// (X span zero) so that X cannot bound it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPointOnLine(Point2d point)
        {
            if (IsPointOnLineCheckProper(point))
            {
                if (Math.Abs(_start.X - _end.X) > 0)
                {
                    return IsOnLineTestSegment(point.X, _start.X, _end.X);
                }

                return IsOnLineTestSegment(point.Y, _start.Y, _end.Y);
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsPointOnLineCheckProper(Point2d o)
        {
            // Compares the two cross terms; their difference scales with the segment length and
            // the point's offset.
            var num = (_end.X - _start.X)*(o.Y - _start.Y);
            var num2 = (o.X - _start.X)*(_end.Y - _start.Y);
            var flag = false;
            if (Math.Abs(num - num2) <= Tolerance)
            {
                flag = true;
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsOnLineTestSegment(double o, double p, double s)
        {
            if (p - Tolerance <= o && o <= s + Tolerance)
                return true;

            if (s - Tolerance <= o)
                return o <= p + Tolerance;

            return false;
        }

        #region Replacement methods - proxy
        /// <summary>
        /// Returns p1 − p2, so the argument order sets the direction of the vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Vector2d VectorFromPoints(Point2d p1, Point2d p2)
        {
        	return p1 - p2;
        }
        /// <summary>
        /// Casts its argument to Line2d; any other type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Point2d EndPointOf(object o)
        {
        	return ((Line2d)o).End;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Point2d StartPointOf(object o)
        {
        	return ((Line2d)o).Start;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double Dot(Vector2d v1, Vector2d v2)
        {
        	return Vector2d.DotProduct(v1, v2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double SquareRoot(double x)
        {
        	return Math.Sqrt(x);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool IsZero(Vector2d v)
        {
        	return Vector2d.IsZeroVector(v);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Vector2d NormalizeVector(Vector2d v)
        {
        	return Vector2d.Normalize(v);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double Power(double x, double y)
		{
			return Math.Pow(x, y);
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double AbsoluteValue(double x)
		{
        	return Math.Abs(x);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double Cross(Vector2d v1, Vector2d v2)
        {
        	return Vector2d.CrossProduct(v1, v2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Point2d UndefinedPoint()
        {
            return Point2d.Undefined;
        }
        #endregion
    }

}
