namespace TelvoZo.Fensanor.Report {
    using System;
    using System.Linq;
    using System.Drawing.Printing;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.Parameters;
    using TelvoZo.Fensanor.Report;
    using TelvoZo.Fensanor.Entities;

    public partial class DetailProofSubReport : DevExpress.XtraReports.UI.XtraReport {
        #region Private Fields
        private System.ComponentModel.IContainer components;
        #endregion
        public DetailProofSubReport() {
            InitializeComponent();
        }


        #region Code Snippet for Value Binding Scripts
        private void ControlBeforePrint(object sender, PrintEventArgs e) {
            var control = (XRControl) sender;
            control.Bookmark = control.Text;
        }

        private void TableCellBeforePrint(object sender, PrintEventArgs e) {
            var cell = (XRTableCell) sender;
            string text = cell.Text;
            if (cell.Text == "") {
                cell.Text = "-";
                return;
            }
            cell.CanGrow = true;
            cell.Multiline = true;
            cell.Text = string.Concat(text.Replace("; ", Environment.NewLine), Environment.NewLine, " ");
        }

        private void OnEmptyPrint(object sender, PrintEventArgs e) {
        }

        private void LineBeforePrint(object sender, PrintEventArgs e) {
            var table = this.FindControl("xrTable2", true) as XRTable;
            ((XRLine) sender).HeightF = table.HeightF;
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
