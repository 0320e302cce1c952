using System.ComponentModel;
using System.Linq;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using torronia.Toolkit.Geometry;
using DevExpress.XtraReports.Parameters;

namespace TelvoZo.Fensanor.Report
{
   public partial class ConnectionSubReport : XtraReport
   {
      #region Declarations

      private IContainer components;
      private DetailBand detailBand;
      private TopMarginBand topMarginBand;
      private BottomMarginBand bottomMarginBand;
      private ReportHeaderBand reportHeaderBand;
      private XRLabel titleLabel;
      private XRLabel subtitleLabel;
      private DetailReportBand firstDetailReport;
      private DetailBand cableDetail;
      private XRTable firstDetailTable;
      private XRTableRow firstDetailRow;
      private XRTableCell firstRowNameCell;
      private XRTableCell firstRowValueCell;
      private XRTableCell firstRowAmountCell;
      private XRTableCell firstRowTotalCell;
      private XRLabel firstSectionLabel;
      private XRTable secondDetailTable;
      private XRTableRow secondDetailRow;
      private XRTableCell secondRowFirstCell;
      private XRTableCell secondRowSecondCell;
      private XRTableCell secondRowThirdCell;
      private XRTableCell secondRowFourthCell;
      private GroupFooterBand groupFooterBand;
      private XRLabel groupTotalLabel;
      private DetailReportBand thirdDetailReport;
      private DetailBand thirdDetailBand;
      private XRLabel thirdSectionLabel;
      private XRTable thirdDetailTable;
      private XRTableRow thirdTableRow1;
      private XRTableCell thirdRow1CellA;
      private XRTableCell thirdRow1CellB;
      private XRTableRow thirdTableRow2;
      private XRTableCell thirdRow2CellA;
      private XRTableCell thirdRow2CellB;
      private XRTableRow thirdTableRow3;
      private XRTableCell thirdRow3CellA;
      private XRTableCell thirdRow3CellB;
      private XRTableRow thirdTableRow4;
      private XRTableCell thirdRow4CellA;
      private XRTableCell thirdRow4CellB;
      private XRTable fourthTable;
      private XRTableRow fourthTableRow1;
      private XRTableCell fourthRow1CellA;
      private XRTableCell fourthRow1CellB;
      private XRTableRow fourthTableRow2;
      private XRTableCell fourthRow2CellA;
      private XRTableCell fourthRow2CellB;
      public DevExpress.XtraReports.Parameters.Parameter PositionId;
      private XRCheckBox positionCheckBox;
      private XRCheckBox jointSectionCheckBox;
      public DevExpress.XtraReports.Parameters.Parameter JointSectionId;
      private DetailReportBand fourthDetailReport;
      private DetailBand fourthDetailBand;
      private XRTable fifthDetailTable;
      private XRTableRow fifthDetailRow1;
      private XRTableCell fifthRow1CellA;
      private XRTableCell fifthRow1CellB;
      private XRTableRow fifthDetailRow2;
      private XRTableCell fifthRow2CellA;
      private XRTableCell fifthRow2CellB;
      private XRTableRow fifthDetailRow3;
      private XRTableCell fifthRow3CellA;
      private XRTableCell fifthRow3CellB;
      private XRTableRow fifthDetailRow4;
      private XRTableCell fifthRow4CellA;
      private XRTableCell fifthRow4CellB;
      private XRTable sixthDetailTable;
      private XRTableRow sixthDetailRow1;
      private XRTableCell sixthRow1CellA;
      private XRTableCell sixthRow1CellB;
      private XRTableRow sixthDetailRow2;
      private XRTableCell sixthRow2CellA;
      private XRTableCell sixthRow2CellB;
      private XRTableRow sixthDetailRow3;
      private XRTableCell sixthRow3CellA;
      private XRTableCell sixthRow3CellB;
      private XRTableRow sixthDetailRow4;
      private XRTableCell sixthRow4CellA;
      private XRTableCell sixthRow4CellB;
      private XRTableRow sixthDetailRow5;
      private XRTableCell sixthRow5CellA;
      private XRTableCell sixthRow5CellB;
      private XRLabel fourthSectionLabel;
      private DetailReportBand fifthDetailReport;
      private DetailBand fifthDetailBand;
      private XRTable seventhDetailTable;
      private XRTableRow seventhDetailRow1;
      private XRTableCell seventhRow1CellA;
      private XRTableCell seventhRow1CellB;
      private XRTableRow seventhDetailRow2;
      private XRTableCell seventhRow2CellA;
      private XRTableCell seventhRow2CellB;
      private XRTableRow seventhDetailRow3;
      private XRTableCell seventhRow3CellA;
      private XRTableCell seventhRow3CellB;
      private XRCheckBox seventhCheckBox;
      private ReportHeaderBand secondReportHeaderBand;
      private DetailReportBand eighthDetailReport;
      private DetailBand eighthDetailBand;
      private XRTable eighthDetailTable;
      private XRTableRow eighthDetailRow1;
      private XRTableCell eighthRow1CellA;
      private XRTableCell eighthRow1CellB;
      private XRTableRow eighthDetailRow2;
      private XRTableCell eighthRow2CellA;
      private XRTableCell eighthRow2CellB;
      private XRTableRow eighthDetailRow3;
      private XRTableCell eighthRow3CellA;
      private XRTableCell eighthRow3CellB;
      private DevExpress.XtraReports.UI.FormattingRule eighthFormattingRule;
      private XRTable ninthDetailTable;
      private XRTableRow ninthDetailRow1;
      private XRTableCell ninthRow1CellA;
      private XRTableCell ninthRow1CellB;
      private XRTableRow ninthDetailRow2;
      private XRTableCell ninthRow2CellA;
      private XRTableCell ninthRow2CellB;
      private XRTableRow ninthDetailRow3;
      private XRTableCell ninthRow3CellA;
      private XRTableCell ninthRow3CellB;
      private XRTable tenthDetailTable;
      private XRTableRow tenthDetailRow1;
      private XRTableCell tenthRow1CellA;
      private XRTableCell tenthRow1CellB;
      private XRTableRow tenthDetailRow2;
      private XRTableCell tenthRow2CellA;
      private XRTableCell tenthRow2CellB;
      private XRTableRow tenthDetailRow3;
      private XRTableCell tenthRow3CellA;
      private XRTableCell tenthRow3CellB;
      private XRTableRow tenthDetailRow4;
      private XRTableCell tenthRow4CellA;
      private XRTableCell tenthRow4CellB;
      public DevExpress.XtraReports.Parameters.Parameter SectionNumber;
      public DevExpress.XtraReports.Parameters.Parameter SubSection;
      public DevExpress.XtraReports.Parameters.Parameter ShortReport;
      private DevExpress.XtraReports.UI.FormattingRule eleventhFormattingRule;
      private XRTableRow eleventhDetailRow;
      private XRTableCell eleventhRowCellA;
      private XRTableCell eleventhRowCellB;
      private DevExpress.XtraReports.UI.FormattingRule twelfthFormattingRule;
      private XRTableRow twelfthDetailRow;
      private XRTableCell twelfthRowCellA;
      private XRTableCell twelfthRowCellB;
      private XRTableCell twelfthRowCellC;
      private XRTableCell twelfthRowCellD;
      private XRCheckBox twelfthCheckBox;
      private XRCheckBox twelfthSecondCheckBox;
      private DevExpress.XtraReports.UI.FormattingRule twelfthFormattingRule2;
      private DevExpress.XtraReports.UI.FormattingRule twelfthFormattingRule3;
      private DevExpress.XtraReports.UI.FormattingRule twelfthFormattingRule4;
      private DetailReportBand thirteenthDetailReport;
      private DetailBand thirteenthDetailBand;
      private XRCheckBox thirteenthCheckBox;
      private XRTable thirteenthDetailTable;
      private XRTableRow thirteenthDetailRow;
      private XRTableCell thirteenthRowCell;
      private XRTableRow thirteenthDetailRow2;
      private XRTableCell thirteenthRow2CellA;
      private XRTableCell thirteenthRow2CellB;
      private DevExpress.XtraReports.UI.FormattingRule thirteenthFormattingRule;
      private DevExpress.XtraReports.UI.FormattingRule thirteenthFormattingRule2;
      private DevExpress.XtraReports.UI.FormattingRule thirteenthFormattingRule3;
      private DevExpress.XtraReports.UI.FormattingRule thirteenthFormattingRule4;
      private DetailReportBand fourteenthDetailReport;
      private DetailBand fourteenthDetailBand;
      private DevExpress.XtraReports.UI.FormattingRule fourteenthFormattingRule;
      private DevExpress.XtraReports.UI.FormattingRule fourteenthFormattingRule2;
      private XRTable fourteenthDetailTable;
      private XRTableRow fourteenthDetailRow1;
      private XRTableCell fourteenthRow1CellA;
      private XRTableCell fourteenthRow1CellB;
      private XRTableRow fourteenthDetailRow2;
      private XRTableCell fourteenthRow2CellA;
      private XRTableCell fourteenthRow2CellB;
      private DetailReportBand fifteenthDetailReport;
      private DetailBand fifteenthDetailBand;
      private XRTable fifteenthDetailTable;
      private XRTableRow fifteenthDetailRow1;
      private XRTableCell fifteenthRow1Cell;
      private XRTableRow fifteenthDetailRow2;
      private XRTableCell fifteenthRow2CellA;
      private XRTableCell fifteenthRow2CellB;
      private XRCheckBox fifteenthCheckBox;
      private ReportHeaderBand thirdReportHeaderBand;
      private XRLabel reportTitleLabel;
      private ReportHeaderBand reportFooterHeaderBand;
      #endregion

      #region Constructor

      /// <summary>
      /// Initializes the report instance with corresponding settings.
      /// </summary>
      public ConnectionSubReport()
      {
          InitializeComponent();
          InitializeLocalization( this );
      }
      #endregion

      #region Reaction Methods

      private void SetHeightFormat( object sender, System.Drawing.Printing.PrintEventArgs e )
      {
         XRControl label = (XRControl) sender;
         SetControlBookmark( label, GetControlText( label ) );
      }

      private void OnReportBeforePrint( object sender, System.Drawing.Printing.PrintEventArgs e )
      {
      }
      #endregion

      #region Dispose

      /// <summary>
      /// Used for removing all used controls from the memory.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose( bool disposing )
      {
         if( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }
      #endregion
   }
}
