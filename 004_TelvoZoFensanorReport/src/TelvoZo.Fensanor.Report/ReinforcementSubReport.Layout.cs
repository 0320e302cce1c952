using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    public partial class ReinforcementSubReport
    {
        /// <summary>The reinforcement of a joint section's dowel elements: bars per side and the drawings of the reinforcement.</summary>
        private void InitializeComponent()
        {
            PositionId = ReportLayout.Parameter("PositionId", typeof(int));
            JointSectionId = ReportLayout.Parameter("JointSectionId", typeof(int));
            SectionNumber = ReportLayout.Parameter("SectionNumber", typeof(string));
            SubSection = ReportLayout.Parameter("SubSection", typeof(string));
            ShortReport = ReportLayout.Parameter("ShortReport", typeof(bool));

            reportHeader = new ReportHeaderBand { Name = "ReportHeader", Dpi = 254F };
            reportHeader.Controls.Add(ReportLayout.SectionTitle("[Parameters.SectionNumber] <<Report.ReinforcementSubReport.Title>>"));
            var reinforcement = ReportLayout.Band(0, "ReinforcementResult", ReportLayout.SectionFilter,
                new XRControl[] { ReportLayout.Table("xrTableReinforcementHeader", ReportLayout.Row("<<Report.ReinforcementSubReport.Reinforcement>>",
                    "<<Report.ReinforcementSubReport.LeftSide>>", "<<Report.ReinforcementSubReport.RightSide>>", "<<Report.ReinforcementSubReport.Diameter>>",
                    "<<Report.ReinforcementSubReport.Height>>", "<<Report.ReinforcementSubReport.NumberOfBars>>", "<<Report.ReinforcementSubReport.NumberOfLegs>>",
                    "<<Report.ReinforcementSubReport.Spacing>>", "", "", "", "")) },
                ReportLayout.Table("xrTableReinforcement", ReportLayout.Row("[ResultName]", "[LeftSide]", "[RightSide]", "[Diameter]", "[Height]",
                    "[NumberOfBars]", "[NumberOfLegs]", "[Spacing0]", "[Spacing1]", "[Spacing2]", "[SpacingL]", "[SpacingT]")));
            var pictures = ReportLayout.Band(1, "Picture", ReportLayout.SectionFilter, null,
                reportHeaderPicture1 = ReportLayout.Picture("xrPictureReinforcementLeftFront", "DowelReinforcementSceneLeftFront"),
                reportHeaderPicture2 = ReportLayout.Picture("xrPictureReinforcementLeftSide", "DowelReinforcementSceneLeftSide"),
                reportHeaderPicture3 = ReportLayout.Picture("xrPictureReinforcementRightFront", "DowelReinforcementSceneRightFront"),
                reportHeaderPicture4 = ReportLayout.Picture("xrPictureReinforcementRightSide", "DowelReinforcementSceneRightSide"),
                reportHeaderPicture5 = ReportLayout.Picture("xrPictureReinforcementFront", "DowelReinforcementSceneFront"),
                reportHeaderPicture6 = ReportLayout.Picture("xrPictureReinforcementSide", "DowelReinforcementSceneSide"),
                ReportLayout.Picture("xrPictureReinforcementShearLeftFront", "DowelReinforcementSceneShearLeftFront"),
                ReportLayout.Picture("xrPictureReinforcementShearLeftSide", "DowelReinforcementSceneShearLeftSide"),
                ReportLayout.Picture("xrPictureReinforcementShearRightFront", "DowelReinforcementSceneShearRightFront"),
                ReportLayout.Picture("xrPictureReinforcementShearRightSide", "DowelReinforcementSceneShearRightSide"),
                ReportLayout.Picture("xrPictureReinforcementShearFront", "DowelReinforcementSceneShearFront"),
                ReportLayout.Picture("xrPictureReinforcementShearSide", "DowelReinforcementSceneShearSide"),
                ReportLayout.Picture("xrPictureReinforcementHorizontalLeftFront", "DowelReinforcementSceneHorizontalLeftFront"),
                ReportLayout.Picture("xrPictureReinforcementHorizontalLeftSide", "DowelReinforcementSceneHorizontalLeftSide"),
                ReportLayout.Picture("xrPictureReinforcementHorizontalRightFront", "DowelReinforcementSceneHorizontalRightFront"),
                ReportLayout.Picture("xrPictureReinforcementHorizontalRightSide", "DowelReinforcementSceneHorizontalRightSide"),
                ReportLayout.Picture("xrPictureReinforcementHorizontalFront", "DowelReinforcementSceneHorizontalFront"),
                ReportLayout.Picture("xrPictureReinforcementHorizontalSide", "DowelReinforcementSceneHorizontalSide"));

            Bands.AddRange(new Band[] { new DetailBand { Name = "Detail", Dpi = 254F }, reportHeader, reinforcement, pictures });
            Parameters.AddRange(new[] { PositionId, JointSectionId, SectionNumber, SubSection, ShortReport });
            Dpi = 254F;
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            PageWidth = 2100;
            PageHeight = 2970;
            Version = "17.1";
        }
    }
}
