/*
 * Draws a superscript and/or subscript in a reduced font next to a preceding element. Its height
 * starts from the preceding element's height, or the height of 'A' when there is none, and grows
 * by how far each part reaches above or below it. SequenceText links the preceding element through
 * setPreceding and merges consecutive instances through assignPartial, so 'x^{2}_{i}' becomes one
 * object holding both parts. The reduced font comes from a renderer clone with FontSize multiplied
 * by SmallTextSizeFactor.
 */
using System;
using System.Linq;

namespace torronia.Report.Text {
    public class HighLowText : Text {
        private Text m_high, m_low;
        /// <summary>
        /// Set by SequenceText to the element appended just before; stays null when this is the
        /// first element.
        /// </summary>
        private Text m_preceding = null;

        public HighLowText(string high, string low) {
            if (high != null) m_high = Text.parse(high);
            if (low != null) m_low = Text.parse(low);
        }

        /// <summary>
        /// Only parts present in partial overwrite, so a high part followed by a low part keeps
        /// both.
        /// </summary>
        public void assignPartial(HighLowText partial) {
            if (partial.m_high != null) m_high = partial.m_high;
            if (partial.m_low != null) m_low = partial.m_low;
        }
  
        protected override Dimensions getDimensionsInternal(IRenderer renderer) {
            Dimensions precDim = null;
            if (null != m_preceding) {
                precDim = m_preceding.getDimensions(renderer);
            } else {
                precDim = Text.parse("A").getDimensions(renderer);
            }

            IRenderer hlRenderer = renderer.clone();
            hlRenderer.FontSize *= renderer.SmallTextSizeFactor;

            FontMetrics mainFM = renderer.getFontMetrics();
            FontMetrics hlFM = hlRenderer.getFontMetrics();

            // Starts from the reference height; the high part adds on top and moves centerY down
            // by the same amount so the baseline stays aligned with neighbours.
            float x = 0, y = 0, height = precDim.height, width = 0, centerY=precDim.centerY;

            if (m_high != null) {
                Dimensions highDim = m_high.getDimensions(hlRenderer);
                // Position and width are the maxima over whichever parts exist, since both are
                // drawn at the same x.
                x = Math.Max(x, highDim.x);
                y = Math.Max(y, highDim.y);
                width = Math.Max(width, highDim.width);
                float plus = calcTopPlus(hlRenderer, mainFM, hlFM);
                height += plus;
                centerY += plus;
            }

            if (m_low != null) {
                Dimensions lowDim = m_low.getDimensions(hlRenderer);
                x = Math.Max(x, lowDim.x);
                y = Math.Max(y, lowDim.y);
                width = Math.Max(width, lowDim.width);
                // The low part only extends the height; centerY is unchanged because it hangs
                // below.
                height += calcBottomPlus(hlRenderer, renderer, mainFM, hlFM);
            }

            return new Dimensions(x, y, width, height, centerY);
        }

        /// <summary>
        /// Returns how far the high part reaches above the reference height, combining its measured
        /// height with the differences in upper space and line spacing between the two fonts and an
        /// overlap fraction of the small font's cell height.
        /// </summary>
        private float calcTopPlus(IRenderer hlRenderer, FontMetrics fmMain, FontMetrics fmHL) {
            Dimensions highDim = m_high.getDimensions(hlRenderer);
            return -(
                fmMain.UpperSpacePx() - fmHL.UpperSpacePx() 
                - highDim.height
                 + Text.parse("A").getDimensions(hlRenderer).height-fmHL.LineSpacingPx() 
                 + hlRenderer.TextBaseOverlapHigh * fmHL.CellHeightPx()
            );
        }

        /// <summary>
        /// Returns how far the low part reaches below, from its height minus the main font's 'A'
        /// height less line spacing, reduced by an overlap fraction of the small font's cell
        /// height.
        /// </summary>
        private float calcBottomPlus(IRenderer hlRenderer, IRenderer mainRenderer, FontMetrics fmMain, FontMetrics fmHL) {
            Dimensions lowDim = m_low.getDimensions(hlRenderer);
            return (lowDim.height - (Text.parse("A").getDimensions(mainRenderer).height-fmMain.LineSpacingPx()) 
                - hlRenderer.TextBaseOverlapLow * fmHL.CellHeightPx());
        }


        protected override Dimensions renderInternal(IRenderer renderer, float x, float y) {
            Dimensions dim = getDimensions(renderer);

            IRenderer hlRenderer = renderer.clone();
            hlRenderer.FontSize *= renderer.SmallTextSizeFactor;


            if (null != m_preceding) {
                m_preceding.resetDimensions(); // has an influence on the dimensions from the high part...
                m_preceding.getDimensions(renderer); // rebuild dimensions
            }

            FontMetrics mainFM = renderer.getFontMetrics();
            FontMetrics hlFM = hlRenderer.getFontMetrics();

            // The high part starts at the top of the box; the low part is placed so its bottom
            // meets the bottom of the box.
            if (null != m_high) {
                m_high.render(hlRenderer, x, y);
            }

            if (null != m_low) {
                m_low.render(hlRenderer, x, y + dim.height - m_low.getDimensions(hlRenderer).height);
            }

            return dim;
        }

        public void setPreceding(Text text) {
            this.m_preceding = text;
        }
    }
}
