/*
 * Holds a row of Text elements drawn left to right, and is the container Text.parse fills.
 * Appending merges adjacent plain characters into one PlainText, folds consecutive HighLowText
 * parts together and hands each new HighLowText its preceding element. Measuring sums widths and
 * takes the maxima of heights and centerY; rendering shifts each element vertically so all centerY
 * values line up.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace torronia.Report.Text {
    public class SequenceText : Text {
        LinkedList<Text> m_elements = new LinkedList<Text>();

        public SequenceText() : base() { }

        public void append(char c) {
            if (0 < m_elements.Count && m_elements.Last.Value is PlainText) {
                PlainText t = (PlainText)m_elements.Last.Value;
                t.appendData(c);
            } else {
                append(new PlainText(c.ToString()));
            }
        }

        public void append(Text text) {
            // A second HighLowText in a row is folded into the first instead of being added, so
            // its parts land in one object.
            if (0 < m_elements.Count && m_elements.Last.Value is HighLowText && text is HighLowText) {
                HighLowText last = (HighLowText)m_elements.Last.Value;
                HighLowText tmp = (HighLowText)text;
                last.assignPartial(tmp);

            } else if (0 < m_elements.Count && m_elements.Last.Value is PlainText && text is PlainText) {
                PlainText lastObject = (PlainText)m_elements.Last.Value;
                PlainText currObject = (PlainText)text;
                lastObject.appendData(currObject);

            } else {
                if (text is HighLowText) {
                    // The first element of a sequence gets no preceding element, and HighLowText
                    // then uses 'A' as reference.
                    if (0 < m_elements.Count) {
                        ((HighLowText)text).setPreceding(m_elements.Last.Value);
                    }
                }

                this.m_elements.AddLast(text);
            }
        }

        protected override Dimensions getDimensionsInternal(IRenderer renderer) {
            float w = 0;
            float h = 0;
            float c = 0;
            // float.MinValue marks that no element has been seen yet, so x and y come from the
            // first element only; an empty sequence ends with 0 after clamping.
            float x = float.MinValue;
            float y = float.MinValue;
            bool  multiLine = false;

            foreach (Text element in m_elements) {
                Dimensions elementDim = element.getDimensions(renderer);
                w += elementDim.width;
                h = Math.Max(h, elementDim.height);
                c = Math.Max(c, elementDim.centerY);
                if (float.MinValue == x) {
                    x = elementDim.x;
                    y = elementDim.y;
                }
                // A NewLine anywhere but in the last position marks the row as multi-line, and its
                // width then becomes float.MaxValue.
                multiLine |= (element is NewLine && element != m_elements.Last.Value);
            }

            x = Math.Max(x, 0);
            y = Math.Max(y, 0);

            if (multiLine) {
                w = float.MaxValue;
            }

            return new Dimensions(x, y, w, h, c);
        }

        protected override Dimensions renderInternal(IRenderer renderer, float x, float y) {
            Dimensions dim = getDimensions(renderer);

            foreach (Text element in this.m_elements) {
                Dimensions elementDim = element.getDimensions(renderer);
                // The vertical shift aligns centers, e.g. row centerY 10 and element centerY 6
                // draw the element 4 lower.
                element.render(renderer, x, y+dim.centerY-elementDim.centerY);
                x += elementDim.width;
            }

            return dim;
        }

        /// <summary>
        /// Returns a new list, so changes to it do not affect the sequence.
        /// </summary>
        public List<Text> getElements() {
            return new List<Text>(this.m_elements);
        }
    }
}
