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
	}
}
