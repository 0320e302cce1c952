using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report {
    public partial class DetailProofSubReport {
        /// <summary>The proof tables the data builder fills for the long report, per design code.</summary>
        private static readonly string[] s_proofTables = {
            "ConcreteEdgeProof", "ConcreteLongReinfProof", "ConcreteLoopReinfProof", "ConcreteNoReinfProof", "ConcretePunchingProof",
            "EnConcreteShearReinfProof", "SteelProof", "SuspReinfEndOfWallProof", "ConcreteStrutEndOfWallProof", "FaceofWallVerticalProof",
            "FaceofWallHorizontalProof", "FaceofWallStructSafetyProof", "FaceofWallConcreteStrutProof", "LongReinfGirderProof",
            "DNDConcreteEdgeProof", "DndConcretePunchingProof", "DNDConcreteLongReinfProof", "DNDConcreteNoReinfProof",
            "DndSteelNotDynamicProof", "DndSteelDynamicProof", "SiaConcreteLongReinfProof",
            "AusConcreteLongReinfProof", "AusConcretePunchingProof", "AusConcreteWebCrushingProof" };

        /// <summary>Columns that say which row it is, not what the proof found.</summary>
        private static readonly string[] s_keyColumns = { "PositionId", "JointSectionId", "IsHorizontal", "ProofName", "isVisible" };

        public Parameter PositionId;
        public Parameter JointSectionId;
        public Parameter SectionNumber;

        /// <summary>The proofs of a joint section in detail: the overview of the proofs, then each proof with all its values for both sides.</summary>
        private void InitializeComponent() {
            PositionId = ReportLayout.Parameter("PositionId", typeof(int));
            JointSectionId = ReportLayout.Parameter("JointSectionId", typeof(int));
            SectionNumber = ReportLayout.Parameter("SectionNumber", typeof(string));

            var title = ReportLayout.SectionTitle("[Parameters.SectionNumber] <<Report.DetailProofSubReport.Title>>");
            title.BeforePrint += ControlBeforePrint;
            var reportHeader = new ReportHeaderBand { Name = "ReportHeader", Dpi = 254F };
            reportHeader.Controls.Add(title);

            var overviewRow = ReportLayout.Row("[ProofName]", "[UtilizationLeft]", "[ProofStateLeft]", "[UtilizationRight]", "[ProofStateRight]");
            var separator = new XRLine { Name = "xrLineSides", Dpi = 254F, LineDirection = LineDirection.Vertical };
            separator.BeforePrint += LineBeforePrint;
            var bands = new List<Band> {
                new DetailBand { Name = "Detail", Dpi = 254F },
                reportHeader,
                ReportLayout.Band(0, "Proof", ReportLayout.SectionFilter,
                    new XRControl[] { ReportLayout.Table("xrTableProofHeader", ReportLayout.Row("<<Report.DetailProofSubReport.Proof>>",
                        "<<Report.DetailProofSubReport.UtilizationLeft>>", "<<Report.DetailProofSubReport.ProofStateLeft>>",
                        "<<Report.DetailProofSubReport.UtilizationRight>>", "<<Report.DetailProofSubReport.ProofStateRight>>")) },
                    ReportLayout.Table("xrTable2", overviewRow), separator) };
            for (int i = 0; i < s_proofTables.Length; i++) {
                var proofName = ReportLayout.Label("xrLbl" + s_proofTables[i], "[ProofName]");
                proofName.BeforePrint += ControlBeforePrint;
                bands.Add(ReportLayout.Band(i + 1, s_proofTables[i], ReportLayout.SectionFilter + " And [isVisible] = True",
                    new XRControl[] { ReportLayout.Table("xrTable" + s_proofTables[i] + "Header",
                        ReportLayout.Row("", "<<Report.DetailProofSubReport.Left>>", "<<Report.DetailProofSubReport.Right>>")) },
                    proofName, ReportLayout.Table("xrTable" + s_proofTables[i])));
            }

            Bands.AddRange(bands.ToArray());
            Parameters.AddRange(new[] { PositionId, JointSectionId, SectionNumber });
            BeforePrint += DetailProofSubReport_BeforePrint;
            Dpi = 254F;
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            PageWidth = 2100;
            PageHeight = 2970;
            Version = "17.1";
        }

        /// <summary>
        /// Gives each proof table a row per value of its data table: the symbol, its value on the left and on the right side
        /// (columns X_Left and X_Right), once the data is known.
        /// </summary>
        private void DetailProofSubReport_BeforePrint(object sender, PrintEventArgs e) {
            var dataSet = DataSource as DataSet;
            foreach (var proofTable in s_proofTables) {
                var table = FindControl("xrTable" + proofTable, true) as XRTable;
                if (dataSet == null || !dataSet.Tables.Contains(proofTable) || table.Rows.Count > 0)
                    continue;
                var columns = dataSet.Tables[proofTable].Columns.Cast<DataColumn>().Select(o => o.ColumnName).Except(s_keyColumns).ToList();
                Func<string, string> field = name => columns.FirstOrDefault(o => String.Equals(o, name, StringComparison.OrdinalIgnoreCase));
                foreach (var column in columns) {
                    var side = column.EndsWith("_Left", StringComparison.OrdinalIgnoreCase) ? "_Left" : column.EndsWith("_Right", StringComparison.OrdinalIgnoreCase) ? "_Right" : "";
                    var symbol = column.Substring(0, column.Length - side.Length);
                    if (side == "_Right" && field(symbol + "_Left") != null)
                        continue;
                    var right = side == "_Right" ? column : side == "_Left" ? field(symbol + "_Right") : null;
                    var row = ReportLayout.Row(symbol, side == "_Right" ? "" : "[" + column + "]", right == null ? "" : "[" + right + "]");
                    row.Cells[1].BeforePrint += TableCellBeforePrint;
                    row.Cells[2].BeforePrint += TableCellBeforePrint;
                    table.Rows.AddRange(new[] { row });
                }
            }
        }
    }
}
