/*
 * Prints one detail band per JointGeometry row whose PositionId matches the PositionId parameter,
 * and stacks six subreports in each band: connection, geometry, loads, load combinations, results
 * and detail proofs. Before each subreport prints, its handler gives it this report's data source
 * and copies in the current row's PositionId and JointSectionId, plus ShortReport where the
 * subreport uses it. It also assigns a section number "chapter.jointSection.n", where n depends on
 * the IsDowelConnection and LoadTypeCharac columns. Every handler also re-points the page-header
 * label's bookmark parent to that subreport's title label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraReports.UI;
using TelvoZo.Fensanor.Entities;
using System.Resources;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Localization;
using DevExpress.Xpo;
using System.Data;
using System.Drawing.Printing;

namespace TelvoZo.Fensanor.Report
{
    public class ExpansionJointSubReport : DevExpress.XtraReports.UI.XtraReport
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRSubreport connectionSubreport;
        /// <summary>
        /// Bound into FilterString, so only rows with this PositionId are printed.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter PositionId;
        private DevExpress.XtraReports.UI.XRSubreport loadSubreport;
        private DevExpress.XtraReports.UI.XRSubreport loadCombinationSubreport;
        private DevExpress.XtraReports.UI.XRSubreport resultSubreport;
        private DevExpress.XtraReports.UI.XRSubreport geometrySubreport;
        public DevExpress.XtraReports.Parameters.Parameter JointSectionId;
        public DevExpress.XtraReports.UI.FormattingRule CheckSectionId;
        /// <summary>
        /// Shows the load-combination subreport, which starts invisible, only for rows where
        /// LoadTypeCharac is true.
        /// </summary>
        private DevExpress.XtraReports.UI.FormattingRule isLoadTypeCharacteristicRule;
        /// <summary>
        /// Hides every subreport except geometry for rows whose IsDowelConnection is false.
        /// </summary>
        private DevExpress.XtraReports.UI.FormattingRule isDowelConnectionRule;
        private DevExpress.XtraReports.UI.CalculatedField calculatedField1;
        /// <summary>
        /// Forwarded to the connection, geometry and result subreports; when true,
        /// isShortReportHideRule also hides the detail-proof subreport.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter ShortReport;
        private DevExpress.XtraReports.UI.XRSubreport detailProofSubreport;
        /// <summary>
        /// First component of every section number built below.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter ChapterNumber;
        private DevExpress.XtraReports.UI.FormattingRule isShortReportHideRule;

        /// <summary>
        /// InitializeComponent must run first because it creates the JointSectionId parameter
        /// assigned on the next line.
        /// </summary>
        public ExpansionJointSubReport()
        {
            InitializeComponent();
            JointSectionId.Value = Convert.ToInt32(GetCurrentColumnValue("JointSectionId"));
        }

        /// <summary>
        /// Turns the heading text into a document-map entry; the subreport handlers nest it under
        /// their own title labels through BookmarkParent.
        /// </summary>
        private void xrLabel3_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRControl xlControl = (XRControl)sender;
            xlControl.Bookmark = xlControl.Text;
        }

        /// <summary>
        /// Connection is always sub-section 1, e.g. ChapterNumber 3 and JointSectionId 2 give
        /// "3.2.1".
        /// </summary>
        private void subreport_LoadConnection(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
            var cr = ((XRSubreport)sender).ReportSource as ConnectionSubReport;
            cr.ShortReport.Value = this.ShortReport.Value;
            cr.PositionId.Value = Convert.ToInt32(GetCurrentColumnValue("PositionId"));
            cr.JointSectionId.Value = Convert.ToInt32(GetCurrentColumnValue("JointSectionId"));
            cr.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(ChapterNumber.Value), Convert.ToInt32(GetCurrentColumnValue("JointSectionId")), 1);

            // FindControl searches nested controls (second argument true); each handler overwrites
            // this, so the bookmark parent follows whichever subreport handler ran most recently.
            xrLabel3.BookmarkParent = (XRControl)(cr.FindControl("xrLblSectionTitle", true));
        }

        private void subreport_LoadGeometry(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
            var cr = ((XRSubreport)sender).ReportSource as GeometrySubReport;
            cr.PositionId.Value = Convert.ToInt32(GetCurrentColumnValue("PositionId"));
            cr.JointSectionId.Value = Convert.ToInt32(GetCurrentColumnValue("JointSectionId"));
            cr.ShortReport.Value = this.ShortReport.Value;

            // The connection subreport is hidden when IsDowelConnection is false, so geometry
            // moves up to take its sub-number 1; otherwise geometry follows it as 2.
            bool isDowellConnection = Convert.ToBoolean(GetCurrentColumnValue("IsDowelConnection"));

            if (isDowellConnection)
            {
                cr.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(ChapterNumber.Value), Convert.ToInt32(GetCurrentColumnValue("JointSectionId")), 2);
            }

            if (!isDowellConnection)
            {
                cr.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(ChapterNumber.Value), Convert.ToInt32(GetCurrentColumnValue("JointSectionId")), 1);
            }

            xrLabel3.BookmarkParent = (XRControl)(cr.FindControl("xrLblSectionTitle", true));
        }

        /// <summary>
        /// Loads always receive sub-number 3, whatever the dowel or load-type flags are.
        /// </summary>
        private void subreport_LoadLoadCase(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
            var lr = ((XRSubreport)sender).ReportSource as LoadSubReport;
            lr.PositionId.Value = Convert.ToInt32(GetCurrentColumnValue("PositionId"));
            lr.JointSectionId.Value = Convert.ToInt32(GetCurrentColumnValue("JointSectionId"));
            lr.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(ChapterNumber.Value), Convert.ToInt32(GetCurrentColumnValue("JointSectionId")), 3);
            xrLabel3.BookmarkParent = (XRControl)(lr.FindControl("xrLblSectionTitle", true));
        }

        /// <summary>
        /// Load combinations are 4; the subreport is only visible when LoadTypeCharac is true.
        /// </summary>
        private void subreport_LoadLoadCombination(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
            var lcr = ((XRSubreport)sender).ReportSource as LoadCombinationSubReport;
            lcr.PositionId.Value = Convert.ToInt32(GetCurrentColumnValue("PositionId"));
            lcr.JointSectionId.Value = Convert.ToInt32(GetCurrentColumnValue("JointSectionId"));
            lcr.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(ChapterNumber.Value), Convert.ToInt32(GetCurrentColumnValue("JointSectionId")), 4);
            xrLabel3.BookmarkParent = (XRControl)(lcr.FindControl("xrLblSectionTitle", true));
        }

        private void subreport_LoadResult(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
            var rr = ((XRSubreport)sender).ReportSource as ResultSubReport;

            rr.ShortReport.Value = this.ShortReport.Value;
            rr.PositionId.Value = Convert.ToInt32(GetCurrentColumnValue("PositionId"));
            rr.JointSectionId.Value = Convert.ToInt32(GetCurrentColumnValue("JointSectionId"));

            // When LoadTypeCharac is true the combination subreport occupies 4 and results become
            // 5. Otherwise results take 4, e.g. chapter 3, joint section 2 gives "3.2.4".
            var loadCharac = Convert.ToBoolean(GetCurrentColumnValue("LoadTypeCharac"));

            if (loadCharac)
            {
                rr.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(ChapterNumber.Value), Convert.ToInt32(GetCurrentColumnValue("JointSectionId")), 5);
            }
            else
            {
                rr.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(ChapterNumber.Value), Convert.ToInt32(GetCurrentColumnValue("JointSectionId")), 4);
            }

            xrLabel3.BookmarkParent = (XRControl)(rr.FindControl("xrLblSectionTitle", true));
        }

        private void subreport_LoadDetailProof(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Detail proofs always number one after the results: 6 when LoadTypeCharac is true,
            // else 5. The two branches differ only in that digit.
            if (Convert.ToBoolean(GetCurrentColumnValue("LoadTypeCharac")))
            {
                ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
                var dp = ((XRSubreport)sender).ReportSource as DetailProofSubReport;
                dp.PositionId.Value = Convert.ToInt32(GetCurrentColumnValue("PositionId"));
                dp.JointSectionId.Value = Convert.ToInt32(GetCurrentColumnValue("JointSectionId"));
                dp.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(ChapterNumber.Value), Convert.ToInt32(GetCurrentColumnValue("JointSectionId")), 6);

                xrLabel3.BookmarkParent = (XRControl)(dp.FindControl("xrLblSectionTitle", true));
            }
            else
            {
                ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
                var dp = ((XRSubreport)sender).ReportSource as DetailProofSubReport;
                dp.PositionId.Value = Convert.ToInt32(GetCurrentColumnValue("PositionId"));
                dp.JointSectionId.Value = Convert.ToInt32(GetCurrentColumnValue("JointSectionId"));
                dp.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(ChapterNumber.Value), Convert.ToInt32(GetCurrentColumnValue("JointSectionId")), 5);

                xrLabel3.BookmarkParent = (XRControl)(dp.FindControl("xrLblSectionTitle", true));
            }

        }

        /// <summary>
        /// Every row ends with a page-break setting, because the band property would otherwise
        /// carry over from the previous row. Joint section 1 breaks after the band. Any other
        /// section breaks before the band when DowelConn is true and has no break when it is false.
        /// </summary>
        private void Detail_BeforePrint(object sender, PrintEventArgs e)
        {
            if (Convert.ToInt32(GetCurrentColumnValue("JointSectionId")) == 1)
            {
                Detail.PageBreak = PageBreak.AfterBand;
            }
            else
            {
                if (Convert.ToBoolean(GetCurrentColumnValue("DowelConn")))
                {
                    Detail.PageBreak = PageBreak.BeforeBand;
                }
            }
            if (Convert.ToInt32(GetCurrentColumnValue("JointSectionId")) != 1)
            {
                if(!Convert.ToBoolean(GetCurrentColumnValue("DowelConn")))
                {
                    Detail.PageBreak = PageBreak.None;
                }
                
            }
        }

        /// <summary>
        /// Standard designer disposal of the component container before the base report is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout in tenths of a millimetre on an A4 page. The six subreports sit about
        /// 58.42 units apart vertically (0, 58.42, 116.84 … 292.10), in print order. The report's
        /// DataMember is JointGeometry, and FilterString limits rows to the PositionId parameter.
        /// Geometry carries no formatting rule, so it is the only subreport printed for every row.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpansionJointSubReport));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.resultSubreport = new DevExpress.XtraReports.UI.XRSubreport();
            this.isDowelConnectionRule = new DevExpress.XtraReports.UI.FormattingRule();
            this.loadCombinationSubreport = new DevExpress.XtraReports.UI.XRSubreport();
            this.isLoadTypeCharacteristicRule = new DevExpress.XtraReports.UI.FormattingRule();
            this.loadSubreport = new DevExpress.XtraReports.UI.XRSubreport();
            this.connectionSubreport = new DevExpress.XtraReports.UI.XRSubreport();
            this.geometrySubreport = new DevExpress.XtraReports.UI.XRSubreport();
            this.detailProofSubreport = new DevExpress.XtraReports.UI.XRSubreport();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PositionId = new DevExpress.XtraReports.Parameters.Parameter();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.CheckSectionId = new DevExpress.XtraReports.UI.FormattingRule();
            this.JointSectionId = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedField1 = new DevExpress.XtraReports.UI.CalculatedField();
            this.ShortReport = new DevExpress.XtraReports.Parameters.Parameter();
            this.ChapterNumber = new DevExpress.XtraReports.Parameters.Parameter();
            this.isShortReportHideRule = new DevExpress.XtraReports.UI.FormattingRule();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.resultSubreport,
            this.loadCombinationSubreport,
            this.loadSubreport,
            this.connectionSubreport,
            this.geometrySubreport,
            this.detailProofSubreport});
            this.Detail.Dpi = 254F;
            this.Detail.HeightF = 362.4792F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.Detail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.Detail_BeforePrint);
            // 
            // resultSubreport
            // 
            this.resultSubreport.Dpi = 254F;
            this.resultSubreport.FormattingRules.Add(this.isDowelConnectionRule);
            this.resultSubreport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 233.6799F);
            this.resultSubreport.Name = "ResultSubReport";
            this.resultSubreport.ReportSource = new ResultSubReport();
            this.resultSubreport.SizeF = new System.Drawing.SizeF(1728.417F, 58.41995F);
            this.resultSubreport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.subreport_LoadResult);
            // 
            // isDowelConnectionRule
            // 
            this.isDowelConnectionRule.Condition = "[IsDowelConnection] == false";
            this.isDowelConnectionRule.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.isDowelConnectionRule.Name = "IsDowelConnection";
            // 
            // loadCombinationSubreport
            // 
            this.loadCombinationSubreport.Dpi = 254F;
            this.loadCombinationSubreport.FormattingRules.Add(this.isLoadTypeCharacteristicRule);
            this.loadCombinationSubreport.FormattingRules.Add(this.isDowelConnectionRule);
            this.loadCombinationSubreport.LocationFloat = new DevExpress.Utils.PointFloat(0.0001614888F, 175.26F);
            this.loadCombinationSubreport.Name = "LoadCombinationSubReport";
            this.loadCombinationSubreport.ReportSource = new LoadCombinationSubReport();
            this.loadCombinationSubreport.SizeF = new System.Drawing.SizeF(1728.417F, 58.41995F);
            this.loadCombinationSubreport.Visible = false;
            this.loadCombinationSubreport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.subreport_LoadLoadCombination);
            // 
            // isLoadTypeCharacteristicRule
            // 
            this.isLoadTypeCharacteristicRule.Condition = "[LoadTypeCharac]==True";
            this.isLoadTypeCharacteristicRule.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.isLoadTypeCharacteristicRule.Name = "isLoadTypeCharacteristic";
            // 
            // loadSubreport
            // 
            this.loadSubreport.Dpi = 254F;
            this.loadSubreport.FormattingRules.Add(this.isDowelConnectionRule);
            this.loadSubreport.LocationFloat = new DevExpress.Utils.PointFloat(0.0001614888F, 116.84F);
            this.loadSubreport.Name = "LoadSubReport";
            this.loadSubreport.ReportSource = new LoadSubReport();
            this.loadSubreport.SizeF = new System.Drawing.SizeF(1728.417F, 58.41998F);
            this.loadSubreport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.subreport_LoadLoadCase);
            // 
            // connectionSubreport
            // 
            this.connectionSubreport.Dpi = 254F;
            this.connectionSubreport.FormattingRules.Add(this.isDowelConnectionRule);
            this.connectionSubreport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.connectionSubreport.Name = "ConnectionSubReport";
            this.connectionSubreport.ReportSource = new ConnectionSubReport();
            this.connectionSubreport.SizeF = new System.Drawing.SizeF(1728.417F, 58.42001F);
            this.connectionSubreport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.subreport_LoadConnection);
            // 
            // geometrySubreport
            // 
            this.geometrySubreport.Dpi = 254F;
            this.geometrySubreport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 58.42004F);
            this.geometrySubreport.Name = "GeometrySubReport";
            this.geometrySubreport.ParameterBindings.Add(new DevExpress.XtraReports.UI.ParameterBinding("SectionId", null, "JointGeometry.SectionId"));
            this.geometrySubreport.ReportSource = new GeometrySubReport();
            this.geometrySubreport.SizeF = new System.Drawing.SizeF(1728.417F, 58.42F);
            this.geometrySubreport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.subreport_LoadGeometry);
            // 
            // detailProofSubreport
            // 
            this.detailProofSubreport.Dpi = 254F;
            this.detailProofSubreport.FormattingRules.Add(this.isShortReportHideRule);
            this.detailProofSubreport.FormattingRules.Add(this.isDowelConnectionRule);
            this.detailProofSubreport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 292.0998F);
            this.detailProofSubreport.Name = "DetailProofSubReport";
            this.detailProofSubreport.ReportSource = new DetailProofSubReport();
            this.detailProofSubreport.SizeF = new System.Drawing.SizeF(1728.417F, 58.41995F);
            this.detailProofSubreport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.subreport_LoadDetailProof);
            // 
            // TopMargin
            // 
            this.TopMargin.Dpi = 254F;
            this.TopMargin.HeightF = 100F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 50.27083F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // PositionId
            // 
            this.PositionId.Description = "Parameter1";
            this.PositionId.Name = "PositionId";
            this.PositionId.Type = typeof(int);
            this.PositionId.ValueInfo = "0";
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel3});
            this.PageHeader.Dpi = 254F;
            this.PageHeader.HeightF = 102.9167F;
            this.PageHeader.Name = "PageHeader";
            // 
            // xrLabel3
            // 
            this.xrLabel3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrLabel3.Dpi = 254F;
            this.xrLabel3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel3.Name = "xrLblSectionTitle";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLabel3.SizeF = new System.Drawing.SizeF(1710.958F, 50F);
            this.xrLabel3.StylePriority.UseBorders = false;
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UsePadding = false;
            this.xrLabel3.Text = "[Parameters.ChapterNumber].[JointSectionId]. <<Report.PositioSection.Gap>> [JointSectionName]";
            this.xrLabel3.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLabel3_BeforePrint);
            // 
            // CheckSectionId
            // 
            this.CheckSectionId.Condition = "[Parameters.JointSectionId].Exists()";
            this.CheckSectionId.DataMember = "DowelConnection";
            this.CheckSectionId.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.CheckSectionId.Name = "CheckSectionId";
            // 
            // JointSectionId
            // 
            this.JointSectionId.Description = "Parameter1";
            this.JointSectionId.Name = "JointSectionId";
            this.JointSectionId.Type = typeof(int);
            this.JointSectionId.ValueInfo = "0";
            // 
            // calculatedField1
            // 
            this.calculatedField1.DataMember = "JointGeometry";
            this.calculatedField1.Name = "calculatedField1";
            // 
            // ShortReport
            // 
            this.ShortReport.Name = "ShortReport";
            this.ShortReport.Type = typeof(bool);
            this.ShortReport.ValueInfo = "False";
            // 
            // ChapterNumber
            // 
            this.ChapterNumber.Description = "Parameter1";
            this.ChapterNumber.Name = "ChapterNumber";
            this.ChapterNumber.Type = typeof(int);
            this.ChapterNumber.ValueInfo = "0";
            // 
            // isShortReportHideRule
            // 
            this.isShortReportHideRule.Condition = "[Parameters.ShortReport] == True";
            this.isShortReportHideRule.DataMember = "JointGeometry";
            this.isShortReportHideRule.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.isShortReportHideRule.Name = "IsShortReportHide";
            // 
            // ExpansionJointSubReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedField1});
            this.DataMember = "JointGeometry";
            this.DataSourceSchema = resources.GetString("$this.DataSourceSchema");
            this.Dpi = 254F;
            this.FilterString = "[PositionId] = ?PositionId";
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] {
            this.CheckSectionId,
            this.isLoadTypeCharacteristicRule,
            this.isDowelConnectionRule,
            this.isShortReportHideRule});
            this.Margins = new System.Drawing.Printing.Margins(201, 159, 100, 50);
            this.PageHeight = 2970;
            this.PageWidth = 2100;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.PositionId,
            this.JointSectionId,
            this.ShortReport,
            this.ChapterNumber});
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.SnapGridSize = 25F;
            this.Version = "17.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
