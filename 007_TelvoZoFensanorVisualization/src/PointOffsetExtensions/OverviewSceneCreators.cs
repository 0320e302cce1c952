/*
 * Extension helper that translates a point by a vector, adding the vector's components.
 */
using torronia.Toolkit.Geometry;

namespace PointOffsetExtensions
{
    internal static class PointOffsetHelpers
    {
        public static Point2d OffsetPoint(this Point2d a, Vector2d b)
        {
            return new Point2d(a.X + b.X, a.Y + b.Y);
        }
    }
}
