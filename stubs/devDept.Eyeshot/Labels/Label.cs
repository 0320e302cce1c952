// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): labels, screen texts pinned to
// a point of the scene (drawn by a renderer only, so not written to drawing files).
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Labels
{
    public abstract class Label
    {
        private readonly string text;
        private readonly Font font;
        private readonly Color color;

        protected Label(Point3D anchorPoint, string text, Font font, Color color)
        {
            AnchorPoint = new Point3D(anchorPoint.X, anchorPoint.Y, anchorPoint.Z);
            this.text = text;
            this.font = font;
            this.color = color;
        }

        public Point3D AnchorPoint { get; set; }

        public Color FillColor { get; set; }

        public ContentAlignment Alignment { get; set; }
    }

    /// <summary>A text joined to its anchor point by a leader, offset on screen by (dx, dy) pixels.</summary>
    public class LeaderAndText : Label
    {
        private readonly Vector2D offset;

        public LeaderAndText(Point3D anchorPoint, string text, Font font, Color color, int dx, int dy)
            : this(anchorPoint, text, font, color, new Vector2D(dx, dy))
        {
        }

        public LeaderAndText(Point3D anchorPoint, string text, Font font, Color color, Vector2D offset)
            : base(anchorPoint, text, font, color)
        {
            this.offset = offset;
        }
    }

    public class TextOnly : Label
    {
        public TextOnly(Point3D anchorPoint, string text, Font font, Color color)
            : base(anchorPoint, text, font, color)
        {
        }

        public TextOnly(double x, double y, double z, string text, Font font, Color color)
            : this(new Point3D(x, y, z), text, font, color)
        {
        }
    }
}
