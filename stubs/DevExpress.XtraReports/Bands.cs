// Part of the stand-in for DevExpress XtraReports v17.1 (report engine): bands and the data-bound band base.
// Binding model: a report (or detail report band) prints its Detail band once per row of its data:
// DataSource (its own, else the nearest one up) is a DataTable, or a DataSet read at DataMember (a table name,
// or a relation name after a dot, followed from the parent's current row); a report's DataSet without
// DataMember gives its first table. FilterString keeps the rows it holds true for. A detail report band
// without DataMember and DataSource prints once, on its parent's current row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public enum PageBreak
    {
        None,
        BeforeBand,
        AfterBand
    }

    public class Band : XRControl, IEnumerable
    {
        public bool Expanded { get; set; } = true;

        public PageBreak PageBreak { get; set; }

        public IEnumerator GetEnumerator()
        {
            return Controls.GetEnumerator();
        }

        internal override void PrintContent(DocumentBuilder document)
        {
            if (PageBreak == PageBreak.BeforeBand)
                document.NewPage();
            base.PrintContent(document);
            if (PageBreak == PageBreak.AfterBand)
                document.NewPage();
        }
    }

    public class DetailBand : Band
    {
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    public class PageHeaderBand : Band
    {
    }

    public class ReportHeaderBand : Band
    {
    }

    public class ReportFooterBand : Band
    {
    }

    public class GroupBand : Band
    {
        public int Level { get; set; }

        public bool RepeatEveryPage { get; set; }
    }

    public class GroupHeaderBand : GroupBand
    {
    }

    public class GroupFooterBand : GroupBand
    {
    }

    public class BandCollection : XRControlView<Band>
    {
        internal BandCollection(XRControl owner) : base(owner)
        {
        }
    }

    public class ReportPrintOptions
    {
        public bool PrintOnEmptyDataSource { get; set; } = true;
    }

    public class XtraReportBase : Band
    {
        public XtraReportBase()
        {
            Bands = new BandCollection(this);
        }

        public BandCollection Bands { get; }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public string FilterString { get; set; }

        public ReportPrintOptions ReportPrintOptions { get; } = new ReportPrintOptions();

        internal DataRow CurrentRow { get; private set; }

        public object GetCurrentColumnValue(string columnName)
        {
            return TryGetField(columnName, out var value) ? value : null;
        }

        /// <summary>
        /// Reads "Column" or "Table.Column" from the current row of this band or the nearest band up that has the
        /// column (a row of the named table first).
        /// </summary>
        internal bool TryGetField(string name, out object value)
        {
            value = null;
            if (String.IsNullOrEmpty(name))
                return false;
            int dot = name.LastIndexOf('.');
            string table = dot > 0 ? name.Substring(0, dot) : null, column = name.Substring(dot + 1);
            DataRow found = null;
            for (var band = this; band != null; band = band.Parent?.Context) {
                var row = band.CurrentRow;
                if (row == null || !row.Table.Columns.Contains(column))
                    continue;
                if (table == null || String.Equals(row.Table.TableName, table, StringComparison.OrdinalIgnoreCase)) {
                    found = row;
                    break;
                }
                found = found ?? row;
            }
            if (found == null)
                return false;
            value = found[column] is DBNull ? null : found[column];
            return true;
        }

        internal Parameter FindParameter(string name)
        {
            for (XRControl control = this; control != null; control = control.Parent)
                if (control is XtraReport report)
                    return report.Parameters.Find(name);
            return null;
        }

        /// <summary>The rows to print the Detail band for, or null when the band is bound to no list (printed once).</summary>
        internal IList<DataRow> GetRows()
        {
            var source = DataSource;
            if (source == null && String.IsNullOrEmpty(DataMember))
                return null;
            for (var band = Parent?.Context; source == null && band != null; band = band.Parent?.Context)
                source = band.DataSource;

            IEnumerable<DataRow> rows = null;
            if (source is DataTable dataTable) {
                rows = dataTable.Rows.Cast<DataRow>();
            } else if (source is DataSet dataSet) {
                if (String.IsNullOrEmpty(DataMember)) {
                    rows = dataSet.Tables.Count > 0 ? dataSet.Tables[0].Rows.Cast<DataRow>() : Enumerable.Empty<DataRow>();
                } else {
                    var member = DataMember.Substring(DataMember.LastIndexOf('.') + 1);
                    var relation = DataMember.Contains(".") && dataSet.Relations.Contains(member) ? dataSet.Relations[member] : null;
                    var parentRow = relation == null ? null : FindRowOf(relation.ParentTable);
                    var table = dataSet.Tables.Contains(DataMember) ? dataSet.Tables[DataMember] : dataSet.Tables.Contains(member) ? dataSet.Tables[member] : null;
                    rows = parentRow != null ? parentRow.GetChildRows(relation)
                        : table != null ? table.Rows.Cast<DataRow>() : Enumerable.Empty<DataRow>();
                }
            }
            if (rows == null)
                return null;
            return rows.Where(row => row.RowState != DataRowState.Deleted && Criteria.IsTrue(FilterString, this, row)).ToList();
        }

        private DataRow FindRowOf(DataTable table)
        {
            for (var band = Parent?.Context; band != null; band = band.Parent?.Context)
                if (band.CurrentRow?.Table == table)
                    return band.CurrentRow;
            return null;
        }

        /// <summary>
        /// Prints the bands: headers (on the first row), the Detail band and the detail report bands once per row,
        /// then the footers (on the last row).
        /// Margins and page headers print for the document's own report only, not for a sub-report.
        /// </summary>
        internal override void PrintContent(DocumentBuilder document)
        {
            var rows = GetRows();
            if (rows != null && rows.Count == 0 && !ReportPrintOptions.PrintOnEmptyDataSource)
                return;
            bool root = document.Root == this;
            if (PageBreak == PageBreak.BeforeBand)
                document.NewPage();

            CurrentRow = rows?.FirstOrDefault();
            if (root)
                PrintBands<TopMarginBand>(document);
            PrintBands<ReportHeaderBand>(document);
            if (root)
                PrintBands<PageHeaderBand>(document);
            PrintBands(document, Bands.OfType<GroupHeaderBand>().OrderByDescending(band => band.Level));
            foreach (var row in rows ?? new DataRow[] { null }) {
                CurrentRow = row;
                PrintBands<DetailBand>(document);
                PrintBands(document, Bands.OfType<DetailReportBand>().OrderBy(band => band.Level));
            }
            PrintBands(document, Bands.OfType<GroupFooterBand>().OrderBy(band => band.Level));
            PrintBands<ReportFooterBand>(document);
            if (root)
                PrintBands<BottomMarginBand>(document);
            CurrentRow = null;

            if (PageBreak == PageBreak.AfterBand)
                document.NewPage();
        }

        private void PrintBands<T>(DocumentBuilder document) where T : Band
        {
            PrintBands(document, Bands.OfType<T>());
        }

        private static void PrintBands(DocumentBuilder document, IEnumerable<Band> bands)
        {
            foreach (var band in bands.ToList())
                band.Print(document);
        }
    }

    public class DetailReportBand : XtraReportBase
    {
        public int Level { get; set; }
    }
}
