// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): curves. A curve's parameter is
// the length along it from its start point.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public interface ICurve
    {
        Point3D StartPoint { get; }

        Point3D EndPoint { get; }

        /// <summary>The point at length <paramref name="t"/> along the curve (clamped to the curve).</summary>
        Point3D PointAt(double t);

        /// <summary>Finds the parameter of the curve point nearest to <paramref name="point"/>.</summary>
        bool ClosestPointTo(Point3D point, out double t);
    }

    public abstract class Curve : Entity, ICurve
    {
        /// <summary>Chord tolerance used where no other is given.</summary>
        internal const double FineTolerance = 0.01;

        public virtual Point3D StartPoint => Points(FineTolerance)[0];

        public virtual Point3D EndPoint => Points(FineTolerance).Last();

        public virtual Point3D PointAt(double t) => PointAlong(Points(FineTolerance), t);

        public bool ClosestPointTo(Point3D point, out double t)
        {
            List<Point3D> points = Points(FineTolerance);
            // compare |q - p|^2 - |p|^2 scaled by |p|, which stays finite for far points
            double scale = Math.Max(1, Math.Max(Math.Abs(point.X), Math.Max(Math.Abs(point.Y), Math.Abs(point.Z))));
            var p = new Vector3D(point.X / scale, point.Y / scale, point.Z / scale);
            double best = double.PositiveInfinity, length = 0;
            t = 0;
            for (int i = 0; i + 1 < points.Count; i++)
            {
                Point3D a = points[i];
                var d = new Vector3D(a, points[i + 1]);
                double dd = Vector3D.Dot(d, d);
                double u = dd > 0 ? (Vector3D.Dot(p, d) - Vector3D.Dot(a, d) / scale) * scale / dd : 0;
                u = Math.Max(0, Math.Min(1, u));
                var q = new Point3D(a.X + u * d.X, a.Y + u * d.Y, a.Z + u * d.Z);
                double measure = Vector3D.Dot(q, q) / scale - 2 * Vector3D.Dot(q, p);
                if (measure < best)
                {
                    best = measure;
                    t = length + u * Math.Sqrt(dd);
                }
                length += Math.Sqrt(dd);
            }
            return points.Count > 1;
        }

        /// <summary>New points from start to end, no chord farther than <paramref name="tolerance"/> from the curve.</summary>
        internal abstract List<Point3D> Points(double tolerance);

        internal override IEnumerable<Point3D> GetBoxPoints(BlockKeyedCollection blocks) => Points(FineTolerance);

        internal static Point3D PointAlong(IList<Point3D> points, double t)
        {
            for (int i = 0; i + 1 < points.Count; i++)
            {
                double length = points[i].DistanceTo(points[i + 1]);
                if (t <= length || i + 2 == points.Count)
                {
                    double u = length > 0 ? Math.Max(0, Math.Min(1, t / length)) : 0;
                    Point3D a = points[i], b = points[i + 1];
                    return new Point3D(a.X + u * (b.X - a.X), a.Y + u * (b.Y - a.Y), a.Z + u * (b.Z - a.Z));
                }
                t -= length;
            }
            return Copy(points[0]);
        }
    }

    public class Line : Curve
    {
        private Point3D start;
        private Point3D end;

        public Line(Point3D start, Point3D end)
        {
            this.start = Copy(start);
            this.end = Copy(end);
        }

        public Line(double x1, double y1, double x2, double y2)
            : this(new Point3D(x1, y1), new Point3D(x2, y2))
        {
        }

        public override Point3D StartPoint => start;

        public override Point3D EndPoint => end;

        public override void TransformBy(Transformation transformation)
        {
            start.TransformBy(transformation);
            end.TransformBy(transformation);
        }

        internal override void CopyGeometry()
        {
            start = Copy(start);
            end = Copy(end);
        }

        internal override List<Point3D> Points(double tolerance) => new List<Point3D> { Copy(start), Copy(end) };
    }

    public class LinearPath : Curve
    {
        private List<Point3D> vertices;

        public LinearPath(params Point3D[] points)
            : this((IList<Point3D>)points)
        {
        }

        public LinearPath(IList<Point3D> points)
        {
            vertices = points.Select(Copy).ToList();
        }

        public override void TransformBy(Transformation transformation) => vertices.ForEach(v => v.TransformBy(transformation));

        internal override void CopyGeometry() => vertices = vertices.Select(Copy).ToList();

        internal override List<Point3D> Points(double tolerance) => vertices.Select(Copy).ToList();
    }

    /// <summary>A full circle about the origin of its plane.</summary>
    public class Circle : Curve
    {
        public Circle(Plane plane, double radius)
            : this(plane, plane.Origin, radius, 0, 2 * Math.PI)
        {
        }

        /// <summary>From <paramref name="startAngle"/> to <paramref name="endAngle"/> (radians from the plane's X axis,
        /// counter-clockwise about its normal).</summary>
        internal Circle(Plane plane, Point3D center, double radius, double startAngle, double endAngle)
        {
            Plane = new Plane(center, plane.AxisX, plane.AxisY);
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public Point3D Center => Plane.Origin;

        internal Plane Plane { get; private set; }

        internal double Radius { get; private set; }

        internal double StartAngle { get; }

        internal double EndAngle { get; }

        public override Point3D PointAt(double t) =>
            PointAtAngle(StartAngle + Math.Sign(EndAngle - StartAngle) * Math.Max(0, Math.Min(Math.Abs(EndAngle - StartAngle), t / Radius)));

        public override void TransformBy(Transformation transformation)
        {
            Plane.TransformBy(transformation);
            Radius *= Plane.AxisX.Length;
            Plane = new Plane(Plane.Origin, Plane.AxisX, Plane.AxisY);
        }

        internal override void CopyGeometry() => Plane = new Plane(Plane.Origin, Plane.AxisX, Plane.AxisY);

        internal override List<Point3D> Points(double tolerance)
        {
            double sweep = EndAngle - StartAngle;
            double step = tolerance < Radius ? 2 * Math.Acos(1 - tolerance / Radius) : Math.PI / 2;
            int count = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweep) / Math.Min(step, Math.PI / 4)));
            return Enumerable.Range(0, count + 1).Select(i => PointAtAngle(StartAngle + sweep * i / count)).ToList();
        }

        private Point3D PointAtAngle(double angle) => Plane.PointAt(Radius * Math.Cos(angle), Radius * Math.Sin(angle));
    }

    public class Arc : Circle
    {
        /// <summary>An arc about <paramref name="center"/> in a plane parallel to <paramref name="plane"/>, from the
        /// plane's X direction through <paramref name="angle"/> (counter-clockwise about the normal when positive).</summary>
        public Arc(Plane plane, Point3D center, double radius, double angle)
            : base(plane, center, radius, 0, angle)
        {
        }

        /// <summary>An arc in the plane about a centre, counter-clockwise from a start point to the direction of an
        /// end point (all in plane coordinates).</summary>
        public Arc(Plane plane, Point2D center, Point2D start, Point2D end)
            : base(plane, plane.PointAt(center.X, center.Y), Math.Sqrt(Square(start.X - center.X) + Square(start.Y - center.Y)),
                Math.Atan2(start.Y - center.Y, start.X - center.X), CounterClockwiseEnd(center, start, end))
        {
        }

        private static double Square(double x) => x * x;

        private static double CounterClockwiseEnd(Point2D center, Point2D start, Point2D end)
        {
            double a0 = Math.Atan2(start.Y - center.Y, start.X - center.X);
            double a1 = Math.Atan2(end.Y - center.Y, end.X - center.X);
            while (a1 <= a0)
                a1 += 2 * Math.PI;
            return a1;
        }
    }

    /// <summary>Curves joined end to start; a curve that runs the other way round is followed backwards.</summary>
    public class CompositeCurve : Curve
    {
        public CompositeCurve(params ICurve[] curves)
            : this((IEnumerable<ICurve>)curves)
        {
        }

        public CompositeCurve(IEnumerable<ICurve> curves)
        {
            CurveList = curves.ToList();
        }

        public List<ICurve> CurveList { get; private set; }

        public override void TransformBy(Transformation transformation)
        {
            foreach (ICurve curve in CurveList)
                ((Entity)curve).TransformBy(transformation);
        }

        internal override void CopyGeometry() => CurveList = CurveList.Select(c => (ICurve)((Entity)c).Clone()).ToList();

        internal override List<Point3D> Points(double tolerance)
        {
            var pieces = CurveList.Select(c => ((Curve)c).Points(tolerance)).Where(p => p.Count > 0).ToList();
            var result = new List<Point3D>();
            for (int i = 0; i < pieces.Count; i++)
            {
                List<Point3D> piece = pieces[i];
                if (result.Count == 0 && i + 1 < pieces.Count)
                {
                    // the first piece runs towards whichever end of the second lies nearer
                    List<Point3D> next = pieces[i + 1];
                    double toEnd = Math.Min(piece.Last().DistanceTo(next[0]), piece.Last().DistanceTo(next.Last()));
                    double toStart = Math.Min(piece[0].DistanceTo(next[0]), piece[0].DistanceTo(next.Last()));
                    if (toStart < toEnd)
                        piece.Reverse();
                }
                else if (result.Count > 0 && result.Last().DistanceTo(piece.Last()) < result.Last().DistanceTo(piece[0]))
                    piece.Reverse();
                if (result.Count > 0 && result.Last() == piece[0])
                    piece.RemoveAt(0);
                result.AddRange(piece);
            }
            return result;
        }
    }
}
