using System;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    /// <summary>
    /// The chapters of the report: for each position its data, then per joint section the short report's sections
    /// (ShortReportDetailSubReport) or the long report's (ExpansionJointSubReport); at the end the general notes.
    /// </summary>
    public class PositionSubReport : XtraReport
    {
        public Parameter ShortReport = ReportLayout.Parameter("ShortReport", typeof(bool));

        private XRSubreport shortReportDetailSubReport;
        private XRSubreport expansionJointSubReport;
        private DetailReportBand positionReport;

        public PositionSubReport()
        {
            InitializeComponent();
        }

        private void PositionTitle_BeforePrint(object sender, PrintEventArgs e)
        {
            var control = (XRControl)sender;
            control.Bookmark = control.Text;
        }

        private void ShortReportDetailSubReport_BeforePrint(object sender, PrintEventArgs e)
        {
            var report = (ShortReportDetailSubReport)((XRSubreport)sender).ReportSource;
            report.DataSource = DataSource;
            report.PositionId.Value = Convert.ToInt32(positionReport.GetCurrentColumnValue("PositionId"));
            report.ChapterNumber.Value = Convert.ToInt32(positionReport.GetCurrentColumnValue("NumberOfChapter"));
            report.ShortReport.Value = ShortReport.Value;
        }

        private void ExpansionJointSubReport_BeforePrint(object sender, PrintEventArgs e)
        {
            var report = (ExpansionJointSubReport)((XRSubreport)sender).ReportSource;
            report.DataSource = DataSource;
            report.PositionId.Value = Convert.ToInt32(positionReport.GetCurrentColumnValue("PositionId"));
            report.ChapterNumber.Value = Convert.ToInt32(positionReport.GetCurrentColumnValue("NumberOfChapter"));
            report.ShortReport.Value = ShortReport.Value;
        }

        private void InitializeComponent()
        {
            var isShortReportRule = new FormattingRule { Name = "isShortReport", Condition = "[Parameters.ShortReport] == True" };
            isShortReportRule.Formatting.Visible = DefaultBoolean.True;
            var isLongReportRule = new FormattingRule { Name = "isLongReport", Condition = "[Parameters.ShortReport] == False" };
            isLongReportRule.Formatting.Visible = DefaultBoolean.True;

            shortReportDetailSubReport = new XRSubreport { Name = "ShortReportDetailSubReport", Dpi = 254F, ReportSource = new ShortReportDetailSubReport(), Visible = false };
            shortReportDetailSubReport.FormattingRules.Add(isShortReportRule);
            shortReportDetailSubReport.BeforePrint += ShortReportDetailSubReport_BeforePrint;
            expansionJointSubReport = new XRSubreport { Name = "ExpansionJointSubReport", Dpi = 254F, ReportSource = new ExpansionJointSubReport(), Visible = false };
            expansionJointSubReport.FormattingRules.Add(isLongReportRule);
            expansionJointSubReport.BeforePrint += ExpansionJointSubReport_BeforePrint;

            var positionTitle = ReportLayout.Label("xrLblPositionTitle", "[NumberOfChapter] <<Report.PositionSubReport.Position>> [PositionId]: [PositionName]");
            positionTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            positionTitle.BeforePrint += PositionTitle_BeforePrint;

            Bands.AddRange(new Band[] {
                new DetailBand { Name = "Detail", Dpi = 254F },
                positionReport = ReportLayout.Band(0, "ProjectPosition", null, null,
                    positionTitle,
                    ReportLayout.RecordTable("xrTablePosition",
                        "<<Report.PositionSubReport.Standard>>", "Standard",
                        "<<Report.PositionSubReport.IdenticalPositions>>", "IdenticalPositions",
                        "<<Report.PositionSubReport.InstallationType>>", "InstallationType",
                        "<<Report.PositionSubReport.DowelSystemType>>", "DowelSystemType",
                        "<<Report.PositionSubReport.ConcreteClassLeft>>", "ConcreteClassLeft",
                        "<<Report.PositionSubReport.ConcreteClassRight>>", "ConcreteClassRight",
                        "<<Report.PositionSubReport.SafetyFactorPermLoad>>", "SafetyFactorPermLoad",
                        "<<Report.PositionSubReport.SafetyFactorVarLoad>>", "SafetyFactorVarLoad",
                        "<<Report.PositionSubReport.ReductionFactorPermLoad>>", "ReductionFactorPermLoad",
                        "<<Report.PositionSubReport.ReductionFactorVarLoad>>", "ReductionFactorVarLoad",
                        "<<Report.PositionSubReport.MaterialConcrete>>", "MaterialConcrete",
                        "<<Report.PositionSubReport.MaterialReinforcement>>", "MaterialReinforcement",
                        "<<Report.PositionSubReport.Note>>", "Note"),
                    shortReportDetailSubReport,
                    expansionJointSubReport),
                ReportLayout.Band(1, "WarningsGeneralInformation", null,
                    new XRControl[] { ReportLayout.Label("xrLblWarningsGeneralInformation", "<<Report.WarningsGeneralInformation>>") },
                    ReportLayout.Label("xrLblWarningGeneralInformation", "[WarningMsg]")),
                ReportLayout.Band(2, "WarningsCalculation", null,
                    new XRControl[] { ReportLayout.Label("xrLblWarningsCalculation", "<<Report.WarningsCalculation>>") },
                    ReportLayout.Label("xrLblWarningCalculation", "[WarningMsg]")),
                ReportLayout.Band(3, "WarningsReinforcement", null,
                    new XRControl[] { ReportLayout.Label("xrLblWarningsReinforcement", "<<Report.WarningsReinforcement>>") },
                    ReportLayout.Label("xrLblWarningReinforcement", "[WarningMsg]")),
                ReportLayout.Band(4, "WarningsCorrosionProtection", null,
                    new XRControl[] { ReportLayout.Label("xrLblWarningsCorrosionProtection", "<<Report.WarningsCorrosionProtection>>") },
                    ReportLayout.Label("xrLblWarningCorrosionProtection", "[WarningMsg]")),
                ReportLayout.Band(5, "WarningsApprovals", null,
                    new XRControl[] { ReportLayout.Label("xrLblWarningsApprovals", "<<Report.WarningsApprovals>>") },
                    ReportLayout.Label("xrLblWarningApproval", "[WarningMsg]"))
            });
            Parameters.AddRange(new[] { ShortReport });
            Dpi = 254F;
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            PageWidth = 2100;
            PageHeight = 2970;
            Version = "17.1";
        }
    }
}
