/*
 * Stacks two parsed parts as a fraction, each centered horizontally within the wider of the two,
 * with a bar of line width 1 drawn between them.
 */
using System;
using System.Linq;

namespace torronia.Report.Text {
    public class FractText : Text {
        private Text m_upper, m_lower;

        public FractText(string upper, string lower) {
            m_upper = Text.parse(upper);
            m_lower = Text.parse(lower);
        }

        protected override Dimensions getDimensionsInternal(IRenderer renderer) {
            Dimensions upperDim = m_upper.getDimensions(renderer);
            Dimensions lowerDim = m_lower.getDimensions(renderer);

            // Height is the sum of both parts and centerY the upper part's height, so neighbours
            // in a sequence align on the fraction bar.
            return new Dimensions(Math.Max(upperDim.x, lowerDim.x), Math.Max(upperDim.y, lowerDim.y), Math.Max(upperDim.width, lowerDim.width), upperDim.height + lowerDim.height, upperDim.height);
        }

        protected override Dimensions renderInternal(IRenderer renderer, float x, float y) {
            Dimensions dim = getDimensions(renderer);

            // The renderer's line width is changed only for the bar and restored before returning.
            float oldLineWidth = renderer.LineWidth;
            renderer.LineWidth = 1.0f;

            Dimensions upperDim = m_upper.getDimensions(renderer);
            // Centering offset, e.g. total width 50 and upper width 30 start the upper part 10
            // further right.
            m_upper.render(renderer, x + (dim.width - upperDim.width) / 2.0f, y);
            y += upperDim.height;
            // The bar sits at the top of the lower part, raised by the main font's lower space.
            renderer.drawLine(x, y - renderer.getFontMetrics().LowerSpacePx(), dim.width, 0);

            Dimensions lowerDim = m_lower.getDimensions(renderer);
            m_lower.render(renderer, x + (dim.width - lowerDim.width) / 2.0f, y);
            y += lowerDim.height;

            renderer.LineWidth = oldLineWidth;
            
            return dim;
        }
    }
}
