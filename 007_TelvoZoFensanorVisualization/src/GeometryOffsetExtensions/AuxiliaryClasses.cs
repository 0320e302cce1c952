/*
 * Extension helper that translates a line by a vector, moving both its start and end points by the
 * same offset.
 */
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;

namespace GeometryOffsetExtensions
{
    internal static class LineOffsetHelpers
    {
        public static Line2d OffsetLine(this object a, Vector2d b)
        {
            // The argument is typed as object, so the cast throws InvalidCastException when it is
            // not a Line2d.
            var line = (Line2d)a;
            return new Line2d( 
                new Point2d(line.Start.X + b.X,
                    line.Start.Y + b.Y),
                new Point2d(line.End.X + b.X,
                    line.End.Y + b.Y));
        }
    }
}
