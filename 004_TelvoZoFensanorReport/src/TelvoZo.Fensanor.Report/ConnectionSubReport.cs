/*
 * A partial XtraReport class that holds static helpers, each of which casts an untyped target to a
 * DevExpress reporting type and then reads or assigns one property, runs one method, or appends an
 * array to a collection. To build a report tree, a caller pairs a getter with an adder. A getter
 * such as GetChildControls, GetReportBands, GetTableRows or GetRowCells returns a live collection
 * typed as object, and the matching Add helper casts it back and calls AddRange with a typed
 * array. Style flags, rule formatting and print options work the same way through
 * GetStylePriority, GetRuleFormatting and GetReportPrintOptions. BeginControlInit and
 * EndControlInit bracket the assignments under the ISupportInitialize protocol, and none of the
 * helpers keeps state of its own.
 */
namespace TelvoZo.Fensanor.Report {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using DevExpress.XtraReports;
    using DevExpress.XtraPrinting;

    #pragma warning disable
    public partial class ConnectionSubReport : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// Every helper carries NoInlining, so the JIT keeps each one as a separate call instead of
        /// folding its body into the caller. This one has an empty body, so calling it changes
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeSubReports() {
        }
        /// <summary>
        /// Takes no input and always returns true, so any branch tested against it takes the same
        /// path every time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEnabled() {
            return true;
        }
        /// <summary>
        /// Always returns false, the constant counterpart of IsEnabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDisabled() {
            return false;
        }

        /// <summary>
        /// The cast to XRControl throws InvalidCastException for a target that is not a control,
        /// and reading Text throws NullReferenceException for a null target. This cast-then-access
        /// rule holds for every helper below that takes an object target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object target) {
            return ((DevExpress.XtraReports.UI.XRControl)target).Text;
        }
        /// <summary>
        /// The value is cast to string, so a null value assigns a null bookmark and a non-string
        /// value throws InvalidCastException. Every string setter below handles its value the same
        /// way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBookmark(object target, object value) {
            ((DevExpress.XtraReports.UI.XRControl)target).Bookmark = (string)value;
        }
        /// <summary>
        /// Accepts any IDisposable, not only report controls, so fonts or other objects created
        /// during setup can be released through the same helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object target) {
            ((System.IDisposable)target).Dispose();
        }
        /// <summary>
        /// Calls the protected Dispose(bool) overload, which this static helper can reach only
        /// because it is declared inside ConnectionSubReport. Under the standard dispose pattern,
        /// true means managed resources are released as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeReport(object target, bool value) {
            ((ConnectionSubReport)target).Dispose(value);
        }
        /// <summary>
        /// Maps exactly three integer tokens to the handles of Int32, Boolean and String. The
        /// switch expression has no default arm, so any other token throws
        /// SwitchExpressionException before TypeHandle is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle GetTypeHandle(int token) {
            return (token switch { 16777219 => typeof(System.Int32), 16777220 => typeof(System.Boolean), 16777225 => typeof(System.String) }).TypeHandle;
        }
        /// <summary>
        /// Chained after GetTypeHandle, this turns a token into a Type, which is the form
        /// SetParameterType expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(System.RuntimeTypeHandle handle) {
            return System.Type.GetTypeFromHandle(handle);
        }
        /// <summary>
        /// Starts an ISupportInitialize batch on the target. The property helpers are called next,
        /// and EndControlInit closes the batch; a target without that interface fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginControlInit(object target) {
            ((System.ComponentModel.ISupportInitialize)target).BeginInit();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlDpi(object target, float value) {
            ((DevExpress.XtraReports.UI.XRControl)target).Dpi = value;
        }
        /// <summary>
        /// HeightF is a float read in the report's measurement unit, which SetReportUnit chooses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlHeight(object target, float value) {
            ((DevExpress.XtraReports.UI.XRControl)target).HeightF = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object target, object value) {
            ((DevExpress.XtraReports.UI.XRControl)target).Name = (string)value;
        }
        /// <summary>
        /// The StylePriority flag set by SetUsePadding decides whether this padding or the padding
        /// of an applied style takes effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlPadding(object target, DevExpress.XtraPrinting.PaddingInfo value) {
            ((DevExpress.XtraReports.UI.XRControl)target).Padding = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTextAlignment(object target, DevExpress.XtraPrinting.TextAlignment value) {
            ((DevExpress.XtraReports.UI.XRControl)target).TextAlignment = value;
        }
        /// <summary>
        /// Returns the control's own child collection typed as object, ready to pass straight to
        /// AddChildControls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object target) {
            return ((DevExpress.XtraReports.UI.XRControl)target).Controls;
        }
        /// <summary>
        /// The value must be an XRControl array; a List or a single control fails the cast.
        /// AddRange appends the controls in array order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddChildControls(object target, object value) {
            ((DevExpress.XtraReports.UI.XRControlCollection)target).AddRange((DevExpress.XtraReports.UI.XRControl[])value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object target, object value) {
            ((DevExpress.XtraReports.UI.XRControl)target).Font = (System.Drawing.Font)value;
        }
        /// <summary>
        /// LocationFloat places the control relative to its parent container, in report units.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object target, DevExpress.Utils.PointFloat value) {
            ((DevExpress.XtraReports.UI.XRControl)target).LocationFloat = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object target, System.Drawing.SizeF value) {
            ((DevExpress.XtraReports.UI.XRControl)target).SizeF = value;
        }
        /// <summary>
        /// Returns the control's StylePriority object, which is the target that SetUseFont,
        /// SetUsePadding, SetUseTextAlignment, SetUseBackColor and SetUseBorders each cast to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStylePriority(object target) {
            return ((DevExpress.XtraReports.UI.XRControl)target).StylePriority;
        }
        /// <summary>
        /// Setting true makes the control's own Font win over a style's font, and false lets the
        /// style supply it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseFont(object target, bool value) {
            ((DevExpress.XtraReports.UI.StylePriority)target).UseFont = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUsePadding(object target, bool value) {
            ((DevExpress.XtraReports.UI.StylePriority)target).UsePadding = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseTextAlignment(object target, bool value) {
            ((DevExpress.XtraReports.UI.StylePriority)target).UseTextAlignment = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object target, object value) {
            ((DevExpress.XtraReports.UI.XRControl)target).Text = (string)value;
        }
        /// <summary>
        /// Subscribes with +=, so passing the same delegate twice attaches it twice and the handler
        /// runs twice on each print. The value must be a PrintEventHandler or the cast fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBeforePrintHandler(object target, object value) {
            ((DevExpress.XtraReports.UI.XRControl)target).BeforePrint += (System.Drawing.Printing.PrintEventHandler)value;
        }
        /// <summary>
        /// Returns the same Bands collection as GetBandCollection, and either result can be passed
        /// to AddReportBands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportBands(object target) {
            return ((DevExpress.XtraReports.UI.XtraReportBase)target).Bands;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddReportBands(object target, object value) {
            ((DevExpress.XtraReports.UI.BandCollection)target).AddRange((DevExpress.XtraReports.UI.Band[])value);
        }
        /// <summary>
        /// DataMember names the member of the data source whose records this report or detail band
        /// iterates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportDataMember(object target, object value) {
            ((DevExpress.XtraReports.UI.XtraReportBase)target).DataMember = (string)value;
        }
        /// <summary>
        /// FilterString holds a criteria expression as text, and only records that satisfy it are
        /// printed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportFilterString(object target, object value) {
            ((DevExpress.XtraReports.UI.XtraReportBase)target).FilterString = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlFormattingRules(object target) {
            return ((DevExpress.XtraReports.UI.XRControl)target).FormattingRules;
        }
        /// <summary>
        /// Level orders a DetailReportBand among its sibling detail bands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDetailReportLevel(object target, int value) {
            ((DevExpress.XtraReports.UI.DetailReportBand)target).Level = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object target, bool value) {
            ((DevExpress.XtraReports.UI.XRControl)target).Visible = value;
        }
        /// <summary>
        /// KeepTogether asks the printer to avoid splitting the control across a page break.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlKeepTogether(object target, bool value) {
            ((DevExpress.XtraReports.UI.XRControl)target).KeepTogether = value;
        }
        /// <summary>
        /// Supplies Color.Transparent as a value for SetControlBackColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetTransparentColor() {
            return System.Drawing.Color.Transparent;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object target, System.Drawing.Color value) {
            ((DevExpress.XtraReports.UI.XRControl)target).BackColor = value;
        }
        /// <summary>
        /// BorderSide is a flags enum, so a combination such as Left | Right arrives as one value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBorders(object target, DevExpress.XtraPrinting.BorderSide value) {
            ((DevExpress.XtraReports.UI.XRControl)target).Borders = value;
        }
        /// <summary>
        /// Returns the table's row collection for AddTableRows, which casts it back and takes an
        /// XRTableRow array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object target) {
            return ((DevExpress.XtraReports.UI.XRTable)target).Rows;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTableRows(object target, object value) {
            ((DevExpress.XtraReports.UI.XRTableRowCollection)target).AddRange((DevExpress.XtraReports.UI.XRTableRow[])value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseBackColor(object target, bool value) {
            ((DevExpress.XtraReports.UI.StylePriority)target).UseBackColor = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseBorders(object target, bool value) {
            ((DevExpress.XtraReports.UI.StylePriority)target).UseBorders = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowCells(object target) {
            return ((DevExpress.XtraReports.UI.XRTableRow)target).Cells;
        }
        /// <summary>
        /// The value must be an XRTableCell array, appended to the row's cells in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRowCells(object target, object value) {
            ((DevExpress.XtraReports.UI.XRTableCellCollection)target).AddRange((DevExpress.XtraReports.UI.XRTableCell[])value);
        }
        /// <summary>
        /// Row weights are relative shares of the table's height, not absolute sizes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowWeight(object target, double value) {
            ((DevExpress.XtraReports.UI.XRTableRow)target).Weight = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlDataBindings(object target) {
            return ((DevExpress.XtraReports.UI.XRControl)target).DataBindings;
        }
        /// <summary>
        /// Takes an XRBinding array and appends it to the collection returned by
        /// GetControlDataBindings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlDataBindings(object target, object value) {
            ((DevExpress.XtraReports.UI.XRBindingCollection)target).AddRange((DevExpress.XtraReports.UI.XRBinding[])value);
        }
        /// <summary>
        /// Cell weights split the row width proportionally. For example, cells with weights 1 and 3
        /// in a row 400 units wide come out at 100 and 300.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellWeight(object target, double value) {
            ((DevExpress.XtraReports.UI.XRTableCell)target).Weight = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlAnchorVertical(object target, DevExpress.XtraReports.UI.VerticalAnchorStyles value) {
            ((DevExpress.XtraReports.UI.XRControl)target).AnchorVertical = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetGainsboroColor() {
            return System.Drawing.Color.Gainsboro;
        }
        /// <summary>
        /// CanGrow lets the control grow taller than its set height when its content needs more
        /// room.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlCanGrow(object target, bool value) {
            ((DevExpress.XtraReports.UI.XRControl)target).CanGrow = value;
        }
        /// <summary>
        /// Condition is an expression string. When it evaluates true for the current record, the
        /// Formatting object returned by GetRuleFormatting is applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRuleCondition(object target, object value) {
            ((DevExpress.XtraReports.UI.FormattingRule)target).Condition = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContainerDataMember(object target, object value) {
            ((DevExpress.XtraReports.UI.DataContainerComponent)target).DataMember = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuleFormatting(object target) {
            return ((DevExpress.XtraReports.UI.FormattingRule)target).Formatting;
        }
        /// <summary>
        /// DefaultBoolean has True, False and Default values, and Default leaves the control's own
        /// Visible setting in effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormattingVisible(object target, DevExpress.Utils.DefaultBoolean value) {
            ((DevExpress.XtraReports.UI.Formatting)target).Visible = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRuleName(object target, object value) {
            ((DevExpress.XtraReports.UI.FormattingRule)target).Name = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterDescription(object target, object value) {
            ((DevExpress.XtraReports.Parameters.Parameter)target).Description = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterName(object target, object value) {
            ((DevExpress.XtraReports.Parameters.Parameter)target).Name = (string)value;
        }
        /// <summary>
        /// The Type usually comes from GetTypeHandle followed by GetTypeFromHandle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterType(object target, System.Type value) {
            ((DevExpress.XtraReports.Parameters.Parameter)target).Type = value;
        }
        /// <summary>
        /// ValueInfo takes the parameter's value as a string rather than as a typed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterValueInfo(object target, object value) {
            ((DevExpress.XtraReports.Parameters.Parameter)target).ValueInfo = (string)value;
        }
        /// <summary>
        /// Returns the ReportPrintOptions object, which is the target for
        /// SetPrintOnEmptyDataSource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportPrintOptions(object target) {
            return ((DevExpress.XtraReports.UI.XtraReportBase)target).ReportPrintOptions;
        }
        /// <summary>
        /// Decides whether the report still prints its bands when the data source has no records.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPrintOnEmptyDataSource(object target, bool value) {
            ((DevExpress.XtraReports.UI.ReportPrintOptions)target).PrintOnEmptyDataSource = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBandCollection(object target) {
            return ((DevExpress.XtraReports.UI.XtraReportBase)target).Bands;
        }
        /// <summary>
        /// ResourceManager.GetString returns null when no resource has the given name, so the
        /// result may need a check before it is cast to string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object target, object value) {
            return ((System.Resources.ResourceManager)target).GetString((string)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportDataSourceSchema(object target, object value) {
            ((DevExpress.XtraReports.UI.XtraReport)target).DataSourceSchema = (string)value;
        }
        /// <summary>
        /// Returns the report-wide rule sheet. Rules are added to it through AddFormattingRules and
        /// attached to controls through the collection from GetControlFormattingRules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormattingRuleSheet(object target) {
            return ((DevExpress.XtraReports.UI.XtraReport)target).FormattingRuleSheet;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormattingRules(object target, object value) {
            ((DevExpress.XtraReports.UI.FormattingRuleSheet)target).AddRange((DevExpress.XtraReports.UI.FormattingRule[])value);
        }
        /// <summary>
        /// The value must be a System.Drawing.Printing.Margins instance or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportMargins(object target, object value) {
            ((DevExpress.XtraReports.UI.XtraReport)target).Margins = (System.Drawing.Printing.Margins)value;
        }
        /// <summary>
        /// PageHeight and PageWidth are integers in the report's measurement unit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportPageHeight(object target, int value) {
            ((DevExpress.XtraReports.UI.XtraReport)target).PageHeight = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportPageWidth(object target, int value) {
            ((DevExpress.XtraReports.UI.XtraReport)target).PageWidth = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportPaperKind(object target, System.Drawing.Printing.PaperKind value) {
            ((DevExpress.XtraReports.UI.XtraReport)target).PaperKind = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportParameters(object target) {
            return ((DevExpress.XtraReports.UI.XtraReport)target).Parameters;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddReportParameters(object target, object value) {
            ((DevExpress.XtraReports.Parameters.ParameterCollection)target).AddRange((DevExpress.XtraReports.Parameters.Parameter[])value);
        }
        /// <summary>
        /// ReportUnit chooses the unit in which the report's sizes, locations and snap grid are
        /// read, such as hundredths of an inch or tenths of a millimetre.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportUnit(object target, DevExpress.XtraReports.UI.ReportUnit value) {
            ((DevExpress.XtraReports.UI.XtraReport)target).ReportUnit = value;
        }
        /// <summary>
        /// SnapGridSize is a float measured in the unit that SetReportUnit selects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportSnapGridSize(object target, float value) {
            ((DevExpress.XtraReports.UI.XtraReport)target).SnapGridSize = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportVersion(object target, object value) {
            ((DevExpress.XtraReports.UI.XtraReport)target).Version = (string)value;
        }
        /// <summary>
        /// Closes the batch opened by BeginControlInit. Without this call the component stays in
        /// initialization mode after its properties are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndControlInit(object target) {
            ((System.ComponentModel.ISupportInitialize)target).EndInit();
        }
    }
}
