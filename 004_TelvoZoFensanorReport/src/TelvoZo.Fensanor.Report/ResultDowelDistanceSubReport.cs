using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    /// <summary>Proof of the dowel distances of a joint section: edge distances, element sizes and spacings against their minimums, per side.</summary>
    public class ResultDowelDistanceSubReport : SectionSubReport
    {
        public ResultDowelDistanceSubReport()
            : base("<<Report.ResultDowelDistanceSubReport.Title>>",
                ReportLayout.Band(0, "DowelSpacingProof", ReportLayout.SectionFilter,
                    new XRControl[] { ReportLayout.Table("xrTableDowelSpacingHeader", ReportLayout.Row("",
                        "<<Report.ResultDowelDistanceSubReport.Left>>", "<<Report.ResultDowelDistanceSubReport.MinLeft>>",
                        "<<Report.ResultDowelDistanceSubReport.Right>>", "<<Report.ResultDowelDistanceSubReport.MinRight>>")) },
                    ReportLayout.Table("xrTableDowelSpacing",
                        ReportLayout.Row("<<Report.ResultDowelDistanceSubReport.EdgeDistance>>", "[EdgeDistanceLeft]", "[MinEdgeDistanceLeft]", "[EdgeDistanceRight]", "[MinEdgeDistanceRight]"),
                        ReportLayout.Row("<<Report.ResultDowelDistanceSubReport.ElementWidth>>", "[ElementWidthLeft]", "[MinElementWidthLeft]", "[ElementWidthRight]", "[MinElementWidthRight]"),
                        ReportLayout.Row("<<Report.ResultDowelDistanceSubReport.ElementHeight>>", "[ElementHeightLeft]", "[MinElementHeightLeft]", "[ElementHeightRight]", "[MinElementHeightRight]"),
                        ReportLayout.Row("<<Report.ResultDowelDistanceSubReport.SideEdgeDistance>>", "[SideEdgeDistanceLeft]", "[MinSideEdgeDistanceLeft]", "[SideEdgeDistanceRight]", "[MinSideEdgeDistanceRight]"),
                        ReportLayout.Row("<<Report.ResultDowelDistanceSubReport.Spacing>>", "[SpacingLeft]", "[MinSpacingLeft]", "[SpacingRight]", "[MinSpacingRight]"),
                        ReportLayout.Row("<<Report.ResultDowelDistanceSubReport.WallThickness>>", "", "[MinWallThicknessLeft]", "", "[MinWallThicknessRight]"))))
        {
        }
    }
}
