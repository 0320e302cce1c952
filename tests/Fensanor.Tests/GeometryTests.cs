using System.Linq;
using torronia.Toolkit.Geometry;
using Xunit;

namespace Fensanor.Tests
{
	public class GeometryTests
	{
		[Fact]
		public void SquareWithMidEdgeVertexIsConvex()
		{
			var polygon = new Polygon2d { new Point2d(0, 0), new Point2d(5, 0), new Point2d(10, 0), new Point2d(10, 10), new Point2d(0, 10) };
			Assert.True(polygon.IsConvex);
		}

		[Fact]
		public void LShapedPolygonContainsCentroidEdgesAndConvexity()
		{
			// clockwise L: a 20 x 10 bar with a 10 x 10 block on its left half
			var polygon = new Polygon2d { new Point2d(0, 0), new Point2d(0, 20), new Point2d(10, 20), new Point2d(10, 10), new Point2d(20, 10), new Point2d(20, 0) };

			Assert.True(polygon.ContainsPoint(5, 15));
			Assert.True(polygon.ContainsPoint(new Point2d(20, 5)));      // on an edge
			Assert.False(polygon.ContainsPoint(15, 15));                 // in the notch
			Assert.False(polygon.IsConvex);

			var centroid = polygon.GetCentroid();
			Assert.Equal(25.0 / 3.0, centroid.X, 9);
			Assert.Equal(25.0 / 3.0, centroid.Y, 9);

			var edges = polygon.GetEdges().ToList();
			Assert.Equal(6, edges.Count);
			Assert.Equal(80.0, edges.Sum(e => e.Length), 9);
			Assert.Equal(new Point2d(0, 0), edges.Last().End);
		}

		[Fact]
		public void LinesIntersectProjectAndMeasureDistance()
		{
			var line = new Line2d(0, 0, 10, 0);

			var crossing = line.LineIntersection(new Line2d(4, -2, 4, 3));
			Assert.Equal(new Point2d(4, 0), crossing);
			Assert.True(line.LineIntersection(new Line2d(12, -2, 12, 3)).IsUndefined());
			Assert.Equal(new Point2d(12, 0), line.ProjectedLineIntersection(new Line2d(12, -2, 12, 3)));
			Assert.True(line.LineIntersection(new Line2d(0, 1, 10, 1)).IsUndefined());   // parallel

			Assert.Equal(new Point2d(3, 0), line.ProjectedPointOnLine(new Point2d(3, 7)));
			Assert.True(line.ProjectedPointOnLine(new Point2d(-3, 7)).IsUndefined());
			Assert.Equal(new Point2d(-3, 0), line.ProjectedPointOnLine(new Point2d(-3, 7), false));

			Assert.Equal(7.0, line.DistanceToPoint(new Point2d(3, 7)), 9);
			Assert.Equal(5.0, line.DistanceToPoint(new Point2d(13, 4)), 9);        // beyond the end
			Assert.True(line.IsPointOnLine(new Point2d(6, 0)));
			Assert.False(line.IsPointOnLine(new Point2d(11, 0)));
			Assert.False(new Line2d(0, 0, 1, 0).IsPointOnLine(new Point2d(0.5, 0.5)));   // off a short line
		}
	}
}
