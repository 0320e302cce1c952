/*
 * Draws parsed content between optional opening and closing bracket characters, enlarging the
 * brackets when they are shorter than the content. getDimensionsInternal and renderInternal build
 * the same bracket texts and apply the same scaling, so the measured width matches what is drawn.
 * The content always uses the caller's renderer, while the brackets use a cloned renderer whose
 * font size may be raised. The type selects the bracket characters and the two flags choose which
 * sides appear.
 */
namespace torronia.Report.Text {
    public class BracketText : Text {
        /// <summary>
        /// Content parsed once from markup in the constructor; it may be any Text node, including a
        /// SequenceText.
        /// </summary>
        private Text m_data;
        private BracketType m_type;
        private bool m_open, m_close;

        public BracketText(string data, BracketType type, bool open, bool close) {
            m_data =  Text.parse(data);
            m_type = type;
            m_open = open;
            m_close = close;
        }

        protected override Dimensions getDimensionsInternal(IRenderer renderer) {
            // Bracket texts are created fresh on each call, so their dimension caches start empty;
            // a type outside the three enum values leaves both null.
            Text open = null, close = null;
            switch (m_type) {
                case BracketType.curly:
                    open = m_open ? new PlainText("{") : null;
                    close = m_close ? new PlainText("}") : null;
                    break;
                case BracketType.rectangular:
                    open = m_open ? new PlainText("[") : null;
                    close = m_close ? new PlainText("]") : null;
                    break;
                case BracketType.round:
                    open = m_open ? new PlainText("(") : null;
                    close = m_close ? new PlainText(")") : null;
                    break;
            }

            IRenderer newRenderer = renderer.clone();

            Dimensions dataDim = m_data.getDimensions(renderer);
            // Only one bracket is measured, as the reference for both sides; with neither m_open
            // nor m_close set the chosen text is null and this throws NullReferenceException.
            Dimensions brcktDim = (open!=null ? open : close).getDimensions(newRenderer);
            if (brcktDim.height < dataDim.height) {
                // The bracket was just measured and cached at the old font size; clearing the
                // caches makes the next getDimensions use the enlarged size.
                if (null != open) open.resetDimensions();
                if (null != close) close.resetDimensions();
                // Scales the clone's font by the height ratio, e.g. content 30 high and bracket 20
                // high gives FontSize times 1.5; the caller's renderer keeps its font size.
                newRenderer.FontSize *= dataDim.height / brcktDim.height;
                brcktDim = (open != null ? open : close).getDimensions(newRenderer);
            }

            // x comes from the first visible part: the opening bracket if present, otherwise the
            // content.
            float x = 0, width = 0;

            if (null != open) {
                Dimensions openDim = open.getDimensions(newRenderer);
                x = openDim.x;
                width = openDim.width;
            } else {
                x = dataDim.x;
            }

            width += dataDim.width;

            if (null != close) {
                Dimensions closeDim = close.getDimensions(newRenderer);
                width += closeDim.width;
            }

            // Height and centerY follow the content alone, so an enlarged bracket does not change
            // the reported height; centerY is the middle of that height.
            return new Dimensions(x, 0, width, dataDim.height, dataDim.height / 2.0f);
        }

        protected override Dimensions renderInternal(IRenderer renderer, float x, float y) {
            Text open = null, close = null;
            switch (m_type) {
                case BracketType.curly:
                    open = m_open ? new PlainText("{") : null;
                    close = m_close ? new PlainText("}") : null;
                    break;
                case BracketType.rectangular:
                    open = m_open ? new PlainText("[") : null;
                    close = m_close ? new PlainText("]") : null;
                    break;
                case BracketType.round:
                    open = m_open ? new PlainText("(") : null;
                    close = m_close ? new PlainText(")") : null;
                    break;
            }

            IRenderer newRenderer = renderer.clone();

            Dimensions dataDim = m_data.getDimensions(renderer);
            Dimensions brcktDim = (open != null ? open : close).getDimensions(newRenderer);
            if (brcktDim.height < dataDim.height) {
                if (null != open) open.resetDimensions();
                if (null != close) close.resetDimensions();
                newRenderer.FontSize *= dataDim.height / brcktDim.height;
                brcktDim = (open != null ? open : close).getDimensions(newRenderer);
            }


            // tmp is the running pen position, advanced by each part's width so open bracket,
            // content and close bracket sit side by side at the same y.
            float tmp = x;

            if (null != open) {
                Dimensions openDim = open.getDimensions(newRenderer);
                open.render(newRenderer, tmp, y);
                tmp += openDim.width;
            }

            // The content is drawn with the original renderer, matching how it was measured.
            Dimensions d = m_data.getDimensions(renderer);
                m_data.render(renderer, tmp, y);
                tmp += d.width;


            if (null != close) {
                Dimensions closeDimension = close.getDimensions(newRenderer);
                close.render(newRenderer, tmp, y);
                tmp += closeDimension.width;
            }

            // Returns the cached measurement, not the positions used for drawing.
            return getDimensions(renderer);
        }

        /// <summary>
        /// The bracket handler in Text.SpecialStringHandler picks these from the names round, rect
        /// and curly.
        /// </summary>
        public enum BracketType {  curly=0, rectangular=1, round=2 };
    }
}
