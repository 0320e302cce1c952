using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    /// <summary>Load combinations of a joint section with characteristic loads: the partial safety factors of each combination.</summary>
    public class LoadCombinationSubReport : SectionSubReport
    {
        public LoadCombinationSubReport()
            : base("<<Report.LoadCombinationSubReport.Title>>",
                ReportLayout.Band(0, "LoadCombination", ReportLayout.SectionFilter,
                    new XRControl[] { ReportLayout.Table("xrTableLoadCombinationHeader", ReportLayout.Row("<<Report.LoadCombinationSubReport.LoadCombination>>",
                        "<<Report.LoadCombinationSubReport.Type>>", "<<Report.LoadCombinationSubReport.PermLoadUnfavourable>>",
                        "<<Report.LoadCombinationSubReport.VarLoadUnfavourable>>", "<<Report.LoadCombinationSubReport.PermLoadFavourable>>")) },
                    ReportLayout.Table("xrTableLoadCombination", ReportLayout.Row("[LoadCombinationId]", "[LoadCombinationType]",
                        "[PermLoadUnfavourable]", "[VarLoadUnfavourable]", "[PermLoadFavourable]"))))
        {
        }
    }
}
