using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    /// <summary>The title page put before a report: logo, title and the project with its parties.</summary>
    public class TitlePageReport : XtraReport
    {
        public TitlePageReport()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var title = ReportLayout.Label("xrLblTitle", "<<Report.TitlePage.Title>>");
            title.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            var detail = new DetailBand { Name = "Detail", Dpi = 254F };
            detail.Controls.AddRange(new XRControl[] {
                new XRPictureBox { Name = "xrPictureBoxLogo", Dpi = 254F, SizeF = new System.Drawing.SizeF(600F, 200F) },
                title,
                ReportLayout.RecordTable("xrTableProject",
                    "<<Report.TitlePage.ProjectName>>", "ProjectName",
                    "<<Report.TitlePage.ProjectNumber>>", "ProjectNumber",
                    "<<Report.TitlePage.PositionCount>>", "PositionCount",
                    "<<Report.TitlePage.Date>>", "Date",
                    "<<Report.TitlePage.Specifier>>", "Specifier",
                    "<<Report.TitlePage.Company>>", "CompanyName",
                    "", "CompanyAddress",
                    "", "CompanyPhoneNumber",
                    "", "CompanyFaxNumber",
                    "", "CompanyEmail",
                    "<<Report.TitlePage.Client>>", "ClientName",
                    "", "ClientAddress",
                    "<<Report.TitlePage.StructuralEngineer>>", "StructuralEngineerName",
                    "", "StructuralEngineerAddress",
                    "<<Report.TitlePage.TestEngineer>>", "TestEngineerName",
                    "", "TestEngineerAddress") });
            Bands.AddRange(new Band[] { detail });
            DataMember = "Project";
            Dpi = 254F;
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            PageWidth = 2100;
            PageHeight = 2970;
            Version = "17.1";
        }
    }
}
