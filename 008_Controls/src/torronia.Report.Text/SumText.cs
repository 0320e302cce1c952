/*
 * Draws a summation: a symbol-font character, scaled up to the content height if shorter, followed
 * by the content, with the low and high bounds in a reduced font centered below and above the
 * symbol. getDimensionsInternal and renderInternal repeat the same measurement so drawn positions
 * agree with the reported box. The symbol text is shared by both methods, so its cache is cleared
 * before each measurement.
 */
namespace torronia.Report.Text {
    public class SumText : Text {
        private Text m_low, m_high, m_data;
        /// <summary>
        /// Reused on every call; its cached size depends on which font size measured it last.
        /// </summary>
        private SymbolText c_sigmaText = new SymbolText("S");

        public SumText(string boundsLow, string boundsHigh, string data) {
            m_low = Text.parse(boundsLow);
            m_high = Text.parse(boundsHigh);
            m_data = Text.parse(data);
        }

        protected override Dimensions getDimensionsInternal(IRenderer renderer) {
            IRenderer newRenderer = renderer.clone();
            newRenderer.FontSize *= renderer.SmallTextSizeFactor;
            c_sigmaText.resetDimensions();
            Dimensions sigmaDim = c_sigmaText.getDimensions(renderer);
            Dimensions dataDim = m_data.getDimensions(renderer);
            Dimensions highDim = m_high.getDimensions(newRenderer);
            Dimensions lowDim = m_low.getDimensions(newRenderer);

            IRenderer newSigmaRenderer = renderer.clone();

            // When the content is taller, the symbol is remeasured with a clone whose font is
            // scaled by the height ratio, e.g. content 30 and symbol 20 give FontSize times 1.5.
            if (sigmaDim.height < dataDim.height) {
                c_sigmaText.resetDimensions();
                newSigmaRenderer.FontSize *= dataDim.height / sigmaDim.height;
                sigmaDim = c_sigmaText.getDimensions(newSigmaRenderer);
            }

            // Only 60% of each bound's height is added, so bounds overlap the symbol box; e.g.
            // symbol 20 and bounds 10 each give height 32 and centerY 16.
            float corr_low = (float)(lowDim.height*0.6);
            float corr_high = (float)(highDim.height*0.6);

            // Width counts only symbol and content; bounds are centered over the symbol and do not
            // widen the box.
            return new Dimensions(sigmaDim.x, 0, sigmaDim.width + dataDim.width, sigmaDim.height + corr_low + corr_high, (float) + corr_high + sigmaDim.height/2.0f);
        }

        protected override Dimensions renderInternal(IRenderer renderer, float x, float y) {
            // Clears the part caches so they are measured with this renderer rather than whichever
            // measured them before.
            m_low.resetDimensions();
            m_high.resetDimensions();
            m_data.resetDimensions();

            Dimensions dim = getDimensions(renderer);

            IRenderer newRenderer = renderer.clone();
            newRenderer.FontSize *= renderer.SmallTextSizeFactor;
            c_sigmaText.resetDimensions();
            Dimensions sigmaDim = c_sigmaText.getDimensions(renderer);
            Dimensions dataDim = m_data.getDimensions(renderer);
            Dimensions highDim = m_high.getDimensions(newRenderer);
            Dimensions lowDim = m_low.getDimensions(newRenderer);

            IRenderer newSigmaRenderer = renderer.clone();

            if (sigmaDim.height < dataDim.height) {
                c_sigmaText.resetDimensions();
                newSigmaRenderer.FontSize *= dataDim.height / sigmaDim.height;
                sigmaDim = c_sigmaText.getDimensions(newSigmaRenderer);
            }

            // Symbol and content are centered vertically in the box; the high bound's bottom lies
            // a quarter of the symbol height below the symbol's top, and the low bound starts 90%
            // of the way down the symbol.
            c_sigmaText.render(newSigmaRenderer, x, y + (dim.height - sigmaDim.height) / 2.0f);
            m_data.render(renderer, x + sigmaDim.width, y + (dim.height - dataDim.height) / 2.0f);
            m_high.render(newRenderer, x + (sigmaDim.width - highDim.width)/2.0f, y + (dim.height - sigmaDim.height*0.5f) / 2.0f -highDim.height);
            m_low.render(newRenderer, x + (sigmaDim.width - lowDim.width) / 2.0f,  y  + (dim.height - sigmaDim.height) / 2.0f + sigmaDim.height * 0.9f);

            return dim;
        }
    }
}
