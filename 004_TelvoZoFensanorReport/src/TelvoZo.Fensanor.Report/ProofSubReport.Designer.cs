#pragma warning disable 1591

using System.ComponentModel;
using System.Drawing.Printing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    public partial class ProofSubReport : XtraReport
    {
        private IContainer components;

        private DetailBand mainDetailBand;

        private TopMarginBand topMarginBand;

        private BottomMarginBand bottomMarginBand;

        public Parameter PositionId;

        public Parameter JointSectionId;

        private DetailBand secondDetailBand;

        private DetailReportBand firstDetailReportBand;

        private DetailReportBand secondDetailReportBand;

        private DetailBand thirdDetailBand;

        private XRLabel titleLabel;

        private XRControlStyle evenRowStyle;

        private XRControlStyle oddRowStyle;

        private XRLabel subtitleLabel;

        private DetailReportBand thirdDetailReportBand;

        private DetailBand fourthDetailBand;

        private XRTable itemsTable;

        private XRTableRow itemsHeaderRow;

        private XRTableCell itemsHeaderCellOne;

        private XRTableCell itemsHeaderCellTwo;

        private XRTableCell itemsHeaderCellThree;

        private DetailReportBand fourthDetailReportBand;

        private DetailBand fifthDetailBand;

        private XRTable dataTable;

        private XRTableRow dataRow;

        private XRTableCell dataCellOne;

        private XRTableCell dataCellTwo;

        private XRTableCell dataCellThree;

        private XRTableCell dataCellFour;

        private XRLabel footerLabel;

        private DetailReportBand fifthDetailReportBand;

        private DetailBand sixthDetailBand;

        private XRTable summaryTable;

        private XRTableRow summaryRow;

        private XRTableCell summaryCellOne;

        private XRTableCell summaryCellTwo;

        private XRTableCell summaryCellThree;

        private XRTableCell summaryCellFour;

        private DetailReportBand sixthDetailReportBand;

        private DetailBand seventhDetailBand;

        private XRTable totalsTable;

        private XRTableRow totalsRow;

        private XRTableCell totalsCellOne;

        private XRTableCell totalsCellTwo;

        private XRTableCell totalsCellThree;

        private XRTableCell totalsCellFour;

        private FormattingRule firstFormattingRule;

        private FormattingRule secondFormattingRule;

        private DetailReportBand seventhDetailReportBand;

        private DetailBand eighthDetailBand;

        private XRPictureBox logoPicture;

        private DetailReportBand eighthDetailReportBand;

        private DetailBand ninthDetailBand;

        private XRPictureBox signaturePicture;

        private XRLabel dateLabel;

        private XRLabel numberLabel;

        public Parameter SectionNumber;

        public Parameter SubSection;

        private XRTableCell extraCellOne;

        private XRTableCell extraCellTwo;

        private XRTableCell extraCellThree;

        private XRTable detailTable;

        private XRTableRow detailRow;

        private XRTableCell detailCellOne;

        private XRTableCell detailCellTwo;

        private XRTableCell detailCellThree;

        private XRTableCell detailCellFour;

        private XRTableCell detailCellFive;

        private XRTableCell detailCellSix;

        private XRTableCell detailCellSeven;

        private XRTableCell detailCellEight;

        private XRTableCell detailCellNine;

        private XRTableCell detailCellTen;

        private XRTable notesTable;

        private XRTableRow notesRow;

        private XRTableCell notesCellOne;

        private XRTableCell notesCellTwo;

        private XRTableCell notesCellThree;

        private XRTableCell notesCellFour;

        private XRTableCell notesCellFive;

        private XRTableCell notesCellSix;

        private XRTableCell notesCellSeven;

        private XRTableCell notesCellEight;

        private XRTableCell notesCellNine;

        private XRTableCell notesCellTen;

        private XRTableCell notesCellEleven;

        private XRTableCell notesCellTwelve;

        private XRTableCell notesCellThirteen;

        private XRTable codesTable;

        private XRTableRow codesHeaderRow;

        private XRTableCell codesHeaderCellOne;

        private XRTableCell codesHeaderCellTwo;

        private XRTableRow codesRowOne;

        private XRTableCell codesRowOneCellOne;

        private XRTableCell codesRowOneCellTwo;

        private XRTableRow codesRowTwo;

        private XRTableCell codesRowTwoCellOne;

        private XRTableCell codesRowTwoCellTwo;

        private XRTableRow codesRowThree;

        private XRTableCell codesRowThreeCellOne;

        private XRTableCell codesRowThreeCellTwo;

        private XRTableRow codesRowFour;

        private XRTableCell codesRowFourCellOne;

        private XRTableCell codesRowFourCellTwo;

        private XRTableRow codesRowFive;

        private XRTableCell codesRowFiveCellOne;

        private XRTableCell codesRowFiveCellTwo;

        private XRLabel codeLabelOne;

        private XRLabel codeLabelTwo;

        private XRLabel codeLabelThree;

        private XRLabel codeLabelFour;

        private XRLabel codeLabelFive;

        private XRLabel codeLabelSix;

        private XRLabel codeLabelSeven;

        private XRLabel codeLabelEight;

        private XRTable tagsTable;

        private XRTableRow tagsRowOne;

        private XRTableCell tagsRowOneCellOne;

        private XRTableCell tagsRowOneCellTwo;

        private XRTableRow tagsRowTwo;

        private XRTableCell tagsRowTwoCellOne;

        private XRTableCell tagsRowTwoCellTwo;

        private XRTableRow tagsRowThree;

        private XRTableCell tagsRowThreeCellOne;

        private XRTableCell tagsRowThreeCellTwo;

        private XRTableRow tagsRowFour;

        private XRTableCell tagsRowFourCellOne;

        private XRTableCell tagsRowFourCellTwo;

        private XRTableRow tagsRowFive;

        private XRTableCell tagsRowFiveCellOne;

        private XRTableCell tagsRowFiveCellTwo;

        private XRTableRow tagsRowSix;

        private XRTableCell tagsRowSixCellOne;

        private XRTableCell tagsRowSixCellTwo;

        private XRTableRow tagsRowSeven;

        private XRTableCell tagsRowSevenCellOne;

        private XRTableCell tagsRowSevenCellTwo;

        private XRLabel tagLabelOne;

        private XRLabel tagLabelTwo;

        private XRLabel tagLabelThree;

        private XRLabel tagLabelFour;

        private XRLabel tagLabelFive;

        private XRTableRow linesRowOne;

        private XRTableCell linesRowOneCellOne;

        private XRTableCell linesRowOneCellTwo;

        private XRTableCell linesRowOneCellThree;

        private XRTableCell linesRowOneCellFour;

        private XRTableRow linesRowTwo;

        private XRTableCell linesRowTwoCellOne;

        private XRTableCell linesRowTwoCellTwo;

        private XRTableCell linesRowTwoCellThree;

        private XRTableCell linesRowTwoCellFour;

        public Parameter ShortReport;

        private XRTableCell extraCellFour;

        private FormattingRule thirdFormattingRule;

        private XRRichText bodyRichText;

        private XRRichText footnoteRichText;

        private DetailReportBand tenthDetailReportBand;

        private DetailBand tenthDetailBand;

        private XRLabel captionLabel;

        private XRLabel noteLabel;

        private XRPictureBox photoPicture;

        private XRPictureBox stampPicture;

        private FormattingRule fourthFormattingRule;

        private FormattingRule fifthFormattingRule;

        private DetailReportBand eleventhDetailReportBand;

        private DetailBand eleventhDetailBand;

        private XRTable balanceTable;

        private XRTableRow balanceRow;

        private XRTableCell balanceCellOne;

        private XRTableCell balanceCellTwo;

        private XRTableCell balanceCellThree;

        private XRTableCell balanceCellFour;

        private XRTableCell balanceCellFive;

        private XRTableCell balanceCellSix;

        private XRTableCell balanceCellSeven;

        private XRTable ledgerTable;

        private XRTableRow ledgerRow;

        private XRTableCell ledgerCellOne;

        private XRTableCell ledgerCellTwo;

        private XRTableCell ledgerCellThree;

        private XRTableCell ledgerCellFour;

        private XRTableRow ledgerTotalRow;

        private XRTableCell ledgerTotalCellOne;

        private XRTableCell ledgerTotalCellTwo;

        private XRTableCell ledgerTotalCellThree;

        private XRTableCell ledgerTotalCellFour;

        private XRTableCell ledgerTotalCellFive;

        private XRTableCell ledgerTotalCellSix;

        private XRTableCell ledgerTotalCellSeven;

        private XRRichText summaryRichText;

        private DetailReportBand twelfthDetailReportBand;

        private DetailBand twelfthDetailBand;

        private XRRichText remarksRichText;

        private XRTable remarksTable;

        private XRTableRow remarksRow;

        private XRTableCell remarksCellOne;

        private XRTableCell remarksCellTwo;

        private XRTableCell remarksCellThree;

        private XRTableCell remarksCellFour;

        private XRTableCell remarksCellFive;

        private XRTableCell remarksCellSix;

        private XRTableCell remarksCellSeven;

        private XRTable attachmentsTable;

        private XRTableRow attachmentsRow;

        private XRTableCell attachmentsCellOne;

        private XRTableCell attachmentsCellTwo;

        private XRTableCell attachmentsCellThree;

        private XRTableCell attachmentsCellFour;

        private XRTableRow attachmentsRowTwo;

        private XRTableCell attachmentsRowTwoCellOne;

        private XRTableCell attachmentsRowTwoCellTwo;

        private XRTableCell attachmentsRowTwoCellThree;

        private XRTableCell attachmentsRowTwoCellFour;

        private XRTableCell attachmentsRowTwoCellFive;

        private XRTableCell attachmentsRowTwoCellSix;

        private XRTableCell attachmentsRowTwoCellSeven;

        private FormattingRule sixthFormattingRule;

        private FormattingRule seventhFormattingRule;

        private XRTable signaturesTable;

        private XRTableRow signaturesRow;

        private XRTableCell signaturesCellOne;

        private XRTable witnessTable;

        private XRTableRow witnessRow;

        private XRTableCell witnessCell;

        private XRTable initialsTable;

        private XRTableRow initialsRow;

        private XRTableCell initialsCell;

        private XRTable stampsTable;

        private XRTableRow stampsRow;

        private XRTableCell stampsCell;

        private XRTableRow stampsRowTwo;

        private XRTableCell stampsRowTwoCell;

        private XRTableRow datesRow;

        private XRTableCell datesCell;

        private XRTableRow datesRowTwo;

        private XRTableCell datesRowTwoCell;

        private XRTableRow datesRowThree;

        private XRTableCell datesRowThreeCell;

        private FormattingRule eighthFormattingRule;

        private FormattingRule ninthFormattingRule;

        private DetailReportBand thirteenthDetailReportBand;

        private DetailBand thirteenthDetailBand;

        private XRPictureBox thumbnailPicture;

        private XRLabel thumbnailLabel;

        private FormattingRule tenthFormattingRule;

        private FormattingRule eleventhFormattingRule;

        private FormattingRule twelfthFormattingRule;

        private FormattingRule thirteenthFormattingRule;

        private DetailReportBand fourteenthDetailReportBand;

        private DetailBand fourteenthDetailBand;

        private XRTable footerTable;

        private XRTableRow footerRow;

        private XRTableCell footerCellOne;

        private XRTableCell footerCellTwo;

        private XRTableCell footerCellThree;

        private XRTableCell footerCellFour;

        private XRTableCell footerCellFive;

        private XRTableCell footerCellSix;

        private XRTableCell footerCellSeven;

        private XRTable bankTable;

        private XRTableRow bankRow;

        private XRTableCell bankCell;

        private XRTableRow bankRowTwo;

        private XRTableCell bankRowTwoCell;

        private XRTable accountsTable;

        private XRTableRow accountsRow;

        private XRTableCell accountsCellOne;

        private XRTableCell accountsCellTwo;

        private XRTableCell accountsCellThree;

        private XRTableCell accountsCellFour;

        private XRTableRow accountsRowTwo;

        private XRTableCell accountsRowTwoCellOne;

        private XRTableCell accountsRowTwoCellTwo;

        private XRTableCell accountsRowTwoCellThree;

        private XRTableCell accountsRowTwoCellFour;

        private XRTableCell accountsRowTwoCellFive;

        private XRTableCell accountsRowTwoCellSix;

        private XRTableCell accountsRowTwoCellSeven;

        private XRRichText appendixRichText;

        private FormattingRule fourteenthFormattingRule;

        private FormattingRule fifteenthFormattingRule;

        private DetailReportBand fifteenthDetailReportBand;

        private DetailBand fifteenthDetailBand;

        private XRTable glossaryTable;

        private XRTableRow glossaryRow;

        private XRTableCell glossaryCellOne;

        private XRTableCell glossaryCellTwo;

        private XRTableCell glossaryCellThree;

        private XRTableCell glossaryCellFour;

        private XRTableCell glossaryCellFive;

        private XRTableCell glossaryCellSix;

        private XRTableCell glossaryCellSeven;

        private FormattingRule sixteenthFormattingRule;

        private FormattingRule seventeenthFormattingRule;

        private DetailReportBand sixteenthDetailReportBand;

        private DetailBand sixteenthDetailBand;

        private XRPictureBox heroPicture;

        private XRLabel heroLabel;

        private DetailReportBand seventeenthDetailReportBand;

        private DetailBand seventeenthDetailBand;

        private XRPictureBox bannerPicture;

        private XRLabel bannerLabel;

        private FormattingRule eighteenthFormattingRule;

        private FormattingRule nineteenthFormattingRule;

        private FormattingRule twentiethFormattingRule;

        private FormattingRule twentyFirstFormattingRule;

        private DetailReportBand eighteenthDetailReportBand;

        private DetailBand eighteenthDetailBand;

        private XRLabel totalLabel;

        private FormattingRule twentySecondFormattingRule;

        private FormattingRule twentyThirdFormattingRule;

        private ReportHeaderBand firstReportHeaderBand;

        private ReportHeaderBand secondReportHeaderBand;

        private ReportHeaderBand thirdReportHeaderBand;

        private ReportHeaderBand fourthReportHeaderBand;

        private ReportHeaderBand fifthReportHeaderBand;

        private ReportFooterBand reportFooterBand;

        private DetailReportBand nineteenthDetailReportBand;

        private DetailBand nineteenthDetailBand;

        private XRLabel closingLabel;

        private FormattingRule twentyFourthFormattingRule;

        public ProofSubReport()
        {
            InitializeComponent();
        }

        private void OnSubReportPrintStart(object sender, PrintEventArgs e)
        {
        }

        private void OnSubReportPrintEnd(object sender, PrintEventArgs e)
        {
        }

        private void OnSubReportPrintPage(object sender, PrintEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
