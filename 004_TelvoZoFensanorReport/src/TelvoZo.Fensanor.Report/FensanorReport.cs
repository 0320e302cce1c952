/*
 * Links the designer-built layout to its position subreport by handing it this report's data
 * source and ShortReport parameter value just before it prints.
 */
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    public partial class FensanorReport : FensanorReportBase
    {
        public FensanorReport()
        {
            InitializeComponent();
        }

                #region Private Methods

        private void PositionSubReport_BeforePrint(object sender, PrintEventArgs e)
        {
            // The sender is the subreport control wired in InitializeComponent, whose ReportSource
            // the designer sets to a PositionSubReport.
            var subreport = (XRSubreport)sender;

            (subreport.ReportSource as PositionSubReport).DataSource = DataSource;
            (subreport.ReportSource as PositionSubReport).ShortReport.Value = ShortReport.Value;
        }

        #endregion

            #region Protected Methods

        /// <summary>
        /// Only explicit disposal releases the designer's component container; the base report then
        /// frees its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
