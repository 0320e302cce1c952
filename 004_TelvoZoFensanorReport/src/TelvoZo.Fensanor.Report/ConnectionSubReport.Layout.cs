using System.Text.RegularExpressions;
using DevExpress.XtraReports.UI;
using torronia.Toolkit.Localization;

namespace TelvoZo.Fensanor.Report
{
    public partial class ConnectionSubReport
    {
        private static readonly Regex s_localizeKey = new Regex(@"\<\<(\S+)\>\>");

        /// <summary>The joint and dowel connection of a joint section: joint width, movements, concrete covers, materials, dowel layout settings.</summary>
        private void InitializeComponent()
        {
            PositionId = ReportLayout.Parameter("PositionId", typeof(int));
            JointSectionId = ReportLayout.Parameter("JointSectionId", typeof(int));
            SectionNumber = ReportLayout.Parameter("SectionNumber", typeof(string));
            SubSection = ReportLayout.Parameter("SubSection", typeof(string));
            ShortReport = ReportLayout.Parameter("ShortReport", typeof(bool));

            titleLabel = ReportLayout.SectionTitle("[Parameters.SectionNumber] <<Report.ConnectionSubReport.Title>>");
            titleLabel.BeforePrint += SetHeightFormat;
            reportHeaderBand = new ReportHeaderBand { Name = "ReportHeader", Dpi = 254F };
            reportHeaderBand.Controls.Add(titleLabel);
            detailBand = new DetailBand { Name = "Detail", Dpi = 254F };

            firstDetailReport = ReportLayout.Band(0, "JointProperty", ReportLayout.SectionFilter, null,
                ReportLayout.RecordTable("xrTableJointProperty",
                    "<<Report.ConnectionSubReport.JointSection>>", "JointSectionName",
                    "<<Report.ConnectionSubReport.InstallationType>>", "Installationtyp",
                    "<<Report.ConnectionSubReport.DowelType>>", "Doweltype",
                    "<<Report.ConnectionSubReport.JointWidth>>", "JointWith",
                    "<<Report.ConnectionSubReport.TotalJointWidth>>", "TotalJointWidth",
                    "<<Report.ConnectionSubReport.MovementType>>", "MovementType",
                    "<<Report.ConnectionSubReport.LongitudinalMovement>>", "LongitudinalMovement",
                    "<<Report.ConnectionSubReport.LateralMovement>>", "LateralMovement",
                    "<<Report.ConnectionSubReport.ConcreteCoverTop>>", "ConcreteCoverTop",
                    "<<Report.ConnectionSubReport.ConcreteCoverBottom>>", "ConcreteCoverBottom",
                    "<<Report.ConnectionSubReport.ConcreteCoverSide>>", "ConcreteCoverSide",
                    "<<Report.ConnectionSubReport.FireResistance>>", "FireResistance",
                    "<<Report.ConnectionSubReport.SleeveMaterial>>", "SleeveMaterialType",
                    "<<Report.ConnectionSubReport.CoatingMaterial>>", "CoatingMaterialType",
                    "<<Report.ConnectionSubReport.Application>>", "ApplicationType"),
                ReportLayout.Picture("xrPictureJointGeometryScene", "JointGeometryScene"));
            thirdDetailReport = ReportLayout.Band(1, "ExpansionJointParameter", ReportLayout.SectionFilter, null,
                ReportLayout.RecordTable("xrTableExpansionJointParameter",
                    "<<Report.ConnectionSubReport.DowelElementRows>>", "DowelElementRow",
                    "<<Report.ConnectionSubReport.DowelElementSpacingVariable>>", "IsDowelElementSpacingVariable",
                    "<<Report.ConnectionSubReport.MaxDowelElementSpacingLeft>>", "MaxDowelElementSpacingLeft",
                    "<<Report.ConnectionSubReport.MaxDowelElementSpacingRight>>", "MaxDowelElementSpacingRight",
                    "<<Report.ConnectionSubReport.DowelElementHeightOffset>>", "DowelElementHeightOffset",
                    "<<Report.ConnectionSubReport.CustomDowelElementSpacing>>", "CustomDowelElementSpacingType",
                    "", "CustomDowelElementSpacing",
                    "<<Report.ConnectionSubReport.ReinforcementDiameterX>>", "ReinforcementDiameterX",
                    "<<Report.ConnectionSubReport.ReinforcementDiameterY>>", "ReinforcementDiameterY",
                    "<<Report.ConnectionSubReport.SavedOriginalPositions>>", "HasSavedOriginalPositionsText",
                    "<<Report.ConnectionSubReport.WallParameter>>", "WallExpansionJointParameter",
                    "<<Report.ConnectionSubReport.PlateParameter>>", "PlateExpansionJointParameter"));

            Bands.AddRange(new Band[] { detailBand, reportHeaderBand, firstDetailReport, thirdDetailReport });
            Parameters.AddRange(new[] { PositionId, JointSectionId, SectionNumber, SubSection, ShortReport });
            BeforePrint += OnReportBeforePrint;
            Dpi = 254F;
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            PageWidth = 2100;
            PageHeight = 2970;
            Version = "17.1";
        }

        /// <summary>Replaces the &lt;&lt;key&gt;&gt; texts of the report's controls by the application's localized texts (where it has them).</summary>
        private static void InitializeLocalization(XRControl control)
        {
            control.Text = s_localizeKey.Replace(control.Text ?? "", match => (string)LocalizationService.Instance.Localize(match.Groups[1].Value, match.Value));
            foreach (XRControl child in control.Controls)
                InitializeLocalization(child);
        }
    }
}
