/*
 * Immutable box for a measured or placed text: position, size and centerY, the vertical point used
 * to align neighbouring elements. Constructors chain, each later one overriding values set by the
 * one it calls.
 */
namespace torronia.Report.Text {
    public class Dimensions {
        public Dimensions(float w, float h) {
            this.x = 0.0f;
            this.y = 0.0f;
            this.width = w;
            this.height = h;
            this.centerY = this.height / 2.0f;
        }

        /// <summary>
        /// Without an explicit centerY it is the midpoint of y and height, e.g. y 2 and height 10
        /// gives 6.
        /// </summary>
        public Dimensions(float x, float y, float w, float h)
            : this(w, h) {
            this.x = x;
            this.y = y;
            this.centerY = (this.y + this.height) / 2.0f;
        }

        public Dimensions(float x, float y, float w, float h, float centerY)
            : this(x, y, w, h) {
            this.centerY = centerY;
        }

        public Dimensions(float w, float h, float centerY)
            : this(w, h) {
            this.centerY = centerY;
        }

        public float x { get;  private set; }
        public float y { get; private set; }
        public float width { get; private set; }
        public float height { get; private set; }
        public float centerY { get; private set; }

        /// <summary>
        /// Two boxes are equal only when all five values match exactly.
        /// </summary>
        public override bool Equals(object obj) {
            Dimensions other = (Dimensions)obj;
            return other.x == this.x && other.y == this.y && other.width == this.width && other.height == this.height && other.centerY == this.centerY;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

    }
}
