/*
 * Plain text run whose buffer can grow, letting SequenceText merge adjacent characters and runs
 * into one element.
 */
using System.Linq;

namespace torronia.Report.Text {
    public class PlainText : Text {
        public PlainText(string text)
            : base(text) {
        }

        public void appendData(PlainText text) {
            this.a.Append(text.a);
        }

        public void appendData(char c) {
            this.a.Append(c);
        }
    }
}
