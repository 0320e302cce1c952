using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    /// <summary>
    /// A chapter of a joint section: the parameters its parent report sets before printing it (position, joint section,
    /// section number, short report) and the section title above the bands of the derived layout.
    /// </summary>
    public class SectionSubReport : XtraReport
    {
        public Parameter PositionId = ReportLayout.Parameter("PositionId", typeof(int));

        public Parameter JointSectionId = ReportLayout.Parameter("JointSectionId", typeof(int));

        public Parameter SectionNumber = ReportLayout.Parameter("SectionNumber", typeof(string));

        public Parameter ShortReport = ReportLayout.Parameter("ShortReport", typeof(bool));

        protected SectionSubReport(string title, params Band[] bands)
        {
            var reportHeader = new ReportHeaderBand { Name = "ReportHeader", Dpi = 254F };
            reportHeader.Controls.Add(ReportLayout.SectionTitle("[Parameters.SectionNumber] " + title));
            Bands.AddRange(new Band[] { new DetailBand { Name = "Detail", Dpi = 254F }, reportHeader });
            Bands.AddRange(bands);
            Parameters.AddRange(new[] { PositionId, JointSectionId, SectionNumber, ShortReport });
            Dpi = 254F;
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            PageWidth = 2100;
            PageHeight = 2970;
            Version = "17.1";
        }
    }
}
