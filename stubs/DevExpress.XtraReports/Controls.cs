// Part of the stand-in for DevExpress XtraReports v17.1 (report engine): report controls and their collections.
// Controls keep the values the layouts give them; Render binds a control to its report's current row, raises
// BeforePrint and writes what it shows into the document being created.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum VerticalAnchorStyles
    {
        None,
        Top,
        Bottom,
        Both
    }

    public enum LineDirection
    {
        Horizontal,
        Vertical
    }

    public class XRControl : Component
    {
        private static readonly Regex s_field = new Regex(@"\[([^\[\]]+)\]");

        public XRControl()
        {
            Controls = new XRControlCollection(this);
        }

        public string Name { get; set; }

        public float Dpi { get; set; } = 100f;

        public PointFloat LocationFloat { get; set; }

        public SizeF SizeF { get; set; }

        public float HeightF
        {
            get { return SizeF.Height; }
            set { SizeF = new SizeF(SizeF.Width, value); }
        }

        public PaddingInfo Padding { get; set; }

        public PaddingInfo SnapLinePadding { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public string Text { get; set; } = String.Empty;

        public string Bookmark { get; set; }

        public XRControl BookmarkParent { get; set; }

        public Font Font { get; set; }

        public BorderSide Borders { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public VerticalAnchorStyles AnchorVertical { get; set; }

        public bool CanGrow { get; set; } = true;

        public bool CanShrink { get; set; }

        public bool KeepTogether { get; set; }

        public bool Visible { get; set; } = true;

        public StylePriority StylePriority { get; } = new StylePriority();

        public XRControlCollection Controls { get; }

        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

        public List<FormattingRule> FormattingRules { get; } = new List<FormattingRule>();

        public XRControlEvents Scripts { get; } = new XRControlEvents();

        public event PrintEventHandler BeforePrint;

        internal XRControl Parent { get; set; }

        /// <summary>The report (or detail report band) whose current row this control shows: the nearest one up, itself included.</summary>
        internal XtraReportBase Context
        {
            get
            {
                for (var control = this; control != null; control = control.Parent)
                    if (control is XtraReportBase report)
                        return report;
                return null;
            }
        }

        public XRControl FindControl(string name, bool ignoreCase)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (var control in Controls) {
                if (String.Equals(control.Name, name, comparison))
                    return control;
                var found = control.FindControl(name, ignoreCase);
                if (found != null)
                    return found;
            }
            return null;
        }

        protected virtual void OnBeforePrint(PrintEventArgs e)
        {
            BeforePrint?.Invoke(this, e);
        }

        /// <summary>
        /// Shows the control unless it or a formatting rule that holds hides it: binds it, raises BeforePrint, runs
        /// <paramref name="body"/> and restores the bound properties. Returns whether the body ran.
        /// </summary>
        internal bool Render(Action body)
        {
            var context = Context;
            bool visibleBefore = Visible, shown = Visible;
            foreach (var rule in FormattingRules)
                if (rule != null && rule.Formatting.Visible != DefaultBoolean.Default && Criteria.IsTrue(rule.Condition, context))
                    shown = rule.Formatting.Visible == DefaultBoolean.True;
            if (!shown)
                return false;

            var text = Text;
            try {
                Text = MergeFields(text, context);
                foreach (var binding in DataBindings)
                    if (context != null && context.TryGetField(binding.DataMember, out var value))
                        ApplyBinding(binding.PropertyName, value, binding.FormatString);

                var e = new PrintEventArgs();
                OnBeforePrint(e);
                if (e.Cancel || (Visible != visibleBefore && !Visible))
                    return false;
                body();
                return true;
            } finally {
                Text = text;
                EndBindings();
            }
        }

        internal void Print(DocumentBuilder document)
        {
            Render(() => PrintContent(document));
        }

        /// <summary>Writes the control's text, then its child controls.</summary>
        internal virtual void PrintContent(DocumentBuilder document)
        {
            if (!String.IsNullOrEmpty(Text))
                document.Add(new PageLine(new[] { Text }));
            foreach (var control in Controls.ToList())
                control.Print(document);
        }

        internal virtual void ApplyBinding(string propertyName, object value, string formatString)
        {
            if (propertyName == "Text")
                Text = FormatValue(value, formatString);
        }

        internal virtual void EndBindings()
        {
        }

        /// <summary>Replaces [Column] and [Parameters.Name] in a text by their current values; unknown names stay.</summary>
        internal static string MergeFields(string text, XtraReportBase context)
        {
            if (String.IsNullOrEmpty(text) || context == null)
                return text;
            return s_field.Replace(text, match => {
                var name = match.Groups[1].Value;
                if (name.StartsWith("Parameters.", StringComparison.Ordinal)) {
                    var parameter = context.FindParameter(name.Substring("Parameters.".Length));
                    return parameter != null ? FormatValue(parameter.Value, null) : match.Value;
                }
                return context.TryGetField(name, out var value) ? FormatValue(value, null) : match.Value;
            });
        }

        internal static string FormatValue(object value, string formatString)
        {
            if (value == null || value is DBNull)
                return String.Empty;
            if (value is byte[] bytes)
                return ImageNote(ImageFromBytes(bytes)) ?? String.Format(CultureInfo.InvariantCulture, "[{0} bytes]", bytes.Length);
            if (value is Image image)
                return ImageNote(image);
            // a list of texts (the proofs' values per dowel) shows its items separated by "; "
            if (value is IEnumerable<string> texts)
                return String.Join("; ", texts);
            return String.IsNullOrEmpty(formatString)
                ? Convert.ToString(value, CultureInfo.CurrentCulture)
                : String.Format(CultureInfo.CurrentCulture, formatString, value);
        }

        internal static string ImageNote(Image image)
        {
            return image == null ? null : String.Format(CultureInfo.InvariantCulture, "[image {0}x{1}]", image.Width, image.Height);
        }

        internal static Image ImageFromBytes(byte[] bytes)
        {
            try {
                using (var stream = new MemoryStream(bytes))
                using (var image = Image.FromStream(stream))
                    return new Bitmap(image);
            } catch (ArgumentException) {
                return null;
            }
        }
    }

    public class XRControlCollection : Collection<XRControl>
    {
        private readonly XRControl m_owner;

        internal XRControlCollection(XRControl owner)
        {
            m_owner = owner;
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (var control in controls)
                Add(control);
        }

        public void SetChildIndex(XRControl control, int index)
        {
            if (Remove(control))
                Insert(Math.Min(index, Count), control);
        }

        protected override void InsertItem(int index, XRControl item)
        {
            item.Parent = m_owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>A typed view of a control's <see cref="XRControl.Controls"/> (bands of a report, rows of a table, cells of a row).</summary>
    public class XRControlView<T> : IEnumerable<T> where T : XRControl
    {
        private readonly XRControl m_owner;

        internal XRControlView(XRControl owner)
        {
            m_owner = owner;
        }

        public int Count => Enumerable.Count(this);

        public T this[int index] => Enumerable.ElementAt(this, index);

        public void AddRange(T[] items)
        {
            m_owner.Controls.AddRange(items);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return m_owner.Controls.OfType<T>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class StylePriority
    {
        public bool UseFont { get; set; } = true;

        public bool UseBorders { get; set; } = true;

        public bool UsePadding { get; set; } = true;

        public bool UseTextAlignment { get; set; } = true;

        public bool UseBackColor { get; set; } = true;
    }

    /// <summary>Names of script handlers; the handlers the layouts wire with += are what runs.</summary>
    public class XRControlEvents
    {
        public string OnBeforePrint { get; set; }
    }

    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
            : this(propertyName, dataSource, dataMember, null)
        {
        }

        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public string PropertyName { get; }

        public object DataSource { get; }

        /// <summary>"Column" or "Table.Column", read from the current row of the control's report.</summary>
        public string DataMember { get; }

        public string FormatString { get; }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        public void AddRange(XRBinding[] bindings)
        {
            foreach (var binding in bindings)
                Add(binding);
        }
    }

    public class XRSummary
    {
        public string FormatString { get; set; }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }

        /// <summary>Held only: a summed label shows its bound value.</summary>
        public XRSummary Summary { get; set; }
    }

    public class XRTableCell : XRLabel
    {
        public double Weight { get; set; }
    }

    public class XRTableCellCollection : XRControlView<XRTableCell>
    {
        internal XRTableCellCollection(XRControl owner) : base(owner)
        {
        }
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow()
        {
            Cells = new XRTableCellCollection(this);
        }

        public XRTableCellCollection Cells { get; }

        public double Weight { get; set; }

        /// <summary>One line with a cell for each cell of the row (a hidden cell stays empty).</summary>
        internal override void PrintContent(DocumentBuilder document)
        {
            var texts = new List<string>();
            foreach (var cell in Cells)
                if (!cell.Render(() => texts.Add(cell.Text ?? String.Empty)))
                    texts.Add(String.Empty);
            if (texts.Any(text => text.Length > 0))
                document.Add(new PageLine(texts.ToArray()));
        }
    }

    public class XRTableRowCollection : XRControlView<XRTableRow>
    {
        internal XRTableRowCollection(XRControl owner) : base(owner)
        {
        }
    }

    public class XRTable : XRControl
    {
        public XRTable()
        {
            Rows = new XRTableRowCollection(this);
        }

        public XRTableRowCollection Rows { get; }
    }

    public class ParameterBinding
    {
        public ParameterBinding(string parameterName, object dataSource, string dataMember)
        {
            ParameterName = parameterName;
            DataSource = dataSource;
            DataMember = dataMember;
        }

        public string ParameterName { get; }

        public object DataSource { get; }

        public string DataMember { get; }
    }

    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }

        public Collection<ParameterBinding> ParameterBindings { get; } = new Collection<ParameterBinding>();

        /// <summary>Hands the bound values to the sub-report's parameters and prints the sub-report in place.</summary>
        internal override void PrintContent(DocumentBuilder document)
        {
            if (ReportSource == null)
                return;
            var context = Context;
            foreach (var binding in ParameterBindings) {
                var parameter = ReportSource.Parameters.Find(binding.ParameterName);
                if (parameter != null && context != null && context.TryGetField(binding.DataMember, out var value))
                    parameter.Value = value;
            }
            ReportSource.Print(document);
        }
    }

    public class XRPictureBox : XRControl
    {
        private Image m_unboundImage;
        private bool m_bound;

        public Image Image { get; set; }

        public ImageSizeMode Sizing { get; set; }

        internal override void PrintContent(DocumentBuilder document)
        {
            if (Image != null)
                document.Add(new PageLine(new[] { ImageNote(Image) }));
        }

        internal override void ApplyBinding(string propertyName, object value, string formatString)
        {
            if (propertyName != "Image") {
                base.ApplyBinding(propertyName, value, formatString);
                return;
            }
            m_unboundImage = m_bound ? m_unboundImage : Image;
            m_bound = true;
            Image = value as Image ?? (value is byte[] bytes ? ImageFromBytes(bytes) : null);
        }

        internal override void EndBindings()
        {
            if (m_bound)
                Image = m_unboundImage;
            m_bound = false;
        }
    }

    public class XRLine : XRControl
    {
        public LineDirection LineDirection { get; set; }

        public int LineWidth { get; set; } = 1;
    }

    public class XRCheckBox : XRControl
    {
    }

    public class XRRichTextBase : XRControl
    {
        private static readonly Regex s_rtfControl = new Regex(@"\G\\(?:([a-zA-Z]+)(-?\d+)? ?|'([0-9a-fA-F]{2})|(.))", RegexOptions.Singleline);

        public string SerializableRtfString { get; set; }

        /// <summary>Writes the plain text of the RTF, fields merged like a label's.</summary>
        internal override void PrintContent(DocumentBuilder document)
        {
            var text = MergeFields(PlainText(SerializableRtfString), Context).Trim();
            if (text.Length > 0)
                document.Add(new PageLine(new[] { text }));
        }

        internal static string PlainText(string rtf)
        {
            var text = new StringBuilder();
            var skipStack = new Stack<bool>();
            bool skip = false;
            for (int i = 0; rtf != null && i < rtf.Length; i++) {
                char c = rtf[i];
                if (c == '{') {
                    skipStack.Push(skip);
                } else if (c == '}') {
                    skip = skipStack.Count > 0 && skipStack.Pop();
                } else if (c == '\\') {
                    var match = s_rtfControl.Match(rtf, i);
                    if (!match.Success)
                        continue;
                    i += match.Length - 1;
                    var word = match.Groups[1].Value;
                    if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info" || word == "pict" || match.Groups[4].Value == "*")
                        skip = true;
                    else if (skip)
                        continue;
                    else if (word == "par" || word == "line")
                        text.Append('\n');
                    else if (word == "tab")
                        text.Append('\t');
                    else if (word == "u" && match.Groups[2].Success) {
                        text.Append((char)(short)Int32.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture));
                        if (i + 1 < rtf.Length && rtf[i + 1] == '?')
                            i++;
                    } else if (match.Groups[3].Success)
                        text.Append((char)Convert.ToByte(match.Groups[3].Value, 16));
                    else if (match.Groups[4].Success && "\\{}".Contains(match.Groups[4].Value))
                        text.Append(match.Groups[4].Value);
                } else if (!skip && c != '\r' && c != '\n') {
                    text.Append(c);
                }
            }
            return text.ToString();
        }
    }

    public class XRRichText : XRRichTextBase
    {
    }
}
