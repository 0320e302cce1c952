using System;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using torronia.Toolkit.Localization;

namespace TelvoZo.Fensanor.Report
{
    /// <summary>
    /// The order list: per position and joint section the selected dowel element, its count in one position and in all
    /// identical positions, the total joint width and the lateral movement.
    /// </summary>
    public class OrderListReport : FensanorReportBase
    {
        private readonly LocalizationService m_localizer;

        private DetailReportBand orderListReport;

        public OrderListReport(LocalizationService localizer)
        {
            m_localizer = localizer;
            InitializeComponent();
        }

        /// <summary>Marks an element whose joint width lies outside the range the element is made for.</summary>
        private void JointWidthOutOfRange_BeforePrint(object sender, PrintEventArgs e)
        {
            ((XRControl)sender).Text = Convert.ToBoolean(orderListReport.GetCurrentColumnValue("IsJointWidthOutOfRange"))
                ? (string)m_localizer.Localize("Report.OrderList.JointWidthOutOfRange", "!") : "";
        }

        private void InitializeComponent()
        {
            var title = ReportLayout.Label("xrLblTitle", "<<Report.OrderList.Title>>");
            title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            var reportHeader = new ReportHeaderBand { Name = "ReportHeader", Dpi = 254F };
            reportHeader.Controls.Add(title);

            var row = ReportLayout.Row("[PositionNumber]", "[Description]", "[JointSectionName]", "[FensanorElement]", "[SinglePosQuantity]",
                "[IdenticalPositions]", "[TotalPosQuantity]", "[TotalJointWidth]", "[LateralDowelMovement]", "");
            row.Cells[9].Name = "xrCellJointWidthOutOfRange";
            row.Cells[9].BeforePrint += JointWidthOutOfRange_BeforePrint;

            orderListReport = ReportLayout.Band(0, "OrderList", null,
                new XRControl[] { ReportLayout.Table("xrTableOrderListHeader", ReportLayout.Row("<<Report.OrderList.Position>>",
                    "<<Report.OrderList.Description>>", "<<Report.OrderList.JointSection>>", "<<Report.OrderList.Element>>",
                    "<<Report.OrderList.SinglePosQuantity>>", "<<Report.OrderList.IdenticalPositions>>", "<<Report.OrderList.TotalPosQuantity>>",
                    "<<Report.OrderList.TotalJointWidth>>", "<<Report.OrderList.LateralDowelMovement>>", "")) },
                ReportLayout.Table("xrTableOrderList", row));

            Bands.AddRange(new Band[] { new DetailBand { Name = "Detail", Dpi = 254F }, reportHeader, orderListReport });
            Parameters.AddRange(new[] { ParamIsDevVersion, ParamAppVersion, ShortReport });
            DataMember = "Project";
            Dpi = 254F;
            Version = "17.1";
        }
    }
}
