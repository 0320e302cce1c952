// Part of the stand-in for DevExpress XtraReports v17.1 (report engine): the document being created (lines
// broken into pages as the PDF export sets them) and the criteria of filters and formatting rules.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    internal sealed class DocumentBuilder
    {
        internal const float FontSize = 9f, Leading = 11f, Margin = 40f;

        private readonly float m_width, m_height;
        private Page m_page;
        private int m_used;

        internal DocumentBuilder(XtraReport root, float width, float height)
        {
            Root = root;
            m_width = width;
            m_height = height;
        }

        internal XtraReport Root { get; }

        internal List<Page> Pages { get; } = new List<Page>();

        internal static int LinesPerPage(float height) => Math.Max(1, (int)((height - 2 * Margin) / Leading));

        internal static int CharsPerLine(float width) => Math.Max(20, (int)((width - 2 * Margin) / (FontSize * 0.55f)));

        internal void Add(PageLine line)
        {
            int lines = Wrap(line.Text, CharsPerLine(m_width)).Count;
            if (m_page == null || (m_used > 0 && m_used + lines > LinesPerPage(m_height))) {
                m_page = new Page(m_width, m_height);
                Pages.Add(m_page);
                m_used = 0;
            }
            m_page.Lines.Add(line);
            m_used += lines;
        }

        /// <summary>The next line starts a new page (no empty page is made).</summary>
        internal void NewPage()
        {
            m_page = null;
        }

        /// <summary>Lists every table of the data source: a title line, then each row with its column names.</summary>
        internal void AddData(object dataSource)
        {
            var tables = dataSource is DataSet dataSet ? dataSet.Tables.Cast<DataTable>()
                : dataSource is DataTable dataTable ? new[] { dataTable } : Enumerable.Empty<DataTable>();
            foreach (var table in tables) {
                Add(new PageLine(new[] { String.Format(CultureInfo.InvariantCulture, "{0}: {1} rows", table.TableName, table.Rows.Count) }));
                var columns = table.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
                foreach (DataRow row in table.Rows)
                    if (row.RowState != DataRowState.Deleted)
                        Add(new PageLine(row.ItemArray.Select(value => XRControl.FormatValue(value, null)).ToArray(), columns));
            }
        }

        /// <summary>Breaks a text into lines of at most <paramref name="width"/> characters, at spaces where it can.</summary>
        internal static List<string> Wrap(string text, int width)
        {
            var lines = new List<string>();
            foreach (var paragraph in (text ?? String.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n')) {
                var rest = paragraph.Replace('\t', ' ').TrimEnd();
                while (rest.Length > width) {
                    int cut = rest.LastIndexOf(' ', width);
                    if (cut <= 0)
                        cut = width;
                    lines.Add(rest.Substring(0, cut));
                    rest = rest.Substring(cut).TrimStart();
                }
                lines.Add(rest);
            }
            return lines;
        }
    }

    /// <summary>
    /// Criteria as the layouts write them: comparisons (=, ==, &lt;&gt;, !=, &lt;, &lt;=, &gt;, &gt;=) of [Column],
    /// [Parameters.Name], ?Name, True/False, numbers and 'text', joined by And/Or; Operand.Exists(); a lone operand.
    /// </summary>
    internal static class Criteria
    {
        private static readonly Regex s_or = new Regex(@"\s+or\s+", RegexOptions.IgnoreCase);
        private static readonly Regex s_and = new Regex(@"\s+and\s+", RegexOptions.IgnoreCase);
        private static readonly Regex s_comparison = new Regex(@"^(.+?)\s*(==|=|<>|!=|>=|<=|>|<)\s*(.+)$");

        /// <summary>Whether the condition holds for the current row of <paramref name="context"/>.</summary>
        internal static bool IsTrue(string condition, XtraReportBase context)
        {
            return IsTrue(condition, name => context != null && context.TryGetField(name, out var value) ? value : null,
                name => context?.FindParameter(name)?.Value);
        }

        /// <summary>Whether the filter holds for a row of <paramref name="report"/>'s data.</summary>
        internal static bool IsTrue(string filter, XtraReportBase report, DataRow row)
        {
            return IsTrue(filter, name => {
                var column = name.Substring(name.LastIndexOf('.') + 1);
                return row.Table.Columns.Contains(column) && !(row[column] is DBNull) ? row[column] : null;
            }, name => report.FindParameter(name)?.Value);
        }

        private static bool IsTrue(string condition, Func<string, object> field, Func<string, object> parameter)
        {
            if (String.IsNullOrWhiteSpace(condition))
                return true;
            return s_or.Split(condition).Any(alternative =>
                s_and.Split(alternative).All(term => Term(term.Trim(), field, parameter)));
        }

        private static bool Term(string term, Func<string, object> field, Func<string, object> parameter)
        {
            if (term.EndsWith(".Exists()", StringComparison.OrdinalIgnoreCase))
                return Operand(term.Substring(0, term.Length - ".Exists()".Length), field, parameter) != null;
            var match = s_comparison.Match(term);
            if (!match.Success) {
                var value = Operand(term, field, parameter);
                return value is bool flag ? flag : value != null;
            }
            int? order = Compare(Operand(match.Groups[1].Value, field, parameter), Operand(match.Groups[3].Value, field, parameter));
            switch (match.Groups[2].Value) {
                case "=":
                case "==": return order == 0;
                case "<>":
                case "!=": return order != 0;
                case "<": return order < 0;
                case "<=": return order <= 0;
                case ">": return order > 0;
                default: return order >= 0;
            }
        }

        private static object Operand(string text, Func<string, object> field, Func<string, object> parameter)
        {
            text = text.Trim();
            if (text.StartsWith("?", StringComparison.Ordinal))
                return parameter(text.Substring(1));
            if (text.StartsWith("[Parameters.", StringComparison.OrdinalIgnoreCase) && text.EndsWith("]", StringComparison.Ordinal))
                return parameter(text.Substring(12, text.Length - 13));
            if (text.StartsWith("[", StringComparison.Ordinal) && text.EndsWith("]", StringComparison.Ordinal))
                return field(text.Substring(1, text.Length - 2));
            if (text.Length >= 2 && text[0] == '\'' && text[text.Length - 1] == '\'')
                return text.Substring(1, text.Length - 2).Replace("''", "'");
            if (Boolean.TryParse(text, out var flag))
                return flag;
            if (Double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                return number;
            return text;
        }

        /// <summary>Orders two values (booleans, numbers, else texts); null when only one of them is null.</summary>
        private static int? Compare(object left, object right)
        {
            if (left == null || right == null)
                return left == right ? 0 : (int?)null;
            if (left is bool || right is bool) {
                try {
                    return Convert.ToBoolean(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToBoolean(right, CultureInfo.InvariantCulture));
                } catch (FormatException) {
                    return null;
                }
            }
            if (IsNumber(left) && IsNumber(right))
                return Convert.ToDouble(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(right, CultureInfo.InvariantCulture));
            return String.Compare(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }

        private static bool IsNumber(object value)
        {
            var code = Convert.GetTypeCode(value);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }
    }
}
