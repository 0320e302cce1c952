namespace TelvoZo.Fensanor.Report
{
    partial class FensanorReport
    {
        private System.ComponentModel.IContainer components;

                private DevExpress.XtraReports.UI.DetailReportBand detailReport;

        private DevExpress.XtraReports.UI.DetailBand detail;


        private DevExpress.XtraReports.UI.XRSubreport positionSubReport;

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::TelvoZo.Fensanor.Report.FensanorReport));
            this.detailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.detail = new DevExpress.XtraReports.UI.DetailBand();
            this.positionSubReport = new DevExpress.XtraReports.UI.XRSubreport();
  
		    ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
		    // 
		    // detailReport
		    // 
		    this.detailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { this.detail});
		    this.detailReport.Level = 0;
            this.detailReport.Dpi = 254F;
            this.detailReport.Name = "DetailReport1Named";
            // 
            // detail
            // 
            
            this.detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {this.positionSubReport});
            this.detail.Dpi = 254F;
            this.detail.HeightF = 87.52413F;
            this.detail.Name = "Detail2Named";
            
            // 
			// positionSubReport
			// 
            this.positionSubReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10.58333F);
            this.positionSubReport.Dpi = 254F;
            this.positionSubReport.Name = "PositionSubReport";
            this.positionSubReport.ReportSource = new PositionSubReport();
            this.positionSubReport.SizeF = new System.Drawing.SizeF(1745F, 58.42F);
            this.positionSubReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.PositionSubReport_BeforePrint);

            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailReport});
            this.DataSourceSchema = resources.GetString("$this.DataSourceSchema");
            this.Version = "17.1";
            this.Margins = new System.Drawing.Printing.Margins(183, 159, 100, 100);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { ParamIsDevVersion, ParamAppVersion, ShortReport });
            this.ParamIsDevVersion.ValueInfo = "";

            this.ShortReport.ValueInfo = "";
            this.Controls.SetChildIndex(this.detailReport, 0);

		    ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
