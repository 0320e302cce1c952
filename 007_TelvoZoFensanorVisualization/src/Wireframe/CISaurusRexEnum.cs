/*
 * Models the four sides of a rectangle with one corner at the origin as line segments keyed by
 * edge kind, and answers projection queries against them. The constructor stores all four segments
 * in the dictionary, which every later query reads. ClosestPointOnEdge projects a point onto one
 * edge; FarthestEndpointOnEdge runs that projection on both ends of a curve and picks one result;
 * OffsetFromEdge moves a copy of a point along the axis that leaves the rectangle through that
 * edge.
 */
namespace Wireframe
{
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal partial class EdgeLineSet
    {
        /// <summary>
        /// Holds one segment per edge kind; only the four kinds set in the constructor are present,
        /// so a lookup with any other key throws KeyNotFoundException.
        /// </summary>
        private Dictionary<EdgeKinds.Edge, Line> edgeLines;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EdgeLineSet(double height, double width)
        {
            InitializeFields(this);
            Point3D origin = (Point3D)GetOriginPoint();
            // Corners of a width-by-height rectangle; for example, width 4 and height 3 give
            // (0,0), (4,0), (0,3) and (4,3).
            Point3D bottomRight = new Point3D(width, 0.0);
            Point3D topLeft = new Point3D(0.0, height);
            Point3D topRight = new Point3D(width, height);
            // For positive width and height the segments run counter-clockwise (bottom, right,
            // top, left), each starting where the previous one ends.
            edgeLines[EdgeKinds.Edge.Left] = new Line(topLeft, origin);
            edgeLines[EdgeKinds.Edge.Right] = new Line(bottomRight, topRight);
            edgeLines[EdgeKinds.Edge.Top] = new Line(topRight, topLeft);
            edgeLines[EdgeKinds.Edge.Bottom] = new Line(origin, bottomRight);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point3D ClosestPointOnEdge(Point3D point, EdgeKinds.Edge edge)
        {
            Line line = edgeLines[edge];
            // ClosestPointTo reports the parameter of the nearest point on the line, and
            // PointAtLine turns that parameter back into coordinates.
            double parameter;
            line.ClosestPointTo(point, out parameter);
            return (Point3D)PointAtLine(line, parameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point3D FarthestEndpointOnEdge(ICurve curve, EdgeKinds.Edge edge)
        {
            Point3D startProjection = ClosestPointOnEdge((Point3D)GetStartPoint(curve), edge);
            Point3D endProjection = ClosestPointOnEdge((Point3D)GetEndPoint(curve), edge);
            // Squared distances keep the same order as distances, so no square root is needed. The
            // projection of the endpoint nearer the edge is returned, and a tie returns the start
            // projection.
            if (SquaredDistance(GetStartPoint(curve), startProjection) > SquaredDistance(GetEndPoint(curve), endProjection))
                return endProjection;
            return startProjection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point3D OffsetFromEdge(Point3D point, EdgeKinds.Edge edge, double distance)
        {
            Vector3D direction = new Vector3D();
            // For positive width and height, each case picks the unit axis pointing away from the
            // interior. An edge matching no case keeps the zero vector and the point does not
            // move. Example: (0,5) with Left and distance 2 becomes (-2,5).
            switch (edge)
            {
                case EdgeKinds.Edge.Top:
                    direction = (Vector3D)GetAxisY();
                    break;
                case EdgeKinds.Edge.Bottom:
                    direction = (Vector3D)ScaleVectorByFactor(-1.0, GetAxisY());
                    break;
                case EdgeKinds.Edge.Left:
                    direction = (Vector3D)ScaleVectorByFactor(-1.0, GetAxisX());
                    break;
                case EdgeKinds.Edge.Right:
                    direction = (Vector3D)GetAxisX();
                    break;
            }
            // TransformPoint changes its argument in place, so the translation is applied to a
            // clone and the caller's point is left unchanged.
            Point3D result = (Point3D)ClonePoint(point);
            TransformPoint(result, new Translation((Vector3D)ScaleVector(direction, distance)));
            return result;
        }

        /// <summary>
        /// Each of these wrappers makes one library call through object-typed parameters and
        /// results, which the callers cast back to Point3D or Vector3D.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal object GetOriginPoint() { return Point3D.Origin; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal object PointAtLine(object a, double b) { return ((Line)a).PointAt(b); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal object GetStartPoint(object a) { return ((ICurve)a).StartPoint; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal object GetEndPoint(object a) { return ((ICurve)a).EndPoint; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal double SquaredDistance(object a, object b) { return Point3D.DistanceSquared((Point3D)a, (Point3D)b); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal object GetAxisX() { return Vector3D.AxisX; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal object ScaleVectorByFactor(double a, object b) { return a * (Vector3D)b; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal object GetAxisY() { return Vector3D.AxisY; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal object ClonePoint(object a) { return ((Point2D)a).Clone(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal object ScaleVector(object a, double b) { return (Vector3D)a * b; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void TransformPoint(object a, object b) { ((Point2D)a).TransformBy((Transformation)b); }
    }
}
