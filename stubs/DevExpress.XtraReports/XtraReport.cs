// Part of the stand-in for DevExpress XtraReports v17.1 (report engine): the report, its formatting rules and
// styles, and CreateDocument/ExportToPdf/ExportToXlsx, which write a plain file of what the report shows
// (labels' texts and table rows, sub-reports in place) followed by every table of its data source, row by row.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public enum ReportUnit
    {
        HundredthsOfAnInch,
        TenthsOfAMillimeter
    }

    public class DataContainerComponent : Component
    {
        public string Name { get; set; }

        public string DataMember { get; set; }
    }

    public class CalculatedField : DataContainerComponent
    {
    }

    public class CalculatedFieldCollection : Collection<CalculatedField>
    {
        public void AddRange(CalculatedField[] fields)
        {
            foreach (var field in fields)
                Add(field);
        }
    }

    public class XRControlStyle : BrickStyle
    {
        public string Name { get; set; }
    }

    public class XRControlStyleSheet : Collection<XRControlStyle>
    {
        public void AddRange(XRControlStyle[] styles)
        {
            foreach (var style in styles)
                Add(style);
        }
    }

    public class Formatting : XRControlStyle
    {
        public DefaultBoolean Visible { get; set; }
    }

    /// <summary>Where <see cref="Condition"/> holds for the current row, the control takes <see cref="Formatting"/>.</summary>
    public class FormattingRule : DataContainerComponent
    {
        public string Condition { get; set; }

        public Formatting Formatting { get; } = new Formatting();
    }

    public class FormattingRuleSheet : Collection<FormattingRule>
    {
        public void AddRange(FormattingRule[] rules)
        {
            foreach (var rule in rules)
                Add(rule);
        }
    }

    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        public string DataSourceSchema { get; set; }

        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

        public int PageHeight { get; set; }

        public int PageWidth { get; set; }

        public PaperKind PaperKind { get; set; }

        public ReportUnit ReportUnit { get; set; }

        public float SnapGridSize { get; set; }

        public string Version { get; set; }

        public ParameterCollection Parameters { get; } = new ParameterCollection();

        public FormattingRuleSheet FormattingRuleSheet { get; } = new FormattingRuleSheet();

        public XRControlStyleSheet StyleSheet { get; } = new XRControlStyleSheet();

        public CalculatedFieldCollection CalculatedFields { get; } = new CalculatedFieldCollection();

        public string ScriptsSource { get; set; }

        public ExportOptions ExportOptions { get; } = new ExportOptions();

        /// <summary>The pages of the created document, in the order they are exported.</summary>
        public List<Page> Pages { get; } = new List<Page>();

        /// <summary>The designer's initialisation bracket: properties take effect as they are set, so nothing waits for EndInit.</summary>
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>Prints the report into pages: its bands row by row, then, on a new page, the tables of its data source (at least one page).</summary>
        public void CreateDocument()
        {
            float width = ToPoints(PageWidth, 595f), height = ToPoints(PageHeight, 842f);
            var document = new DocumentBuilder(this, width, height);
            Print(document);
            document.NewPage();
            document.AddData(DataSource);
            Pages.Clear();
            Pages.AddRange(document.Pages);
            if (Pages.Count == 0)
                Pages.Add(new Page(width, height));
        }

        public void ExportToPdf(string path)
        {
            using (var stream = File.Create(path))
                ExportToPdf(stream);
        }

        public void ExportToPdf(Stream stream)
        {
            if (Pages.Count == 0)
                CreateDocument();
            PdfExport.Write(stream, Pages, ExportOptions.Pdf);
        }

        public void ExportToXlsx(string path)
        {
            using (var stream = File.Create(path))
                ExportToXlsx(stream);
        }

        public void ExportToXlsx(Stream stream)
        {
            if (Pages.Count == 0)
                CreateDocument();
            XlsxExport.Write(stream, Pages, ExportOptions.Xlsx);
        }

        private float ToPoints(int length, float fallback)
        {
            if (length <= 0)
                return fallback;
            return ReportUnit == ReportUnit.TenthsOfAMillimeter ? length * 72f / 254f : length * 0.72f;
        }
    }
}
