/*
 * Underlined text that, after drawing, registers the area of its returned dimensions with the
 * renderer as a link to Anchor.
 */
namespace torronia.Report.Text {
    public class URLText : SpecialFontText {
        string Anchor;

        public URLText(string anchor, string text) : base("underline", text) {
            this.Anchor = anchor;
        }

        protected override Dimensions renderInternal(IRenderer renderer, float x, float y) {
            Dimensions dim = base.renderInternal(renderer, x, y);

            renderer.addURL(dim.x, dim.y, dim.width, dim.height, Anchor);

            return dim;
        }

    }
}
