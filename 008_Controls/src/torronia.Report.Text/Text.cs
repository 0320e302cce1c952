/*
 * Base node of a small markup language for report text, and the parser that builds trees of nodes
 * from it. parse walks the string, turning '^{...}' and '_{...}' into HighLowText, backslash
 * escapes into literal characters and '\name{...}' into nodes built by the handler registered
 * under that name; other characters are collected in a SequenceText. Each node keeps its text in a
 * buffer, caches its measured Dimensions until resetDimensions, and is drawn through render, which
 * brackets drawing with startText and endText. A per-thread variable table feeds replace and the
 * var handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace torronia.Report.Text {
    public class Text {
        /// <summary>
        /// A ThreadStatic field is initialized only on the thread that runs the static initializer;
        /// other threads see null, which the Variables getter replaces with a new empty table for
        /// that thread.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<string, string> c_variables = new Dictionary<string, string>();
        public static Dictionary<string, string> Variables {
            get {
                if (null == c_variables) {
                    c_variables = new Dictionary<string, string>();
                }
                return c_variables;
            }
        }

        // replace %%variables%%
        public static string replace(string text) {
            // Copies text while swapping each %%name%% for its value from Variables, e.g.
            // 'a%%x%%b' with x set to 1 gives 'a1b'; an unknown name throws KeyNotFoundException.
            StringBuilder s = new StringBuilder();
            int pos = 0;
            while (true) {
                int pos1 = text.IndexOf("%%", pos);
                if (-1 == pos1) {
                    s.Append(text.Substring(pos));
                    break;
                }

                int pos2 = text.IndexOf("%%", pos1 + 2);
                // An opening %% without a closing one is copied unchanged together with the rest
                // of the text.
                if (-1 == pos2) {
                    s.Append(text.Substring(pos));
                    break;
                }

                if (pos < pos1) {
                    s.Append(text.Substring(pos, pos1 - pos));
                }

                string var = text.Substring(pos1 + 2, pos2 - pos1 - 2);
                s.Append(Variables[var]);

                // Scanning resumes after the closing %%, so inserted values are not scanned again.
                pos = pos2 + 2;
            }
            return s.ToString();
        }

        // escape special chars ( '_^{}\')
        public static string escape(string text) {
            StringBuilder sb = new StringBuilder();

            int pos = 0;
            // Marks every character of each \raw{...} group, backslash and braces included, so
            // those keep their markup while every other special character gets a backslash; e.g.
            // 'a_b' becomes 'a\_b'.
            bool[] mask = new bool[text.Length];
            for (int i = 0; i < mask.Length; i++) {
                mask[i] = false;
            }
            while (-1 != (pos = text.IndexOf(@"\raw{", pos))) {
                int oldpos = pos;
                pos += @"\raw".Length;
                // readSubString moves pos past the balanced brace group; an unclosed group runs to
                // the end of the text.
                readSubString(text, ref pos);
                for (int i = oldpos; i < pos; i++) {
                    mask[i] = true;
                }
            }

            List<char> specialChars = new List<char>() { '\\', '^', '_', '{', '}' };

            for (int i = 0; i < text.Length; i++) {
                if (!mask[i] && specialChars.Contains(text[i])) {
                    sb.Append('\\');
                }
                sb.Append(text[i]);
            }

            return sb.ToString();
        }

        public static Text parse(string text) {
            // Returns the sequence's only element when there is exactly one, so plain characters
            // alone yield one PlainText; an empty string yields an empty SequenceText.
            SequenceText result = new SequenceText();

            int pos = 0;
            while (pos < text.Length) {
                char c = text[pos];
                if ('^' == c) {
                    ++pos;
                    string sup = readSubString(text, ref pos);
                    // readSubString returns a single character when no brace follows, e.g. '^x'
                    // gives 'x'; a part shorter than two characters stops parsing and drops the
                    // rest of the text.
                    if (2 > sup.Length) break;
                    result.append(new HighLowText(sup.Substring(1, sup.Length - 2), null));

                } else if ('_' == c) {
                    ++pos;
                    string bound = readSubString(text, ref pos);
                    // A single character stops parsing here too; otherwise the group's outer
                    // braces are stripped before the part is parsed.
                    if (1 == bound.Length) break;
                    result.append(new HighLowText(null, bound.Substring(1, bound.Length - 2)));

                } else if ('\\' == c) {
                    // A backslash before one of the five special characters appends that character
                    // literally and skips both.
                    char c2 = text[pos + 1];
                    switch (c2) {
                        case '\\':
                        case '^':
                        case '_':
                        case '{':
                        case '}':
                            result.append(c2);
                            pos += 2;
                            continue;
                    }
                    ++pos;
                    // special handler routines and special characters follow
                    string requestString;
                    // The handler name is everything up to the next '{', or the rest of the text
                    // if there is none, so a name must be followed directly by its brace group; an
                    // unknown name throws KeyNotFoundException in call.
                    int braceSign = text.IndexOf('{', pos);
                    if (0 > braceSign) {
                        requestString = text.Substring(pos);
                    } else {
                        requestString = text.Substring(pos, braceSign-pos);
                    }
                    pos += requestString.Length; // add length of string to skip until next part

                    // On entry pos points at the '{' after the name; the handler consumes its
                    // arguments and moves pos past them.
                    result.append(SpecialStringHandler.call(requestString, text, ref pos));

                } else {
                    result.append(c);
                    ++pos;
                    continue;
                }

                if (pos >= text.Length) break;
            }

            List<Text> elements = result.getElements();

            if (1 == elements.Count) {
                return elements[0];
            } else {
                return result;
            }
        }

        /// <summary>
        /// Reads one balanced brace group from index, braces included, and moves index past it;
        /// e.g. '{a{b}}c' at 0 returns '{a{b}}' and sets index to 6. A non-brace first character is
        /// returned alone.
        /// </summary>
        protected static string readSubString(string text, ref int index) {
            int bracesCount = 0;
            int i = index;
            while (i < text.Length) {
                switch (text[i++]) {
                    case '{': ++bracesCount; break;
                    case '}': --bracesCount; break;
                }

                if (0 == bracesCount) break;
            }

            string result = text.Substring(index, i - index);
            index += result.Length;
            return result;
        }

        /// <summary>
        /// Both '.' and ',' become the current culture's decimal separator, so '1.5' and '1,5'
        /// parse alike; other input makes double.Parse throw FormatException.
        /// </summary>
        public static double parseDouble(string value) {
            string sep = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            return double.Parse(value.Replace(".", sep).Replace(",", sep));
        }

        /// <summary>
        /// Combine one horizontal and one vertical flag; Left and Top act as defaults because
        /// render tests only Right, HCenter, Bottom and VCenter.
        /// </summary>
        [Flags]
        public enum Alignment {
            Top = 1,
            Bottom = 2,
            Left = 4,
            Right = 8,
            VCenter = 16,
            HCenter = 32
        }

        /// <summary>
        /// Maps handler names used after a backslash in markup to functions that build a node from
        /// the text following the name.
        /// </summary>
        public static class SpecialStringHandler {
            static Dictionary<string, function> c_map = new Dictionary<string,function> { 
                { "multiline", multiline },{"newline", newline },{"font",font},{"lines",lines},{"tab",tab},
                { "fract", fract },{"sum", sum },{"sqrt2",sqrt2 },{"bracket",bracket},{"var",var},{"varplain",varplain},{"symbol",symbol},{"alpha",alpha},{"dia",dia},{"nu",nu},{"beta",beta},{"delta",delta},{"Delta",Delta},
                {"phi",phi },{"gamma",gamma },{"eta",eta },{"psi",psi },{"pi",pi },{"lambda",lambda },{"tau",tau },{"kappa",kappa  },{"omega",omega  },{ "cdot", cdot }, { "lte", lte }, { "gte", gte },{ "lt", lt }, { "gt", gt }, { "circa", circa  },
                        {"xi",xi },{"rho",rho },{"mu",mu },{"sigma",sigma },{"zeta",zeta  },{"raw",raw },{"url",url},{"lambdaLine",lambdaLine},{"chi",chi},{"smallOmega",smallOmega}
            };

            /// <summary>
            /// A handler receives the whole markup text and the position just after the name, and
            /// must leave pos after everything it consumed.
            /// </summary>
            public delegate Text function(string text, ref int pos);

            /// <summary>
            /// Adds a name to the shared table; Dictionary.Add throws ArgumentException if the name
            /// already exists, so built-in names cannot be replaced this way.
            /// </summary>
            public static void addHandler(string handlerName, function handler) {
                c_map.Add(handlerName, handler);
            }

            public static Text call(string handler, string text, ref int pos) {
                return c_map[handler](text, ref pos);
            }

            static Text multiline(string text, ref int pos) {
                // Each brace group is passed on with its outer braces removed by Substring(1,
                // Length - 2).
                string align = readSubString(text, ref pos);
                string sub = readSubString(text, ref pos);
                return new MultilineText(align.Substring(1, align.Length-2), sub.Substring(1, sub.Length - 2));
            }

            static Text newline(string text, ref int pos) {
                // Skips two characters, which covers an empty '{}' group after the name, as in
                // '\newline{}'.
                pos += 2;
                return new NewLine();
            }

            static Text font( string text, ref int pos) {
                string font = readSubString(text, ref pos);
                string sub = readSubString(text, ref pos);
                return new SpecialFontText(font.Substring(1, font.Length - 2), sub.Substring(1, sub.Length - 2));
            }

            static Text lines( string text, ref int pos) {
                string line = readSubString(text, ref pos);
                LineCollectionText res = new LineCollectionText(line.Substring(1, line.Length - 2));
                // Takes as many further brace groups as follow directly, each added as one more
                // line.
                while (pos < text.Length && '{' == text[pos]) {
                    string str = readSubString(text, ref pos);
                    res.add(str.Substring(1, str.Length - 2));
                }

                return res;
            }

            static Text tab( string text, ref int pos) {
                string tabname = readSubString(text, ref pos);
                string pos_ = readSubString(text, ref pos);
                string str = readSubString(text, ref pos);
                return new Tabulator(tabname.Substring(1, tabname.Length - 2), pos_.Substring(1, pos_.Length - 2), str.Substring(1, str.Length - 2));
            }

            static Text fract( string text, ref int pos) {
                string upper = readSubString(text, ref pos);
                string lower = readSubString(text, ref pos);

                return new FractText(upper.Substring(1, upper.Length - 2), lower.Substring(1, lower.Length - 2));
            }

            static Text sum( string text, ref int pos) {
                string low = readSubString(text, ref pos);
                string high = readSubString(text, ref pos);
                string data = readSubString(text, ref pos);

                return new SumText(low.Substring(1, low.Length - 2), high.Substring(1, high.Length - 2), data.Substring(1, data.Length - 2));
            }

            static Text sqrt2( string text, ref int pos) {
                string data = readSubString(text, ref pos);
                return new SqrtText(data.Substring(1, data.Length - 2), "");
            }

            static Text bracket( string text, ref int pos) {
                string type = readSubString(text, ref pos);
                string brackets = readSubString(text, ref pos);
                string data = readSubString(text, ref pos);

                // An unknown type name leaves round as the default.
                BracketText.BracketType bracketType = BracketText.BracketType.round;
                switch (type) {
                    case "{round}":
                        bracketType = BracketText.BracketType.round;
                        break;
                    case "{rect}":
                        bracketType = BracketText.BracketType.rectangular;
                        break;
                    case "{curly}":
                        bracketType = BracketText.BracketType.curly;
                        break;
                }

                // '{(}' shows only the opening bracket, '{)}' only the closing one and '{()}'
                // both; any other value shows neither.
                bool open = "{(}" == brackets || "{()}" == brackets;
                bool close = "{)}" == brackets || "{()}" == brackets;

                return new BracketText(data.Substring(1, data.Length - 2), bracketType, open, close);
            }

            static Text var(string text, ref int pos) {
                string var = readSubString(text, ref pos);
                // The variable's value is parsed as markup, unlike varplain, which shows it
                // unparsed; an unknown name throws KeyNotFoundException.
                return Text.parse(Variables[var.Substring(1, var.Length - 2)]);
            }

            static Text varplain(string text, ref int pos) {
                string var = readSubString(text, ref pos);
                return new PlainText(Variables[var.Substring(1, var.Length - 2)]);
            }
      
            static Text symbol(string text, ref int pos) {
                string var = readSubString(text, ref pos);
                return new SymbolText(var.Substring(1, var.Length - 2));
            }

            /// <summary>
            /// These handlers each skip an empty '{}' group and return a fixed short SymbolText or
            /// PlainText.
            /// </summary>
            static Text lambdaLine(string text, ref int pos) {
                pos += 2;
                return new SymbolText("`l");
            }
            static Text smallOmega(string text, ref int pos) {
                pos += 2;
                return new SymbolText("w");
            }
            static Text chi(string text, ref int pos) {
                pos += 2;
                return new SymbolText("c");
            }

            static Text nu(string text, ref int pos) {
                pos += 2;
                return new SymbolText("n");
            }

            static Text dia(string text, ref int pos) {
                pos += 2;
                return new SymbolText("Æ"); // Æ
            }

            static Text alpha(string text, ref int pos) {
                pos += 2;
                return new SymbolText("a");
            }

            static Text beta(string text, ref int pos) {
                pos += 2;
                return new SymbolText("b");
            }

            static Text delta(string text, ref int pos) {
                pos += 2;
                return new SymbolText("d");
            }

            static Text Delta(string text, ref int pos) {
                pos += 2;
                return new SymbolText("D");
            }

            static Text phi(string text, ref int pos) {
                pos += 2;
                return new SymbolText("f");
            }

            static Text gamma(string text, ref int pos) {
                pos += 2;
                return new SymbolText("g");
            }

            static Text eta(string text, ref int pos) {
                pos += 2;
                return new SymbolText("h");
            }

            static Text psi(string text, ref int pos) {
                pos += 2;
                return new SymbolText("y");
            }

            static Text pi(string text, ref int pos) {
                pos += 2;
                return new SymbolText("p");
            }

            static Text lambda(string text, ref int pos) {
                pos += 2;
                return new SymbolText("l");
            }

            static Text tau(string text, ref int pos) {
                pos += 2;
                return new SymbolText("t");
            }

            static Text kappa(string text, ref int pos) {
                pos += 2;
                return new SymbolText("k");
            }

            static Text omega(string text, ref int pos) {
                pos += 2;
                return new SymbolText("W");
            }

            static Text cdot(string text, ref int pos) {
                pos += 2;
                return new PlainText("·");
            }

            static Text lte(string text, ref int pos) {
                pos += 2;
                return new PlainText("≤");
            }

            static Text gte(string text, ref int pos) {
                pos += 2;
                return new PlainText("≥");
            }

            static Text lt(string text, ref int pos) {
                pos += 2;
                return new PlainText("<");
            }

            static Text gt(string text, ref int pos) {
                pos += 2;
                return new PlainText(">");
            }

            static Text circa(string text, ref int pos) {
                pos += 2;
                return new SymbolText("»");
            }

            static Text xi(string text, ref int pos) {
                pos += 2;
                return new SymbolText("x"); // ξ
            }

            static Text rho(string text, ref int pos) {
                pos += 2;
                return new SymbolText("r");
            }

            static Text mu(string text, ref int pos) {
                pos += 2;
                return new SymbolText("m");
            }

            static Text sigma(string text, ref int pos) {
                pos += 2;
                return new SymbolText("s");
            }

            static Text zeta(string text, ref int pos) {
                pos += 2;
                return new SymbolText("z");
            }
 
            static Text raw(string text, ref int pos) {
                // The group is parsed again as markup; escape leaves \raw groups unescaped, so
                // markup inside them still takes effect.
                string str = readSubString(text, ref pos);
                return Text.parse(str.Substring(1, str.Length - 2));
            }

            static Text url(string text, ref int pos) {
                string link = readSubString(text, ref pos);
                string str = readSubString(text, ref pos);
                return new URLText(link.Substring(1, link.Length - 2), str.Substring(1, str.Length - 2));
            }
        }

        /// <summary>
        /// Text buffer of a plain node; PlainText appends to it when SequenceText merges runs.
        /// </summary>
        protected StringBuilder a = new StringBuilder(string.Empty);

        protected Text() { }
        protected Text(string text) {
            a = new StringBuilder(text);
        }

        /// <summary>
        /// Cached result of getDimensionsInternal; it does not record which renderer asked, so
        /// callers that change font or renderer must call resetDimensions first.
        /// </summary>
        private Dimensions m_dimensions = null;

        /// <summary>
        ///  reset any cached dimensions
        /// </summary>
        internal void resetDimensions() {
            m_dimensions = null;
        }

        virtual public Dimensions getDimensions(IRenderer renderer) {
            if (null == m_dimensions) {
                // The first renderer to ask determines the cached size.
                m_dimensions = getDimensionsInternal(renderer);
            }
            return m_dimensions;
        }

        virtual protected Dimensions getDimensionsInternal(IRenderer renderer) {
            return renderer.getDimensions(this.a.ToString());
        }

        virtual protected Dimensions renderInternal(IRenderer renderer, float x, float y) {
            Dimensions dim = getDimensions(renderer);
            renderer.drawText(x, y, this.a.ToString());
            return dim;
        }

        public Dimensions render(IRenderer renderer, float x, float y) {

            // Nested nodes draw through render as well, so startText and endText calls nest.
            renderer.startText(x, y);
            Dimensions dim = renderInternal(renderer, x, y);
            renderer.endText();

            return dim;
        }

        virtual public Dimensions render(IRenderer renderer, Dimensions boundingRect, Alignment alignment) {
            Dimensions dim = getDimensions(renderer);

            float x = boundingRect.x;
            float y = boundingRect.y;

            // Right wins over HCenter and Bottom over VCenter; e.g. a box at x 10 of width 100
            // with text width 40 centered horizontally starts the text at 40.
            if (0  < ((int)alignment & (int)Alignment.Right)) {
                x = boundingRect.x + boundingRect.width - dim.width;
            } else if (0 < ((int)alignment & (int)Alignment.HCenter)) {
                x = boundingRect.x + (boundingRect.width - dim.width) / 2.0f;
            }

            if (0 < ((int)alignment & (int)Alignment.Bottom)) {
                y = boundingRect.y + boundingRect.height - dim.height;
            } else if (0 < ((int)alignment & (int)Alignment.VCenter)) {
                y = boundingRect.y + (boundingRect.height - dim.height) / 2.0f;
            }

            render(renderer, x, y);

            // The returned box holds the chosen position, and centerY is moved by y into the same
            // coordinates.
            return new Dimensions(x, y, dim.width, dim.height, dim.centerY + (float) y);
        }


    }
}
