/*
 * Measures and draws its string like any plain Text, but through a cloned renderer whose FontName
 * is set to Symbol; the handlers in Text use it for short symbol strings.
 */
namespace torronia.Report.Text {
    public class SymbolText : Text {
        public SymbolText(string text) : base(text) {}

        protected override Dimensions getDimensionsInternal(IRenderer renderer) {
            IRenderer newRenderer = renderer.clone();
            newRenderer.FontName = "Symbol";
            return base.getDimensionsInternal(newRenderer);
        }

        protected override Dimensions renderInternal(IRenderer renderer, float x, float y) {
            IRenderer newRenderer = renderer.clone();
            newRenderer.FontName = "Symbol";
            return base.renderInternal(newRenderer, x, y);
        }
    }
}
