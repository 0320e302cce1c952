using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    /// <summary>
    /// Base of the printed reports: the parameters the manager sets (version, development build, short report) and the
    /// page frame every report shares (logo and project in the page header, program and version in the bottom margin).
    /// </summary>
    public class FensanorReportBase : XtraReport
    {
        public Parameter ParamIsDevVersion = new Parameter { Name = "ParamIsDevVersion", Type = typeof(bool) };

        public Parameter ParamAppVersion = new Parameter { Name = "ParamAppVersion", Type = typeof(string) };

        public Parameter ShortReport = new Parameter { Name = "ShortReport", Type = typeof(bool) };

        public FensanorReportBase()
        {
            var pageHeader = new PageHeaderBand { Name = "PageHeader" };
            pageHeader.Controls.AddRange(new XRControl[] {
                new XRPictureBox { Name = "xrPictureBoxLogo" },
                new XRLabel { Name = "xrLblProjectName", Text = "<<Report.ProjectName>>: [Project.ProjectName] [Project.ProjectNumber]" } });
            var bottomMargin = new BottomMarginBand { Name = "BottomMargin" };
            bottomMargin.Controls.Add(new XRLabel { Name = "xrLblAppVersion", Text = "Fensanor [Parameters.ParamAppVersion], [Project.Date]" });
            Bands.AddRange(new Band[] { pageHeader, bottomMargin });
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            PageWidth = 2100;
            PageHeight = 2970;
        }
    }
}
