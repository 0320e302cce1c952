using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    public partial class ProofSubReport
    {
        /// <summary>The proofs of a joint section's dowel element: per proof action, resistance, utilization and state on both sides.</summary>
        private void InitializeComponent()
        {
            PositionId = ReportLayout.Parameter("PositionId", typeof(int));
            JointSectionId = ReportLayout.Parameter("JointSectionId", typeof(int));
            SectionNumber = ReportLayout.Parameter("SectionNumber", typeof(string));
            SubSection = ReportLayout.Parameter("SubSection", typeof(string));
            ShortReport = ReportLayout.Parameter("ShortReport", typeof(bool));

            titleLabel = ReportLayout.SectionTitle("[Parameters.SectionNumber] <<Report.ProofSubReport.Title>>");
            firstReportHeaderBand = new ReportHeaderBand { Name = "ReportHeader", Dpi = 254F };
            firstReportHeaderBand.Controls.Add(titleLabel);
            mainDetailBand = new DetailBand { Name = "Detail", Dpi = 254F };
            itemsTable = ReportLayout.Table("xrTableProof", ReportLayout.Row("[ProofName]", "[ActionLeft]", "[ResistanceLeft]", "[UtilizationLeft]",
                "[ProofStateLeft]", "[ActionRight]", "[ResistanceRight]", "[UtilizationRight]", "[ProofStateRight]"));
            firstDetailReportBand = ReportLayout.Band(0, "Proof", ReportLayout.SectionFilter,
                new XRControl[] { ReportLayout.Table("xrTableProofHeader", ReportLayout.Row("<<Report.ProofSubReport.Proof>>",
                    "<<Report.ProofSubReport.ActionLeft>>", "<<Report.ProofSubReport.ResistanceLeft>>", "<<Report.ProofSubReport.UtilizationLeft>>",
                    "<<Report.ProofSubReport.ProofStateLeft>>", "<<Report.ProofSubReport.ActionRight>>", "<<Report.ProofSubReport.ResistanceRight>>",
                    "<<Report.ProofSubReport.UtilizationRight>>", "<<Report.ProofSubReport.ProofStateRight>>")) },
                itemsTable);

            Bands.AddRange(new Band[] { mainDetailBand, firstReportHeaderBand, firstDetailReportBand });
            Parameters.AddRange(new[] { PositionId, JointSectionId, SectionNumber, SubSection, ShortReport });
            Dpi = 254F;
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            PageWidth = 2100;
            PageHeight = 2970;
            Version = "17.1";
        }
    }
}
