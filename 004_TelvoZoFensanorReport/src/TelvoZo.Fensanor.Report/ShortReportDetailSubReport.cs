/*
 * Prints one section per row of the JointProperty data member, keeping only rows whose PositionId
 * matches the PositionId parameter, and starts a new page after each Detail band. Each hosted
 * subreport's BeforePrint handler gives the subreport this report's data source and copies the
 * current row's PositionId and JointSectionId into its parameters. All but the geometry handler
 * also copy ShortReport. Each handler then builds a section number "chapter.jointSection.suffix"
 * and puts the subreport's title label under the page-header label in the bookmark tree. The
 * header label's own handler turns its printed text into the bookmark those titles hang from.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;

using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;

using System.Drawing.Printing;
using System.ComponentModel;
using System.Globalization;
#endregion

namespace TelvoZo.Fensanor.Report
{
    public class ShortReportDetailSubReport : DevExpress.XtraReports.UI.XtraReport
    {

        public ShortReportDetailSubReport()
        {
            InitializeComponent();
            // Needs InitializeComponent to have run first so the parameter exists; a null column
            // value becomes 0 through Convert.ToInt32.
            JointSectionId.Value = Convert.ToInt32(GetCurrentColumnValue("JointSectionId"));
        }
        #region CodeBlocks

        #region PrintEvents

        private void ProofSubReport_BeforePrint(object sender, PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
            ProofSubReport report = ((XRSubreport)sender).ReportSource as ProofSubReport;
            //detailreport band holds all parameter values for the subreports
            //set the parameter in the subreport they are used
            report.JointSectionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId")); 
            report.PositionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("PositionId"));
            report.ShortReport.Value = this.ShortReport.Value;

            //set chapter number 
            report.SectionNumber.Value = String.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Convert.ToInt32(this.ChapterNumber.Value), Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId")), 3.2);
            //set section title bookmark parent
            XRLabel label = report.FindControl("xrLblSectionTitle", true) as XRLabel;
            // The subreport must contain an XRLabel named xrLblSectionTitle; otherwise the as-cast
            // yields null and this line throws.
            label.BookmarkParent = this.xrLabel1;
        }

        private void ReinforcementSubReport_BeforePrint(object sender, PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
            ReinforcementSubReport report = ((XRSubreport)sender).ReportSource as ReinforcementSubReport;
            //detailreport band holds all parameter values for the subreports
            //set the parameter in the subreport they are used
            report.PositionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("PositionId"));
            report.JointSectionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId"));
            report.ShortReport.Value = this.ShortReport.Value;
            
            //set chapter number 
            report.SectionNumber.Value = String.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Convert.ToInt32(this.ChapterNumber.Value), Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId")), 3.3);
            //set section title bookmark parent
            XRLabel label = report.FindControl("xrLblSectionTitle", true) as XRLabel;
            label.BookmarkParent = this.xrLabel1;
        }
        /// <summary>
        /// Uses the integer suffix 3, so no culture is passed: ChapterNumber 4 and JointSectionId 2
        /// give "4.2.3". This is the parent number of the 3.1, 3.2 and 3.3 sections.
        /// </summary>
        private void ResultSubReport_BeforePrint(object sender, PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
            ResultSubReport report = ((XRSubreport)sender).ReportSource as ResultSubReport;
            //detailreport band holds all parameter values for the subreports
            //set the parameter in the subreport they are used
            report.ShortReport.Value = this.ShortReport.Value;
            report.PositionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("PositionId"));
            report.JointSectionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId"));
            //set chapter number 
            report.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(this.ChapterNumber.Value), Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId")), 3);
            //set section title bookmark parent
            XRLabel label = report.FindControl("xrLblSectionTitle", true) as XRLabel;
            label.BookmarkParent = this.xrLabel1;
        }

        /// <summary>
        /// Uses suffix 1, so the connection section of chapter 4, joint section 2 is numbered
        /// "4.2.1".
        /// </summary>
        private void ConnectionSubReport_BeforePrint(object sender, PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
            ConnectionSubReport report = ((XRSubreport)sender).ReportSource as ConnectionSubReport;
            //detailreport band holds all parameter values for the subreports
            //set the parameter in the subreport they are used
            report.ShortReport.Value = this.ShortReport.Value;
            report.JointSectionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId"));
            report.PositionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("PositionId"));
            //set chapter number 
            report.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(this.ChapterNumber.Value), Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId")), 1);
            //set section title bookmark parent
            XRLabel label = report.FindControl("xrLblSectionTitle", true) as XRLabel;
            label.BookmarkParent = this.xrLabel1;
        }

        /// <summary>
        /// Does not pass ShortReport. The title control is only looked up as an XRControl, so it
        /// needs a control with that name but not necessarily an XRLabel.
        /// </summary>
        private void GeometrySubReport_BeforePrint(object sender, PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
            GeometrySubReport report = ((XRSubreport)sender).ReportSource as GeometrySubReport;
            //set the parameter in the subreport they are used
            report.JointSectionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId"));
            report.PositionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("PositionId"));
            // Convert.ToBoolean turns a null column value into false, so a row without the flag
            // takes the suffix-1 branch below.
            bool hasDowel = Convert.ToBoolean(this.GetCurrentColumnValue("IsDowelConnection"));

            //set chapter number 
            if (hasDowel)
            {
                // A dowel connection gives suffix 2, e.g. "4.2.2". Otherwise the number "4.2.1" is
                // the same as the one the connection subreport gets.
                report.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(this.ChapterNumber.Value), Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId")), 2);
            }
            else
            {
                report.SectionNumber.Value = String.Format("{0}.{1}.{2}", Convert.ToInt32(this.ChapterNumber.Value), Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId")), 1);
            }
            //set section title bookmark parent
            XRControl label = report.FindControl("xrLblSectionTitle", true);
            label.BookmarkParent = this.xrLabel1;
        }

        private void ResultDowelDistanceSubReport_BeforePrint(object sender, PrintEventArgs e)
        {
            ((XRSubreport)sender).ReportSource.DataSource = this.DataSource;
            ResultDowelDistanceSubReport report = ((XRSubreport)sender).ReportSource as ResultDowelDistanceSubReport;
            //detailreport band holds all parameter values for the subreports
            //set the parameter in the subreport they are used
            report.JointSectionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId"));
            report.PositionId.Value = Convert.ToInt32(this.GetCurrentColumnValue("PositionId"));
            report.ShortReport.Value = this.ShortReport.Value;

            //set chapter number 
            report.SectionNumber.Value = String.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Convert.ToInt32(this.ChapterNumber.Value), Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId")), 3.1);
            //set section title bookmark parent
            XRLabel label = report.FindControl("xrLblSectionTitle", true) as XRLabel;
            label.BookmarkParent = this.xrLabel1;
        }
        

        #endregion PrintEvents

        private void ShortReportDetailSubReport_BeforePrint(object sender, PrintEventArgs e)
        {
            int jointSectionId = Convert.ToInt32(this.GetCurrentColumnValue("JointSectionId"));
            bool hasDowel = Convert.ToBoolean(this.GetCurrentColumnValue("IsDowelConnection"));
        }
        /// <summary>
        /// xrLabel1 carries the runtime name xrLblSectionTitle, the same name the handlers search
        /// for inside each subreport. Copying the printed text, such as "4.2 … name", into Bookmark
        /// creates the document-map entry that each subreport's title becomes a child of.
        /// </summary>
        private void xrLabel1_BeforePrint(object sender, PrintEventArgs e)
        {
            XRControl control = sender as XRControl;
            control.Bookmark = control.Text;
        }
        #endregion CodeBlocks

        /// <summary>
        /// components holds xpoPageSelector1, which is created with the container, so disposing the
        /// container releases it with the report.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region initializeComponent()
        /// <summary>
        /// This method is for the exclusive use of the designer. 
        /// DO NOT MODIFY THIS CODE!
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShortReportDetailSubReport));
            this.components = new System.ComponentModel.Container();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.ResultSubReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.detailReport1 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ProofSubReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.ReinforcementSubReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.PageHeader1 = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.ShortReportProperty = new DevExpress.XtraReports.UI.XRSubreport();
            this.strekningsdataSubReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.ResultDowelDistanceReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.xpoPageSelector1 = new DevExpress.Xpo.XPPageSelector(this.components);
            this.PositionId = new DevExpress.XtraReports.Parameters.Parameter();
            this.JointSectionId = new DevExpress.XtraReports.Parameters.Parameter();
            this.ShortReport = new DevExpress.XtraReports.Parameters.Parameter();
            this.ChapterNumber = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ResultSubReport,
            this.ShortReportProperty,
            this.strekningsdataSubReport});
            this.Detail.Dpi = 254F;
            this.Detail.HeightF = 235.4792F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.Detail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ShortReportDetailSubReport_BeforePrint);
            // 
            // detailReport1
            // 
            this.detailReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail1});
            this.detailReport1.Dpi = 254F;
            this.detailReport1.Level = 0;
            this.detailReport1.Name = "DetailReport";
            this.detailReport1.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            this.detailReport1.Visible = false;
            // 
            // Detail1
            // 
            this.Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ResultDowelDistanceReport,
            this.ReinforcementSubReport,
            this.ProofSubReport});
            this.Detail1.Name = "Detail1";
            this.Detail1.Dpi = 254F;
            this.Detail1.HeightF = 178.0117F;
            // 
            // TopMargin
            // 
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Dpi = 254F;
            this.TopMargin.Font = new System.Drawing.Font("Arial", 9F);
            this.TopMargin.HeightF = 100F;
            this.TopMargin.SnapLinePadding = new DevExpress.XtraPrinting.PaddingInfo(64, 64, 64, 64, 254F);
            this.TopMargin.StylePriority.UseFont = false;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 109.8425F;
            // 
            // ProofSubReport
            // 
            this.ProofSubReport.Dpi = 254F;
            this.ProofSubReport.LocationFloat = new DevExpress.Utils.PointFloat(8.074442E-05F, 61.17165F);
            this.ProofSubReport.Name = "ProofSubReport";
            this.ProofSubReport.ReportSource = new ProofSubReport();
            this.ProofSubReport.Scripts.OnBeforePrint = "ProofSubReport_BeforePrint";
            this.ProofSubReport.SizeF = new System.Drawing.SizeF(1750F, 58.42F);
            this.ProofSubReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ProofSubReport_BeforePrint);
            // 
            // xrLabel1
            // 
            this.xrLabel1.Name = "xrLblSectionTitle";
            this.xrLabel1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrLabel1.Dpi = 254F;
            this.xrLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(1750F, 50F);
            this.xrLabel1.StylePriority.UseBorders = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "[Parameters.ChapterNumber].[JointSectionId] <<Report.PositioSection.Gap>> [JointSec" +
    "tionName]";
            this.xrLabel1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLabel1_BeforePrint);
            // 
            // ReinforcementSubReport
            // 
            this.ReinforcementSubReport.Dpi = 254F;
            this.ReinforcementSubReport.LocationFloat = new DevExpress.Utils.PointFloat(8.074442E-05F, 119.5917F);
            this.ReinforcementSubReport.Name = "ReinforcementSubReport";
            this.ReinforcementSubReport.ReportSource = new ReinforcementSubReport();
            this.ReinforcementSubReport.Scripts.OnBeforePrint = "ReinforcementSubReport_BeforePrint";
            this.ReinforcementSubReport.SizeF = new System.Drawing.SizeF(1750F, 58.42F);
            this.ReinforcementSubReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ReinforcementSubReport_BeforePrint);
            // 
            // PageHeader1
            // 
            this.PageHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel1});
            this.PageHeader1.Name = "PageHeader1";
            this.PageHeader1.Dpi = 254F;
            this.PageHeader1.HeightF = 84.66666F;
            // 
            // ShortReportProperty
            // 
            this.ShortReportProperty.Dpi = 254F;
            this.ShortReportProperty.LocationFloat = new DevExpress.Utils.PointFloat(8.074442E-05F, 105.7276F);
            this.ShortReportProperty.Name = "GeometrySubReport";
            this.ShortReportProperty.ReportSource = new GeometrySubReport();
            this.ShortReportProperty.SizeF = new System.Drawing.SizeF(1750F, 58.41999F);
            this.ShortReportProperty.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.GeometrySubReport_BeforePrint);
            // 
            // strekningsdataSubReport
            // 
            this.strekningsdataSubReport.Dpi = 254F;
            this.strekningsdataSubReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.strekningsdataSubReport.Name = "ShortReportJointPropertySubReport";
            this.strekningsdataSubReport.ReportSource = new ConnectionSubReport();
            this.strekningsdataSubReport.SizeF = new System.Drawing.SizeF(1750F, 58.42F);
            this.strekningsdataSubReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ConnectionSubReport_BeforePrint);
            // 
            // ResultDowelDistanceReport
            // 
            this.ResultDowelDistanceReport.Dpi = 254F;
            this.ResultDowelDistanceReport.LocationFloat = new DevExpress.Utils.PointFloat(8.074442E-05F, 2.75177F);
            this.ResultDowelDistanceReport.Name = "ResultDowelDistanceReport";
            this.ResultDowelDistanceReport.ReportSource = new ResultDowelDistanceSubReport();
            this.ResultDowelDistanceReport.Scripts.OnBeforePrint = "ProofSubReport_BeforePrint";
            this.ResultDowelDistanceReport.SizeF = new System.Drawing.SizeF(1750F, 58.42F);
            this.ResultDowelDistanceReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ResultDowelDistanceSubReport_BeforePrint);
            // 
            // ResultSubReport
            // 
            this.ResultSubReport.Dpi = 254F;
            this.ResultSubReport.LocationFloat = new DevExpress.Utils.PointFloat(0.0001614888F, 164.1476F);
            this.ResultSubReport.Name = "ResultSubReport";
            this.ResultSubReport.ReportSource = new ResultSubReport();
            this.ResultSubReport.SizeF = new System.Drawing.SizeF(1750F, 58.41999F);
            this.ResultSubReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ResultSubReport_BeforePrint);
            // 
            // PositionId
            // 
            this.PositionId.Description = "Parameter1";
            this.PositionId.Name = "PositionId";
            this.PositionId.Type = typeof(int);
            this.PositionId.ValueInfo = "0";
            // 
            // JointSectionId
            // 
            this.JointSectionId.Name = "JointSectionId";
            this.JointSectionId.Type = typeof(int);
            this.JointSectionId.ValueInfo = "0";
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
            // ShortReportDetailSubReport
            // 
            this.Margins = new System.Drawing.Printing.Margins(200, 150, 100, 110);
            this.PageHeight = 2970;
            this.PageWidth = 2100;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Version = "17.1";
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader1,
            this.detailReport1});
            this.DataMember = "JointProperty";
            this.DataSourceSchema = resources.GetString("$this.DataSourceSchema");
            this.Dpi = 254F;
            this.FilterString = "[PositionId] = ?PositionId";
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.PositionId,
            this.JointSectionId,
            this.ShortReport,
            this.ChapterNumber});
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.Scripts.OnBeforePrint = "ShortReportDetailSubReport_BeforePrint";
            this.ScriptsSource = "\r\n";
            this.SnapGridSize = 25F;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion initializeComponent()
        #region declarations
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.Xpo.XPPageSelector xpoPageSelector1;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// Public so a caller can set it. FilterString "[PositionId] = ?PositionId" compares each
        /// JointProperty row against this value. Its default is 0.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter PositionId;
        public DevExpress.XtraReports.Parameters.Parameter JointSectionId;
        private DevExpress.XtraReports.UI.XRSubreport ReinforcementSubReport;
        private DevExpress.XtraReports.UI.XRSubreport ProofSubReport;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        /// <summary>
        /// Hosts a ConnectionSubReport at the top of the Detail band, under the runtime name
        /// ShortReportJointPropertySubReport.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport strekningsdataSubReport;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader1;
        /// <summary>
        /// Hosts a GeometrySubReport under the runtime name GeometrySubReport; its handler chooses
        /// suffix 1 or 2 from IsDowelConnection.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport ShortReportProperty;
        /// <summary>
        /// Boolean flag passed unchanged to the proof, reinforcement, result, connection and
        /// dowel-distance subreports; the geometry subreport does not receive it.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter ShortReport;
        private DevExpress.XtraReports.UI.XRSubreport ResultDowelDistanceReport;
        /// <summary>
        /// Supplies the first part of every section number and of the header label text. It
        /// defaults to 0 until a caller sets it.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter ChapterNumber;
        /// <summary>
        /// Holds Detail1 with the dowel-distance, reinforcement and proof subreports. Visible is
        /// false, so those three do not print unless it is made visible. When shown, it starts on a
        /// new page because its PageBreak is BeforeBand.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand detailReport1;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRSubreport ResultSubReport;
        #endregion declarations
    }
}
