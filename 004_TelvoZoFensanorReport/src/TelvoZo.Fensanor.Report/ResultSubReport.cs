using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    /// <summary>
    /// Result of a joint section: the selected dowel element with its proofs on both sides of the joint, the element
    /// positions with their loads, the reinforcement and the drawing of the element layout.
    /// </summary>
    public class ResultSubReport : SectionSubReport
    {
        public ResultSubReport()
            : base("<<Report.ResultSubReport.Title>>",
                ReportLayout.Band(0, "Proof", ReportLayout.SectionFilter,
                    new XRControl[] {
                        ReportLayout.RecordTable("xrTableDowel",
                            "<<Report.ResultSubReport.DowelElement>>", "DowelName",
                            "<<Report.ResultSubReport.TotalJointWidth>>", "TotalJointWidth",
                            "<<Report.ResultSubReport.LateralDowelMovement>>", "LateralDowelMovement"),
                        ReportLayout.Table("xrTableProofHeader", ReportLayout.Row("<<Report.ResultSubReport.Proof>>",
                            "<<Report.ResultSubReport.ActionLeft>>", "<<Report.ResultSubReport.ResistanceLeft>>", "<<Report.ResultSubReport.UtilizationLeft>>",
                            "<<Report.ResultSubReport.ProofStateLeft>>", "<<Report.ResultSubReport.ActionRight>>", "<<Report.ResultSubReport.ResistanceRight>>",
                            "<<Report.ResultSubReport.UtilizationRight>>", "<<Report.ResultSubReport.ProofStateRight>>")) },
                    ReportLayout.Table("xrTableProof", ReportLayout.Row("[ProofName]", "[ActionLeft]", "[ResistanceLeft]", "[UtilizationLeft]",
                        "[ProofStateLeft]", "[ActionRight]", "[ResistanceRight]", "[UtilizationRight]", "[ProofStateRight]"))),
                ReportLayout.Band(1, "DowelConnection", ReportLayout.SectionFilter,
                    new XRControl[] { ReportLayout.Table("xrTableDowelPositionHeader", ReportLayout.Row("<<Report.ResultSubReport.DowelPosition>>",
                        "X", "Y", "<<Report.ResultSubReport.VerticalLoad>>", "<<Report.ResultSubReport.HorizontalLoad>>")) },
                    ReportLayout.Table("xrTableDowelPosition", ReportLayout.Row("[SelectedElementResultPosId]", "[X]", "[Y]", "[verticalLoad]", "[horizontalLoad]"))),
                ReportLayout.Band(2, "ReinforcementResult", ReportLayout.SectionFilter,
                    new XRControl[] { ReportLayout.Table("xrTableReinforcementHeader", ReportLayout.Row("<<Report.ResultSubReport.Reinforcement>>",
                        "<<Report.ResultSubReport.LeftSide>>", "<<Report.ResultSubReport.RightSide>>", "<<Report.ResultSubReport.Diameter>>",
                        "<<Report.ResultSubReport.NumberOfBars>>", "<<Report.ResultSubReport.Spacing>>")) },
                    ReportLayout.Table("xrTableReinforcement", ReportLayout.Row("[ResultName]", "[LeftSide]", "[RightSide]", "[Diameter]", "[NumberOfBars]", "[Spacing0]"))),
                ReportLayout.Band(3, "Picture", ReportLayout.SectionFilter, null,
                    ReportLayout.Picture("xrPictureDowelElementPosition", "DowelElementPositionScene"),
                    ReportLayout.Picture("xrPictureDowelElementPositionLeft", "DowelElementPositionSceneLeft"),
                    ReportLayout.Picture("xrPictureDowelElementPositionRight", "DowelElementPositionSceneRight")))
        {
        }
    }
}
