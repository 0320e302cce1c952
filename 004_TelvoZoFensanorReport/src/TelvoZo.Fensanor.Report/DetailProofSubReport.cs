/*
 * Static helpers that each perform one DevExpress reporting or .NET operation on an argument typed
 * as object, casting it to the needed type first. A caller can use them to build and configure the
 * sub-report's layout: bands, controls, tables, bindings, formatting rules, parameters and page
 * settings. Every method is static and the class shown declares no fields, so they share no state
 * and can run in any order, except that ISupportInitialize expects BeginInitialize before a batch
 * of property changes and EndInitialize after it. A wrong argument type throws
 * InvalidCastException at the cast, not at the later member access.
 */
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using System;
using System.Drawing;

namespace TelvoZo.Fensanor.Report {
    public partial class DetailProofSubReport : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// Marked NoInlining like every helper here, so the JIT keeps it as its own call frame. The
        /// body is empty, so calling it changes nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeStartup() {
        }

        /// <summary>
        /// Returns the constant true, so a check on it always passes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsAvailable() {
            return true;
        }

        /// <summary>
        /// Returns the constant false, so a branch guarded by it is never taken.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNotSupported() {
            return false;
        }

        /// <summary>
        /// Reads the control's Text as object. A null control throws NullReferenceException, not
        /// InvalidCastException, because casting null succeeds.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlText(object control) {
            return ((global::DevExpress.XtraReports.UI.XRControl)control).Text;
        }

        /// <summary>
        /// Sets the Bookmark text for the control. A null bookmark passes through the string cast
        /// unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlBookmark(object control, object bookmark) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).Bookmark = (string)bookmark;
        }

        /// <summary>
        /// Uses string value equality, not reference equality, so two separate "abc" instances
        /// compare equal and give false. Null against null gives false, and null against "" gives
        /// true.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsTextDifferent(object left, object right) {
            return (string)left != (string)right;
        }

        /// <summary>
        /// CanGrow lets the control grow taller than its designed height to fit its content.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlCanGrow(object control, bool value) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).CanGrow = value;
        }

        /// <summary>
        /// With Multiline on, a label breaks its text at embedded newlines, which is what text
        /// rewritten with ReplaceText and GetNewLine depends on.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelMultiline(object label, bool value) {
            ((global::DevExpress.XtraReports.UI.XRLabel)label).Multiline = value;
        }

        /// <summary>
        /// Returns the platform newline, for example "\r\n" on Windows, so that text built from it
        /// matches the runtime environment.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNewLine() {
            return global::System.Environment.NewLine;
        }

        /// <summary>
        /// Uses string.Replace, which replaces every occurrence. For example, ("a|b", "|",
        /// GetNewLine()) gives "a\r\nb" on Windows. A null text throws NullReferenceException, a
        /// null oldValue throws ArgumentNullException, an empty oldValue throws ArgumentException,
        /// and a null newValue deletes the matches.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object text, object oldValue, object newValue) {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        /// <summary>
        /// string.Concat treats a null part as empty, so ("A", null, "B") yields "AB" rather than
        /// throwing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatenateText(object first, object second, object third) {
            return string.Concat((string)first, (string)second, (string)third);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object text) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).Text = (string)text;
        }

        /// <summary>
        /// Looks up a control by name through FindControl, ignoring case when ignoreCase is true.
        /// The result is returned as object and is null when nothing matches.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FindControlByName(object control, object name, bool ignoreCase) {
            return ((global::DevExpress.XtraReports.UI.XRControl)control).FindControl((string)name, ignoreCase);
        }

        /// <summary>
        /// HeightF is a float measured in the report's units, so a value read here can be written
        /// back unchanged through SetControlHeight.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetControlHeight(object control) {
            return ((global::DevExpress.XtraReports.UI.XRControl)control).HeightF;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlHeight(object control, float height) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).HeightF = height;
        }

        /// <summary>
        /// The argument must implement IDisposable. A null argument throws NullReferenceException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable) {
            ((global::System.IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Calls the protected Dispose(bool) overload, which a static member of this class may
        /// reach. Passing true also releases the managed components, while false releases only
        /// unmanaged resources.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeReport(object report, bool disposing) {
            ((DetailProofSubReport)report).Dispose(disposing);
        }

        /// <summary>
        /// Maps exactly three integer values to the type handles of Int32, Boolean and String. Any
        /// other value matches no arm, and the switch expression throws SwitchExpressionException.
        /// For example, 16777225 yields the handle of String.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.RuntimeTypeHandle GetTypeHandleFromToken(int token) {
            return (token switch { 16777219 => typeof(System.Int32), 16777220 => typeof(System.Boolean), 16777225 => typeof(System.String) }).TypeHandle;
        }

        /// <summary>
        /// Turns a handle back into a Type. For example, GetTypeHandleFromToken(16777220) followed
        /// by this call yields typeof(bool), ready for SetParameterType.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type ResolveType(global::System.RuntimeTypeHandle handle) {
            return global::System.Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Starts a batch initialization through ISupportInitialize. A matching EndInitialize must
        /// follow so that the component applies the deferred property changes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object component) {
            ((global::System.ComponentModel.ISupportInitialize)component).BeginInit();
        }

        /// <summary>
        /// Dpi sets the resolution in which the control's coordinates and sizes are measured, so
        /// set it before giving location and size values in those units.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlDpi(object control, float dpi) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).Dpi = dpi;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).Name = (string)name;
        }

        /// <summary>
        /// PaddingInfo is a value type, so the control receives its own copy of the padding.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlPadding(object control, global::DevExpress.XtraPrinting.PaddingInfo padding) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).Padding = padding;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlTextAlignment(object control, global::DevExpress.XtraPrinting.TextAlignment alignment) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).TextAlignment = alignment;
        }

        /// <summary>
        /// The font argument must be a System.Drawing.Font. Whether the control actually shows this
        /// font also depends on its StylePriority.UseFont setting.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object control, object font) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).Font = (global::System.Drawing.Font)font;
        }

        /// <summary>
        /// PointFloat is measured from the top-left corner of the parent band or container, in the
        /// report's units.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object control, global::DevExpress.Utils.PointFloat location) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).LocationFloat = location;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object control, global::System.Drawing.SizeF size) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).SizeF = size;
        }

        /// <summary>
        /// Returns the control's StylePriority object, which the SetUse helpers take as their first
        /// argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStylePriority(object control) {
            return ((global::DevExpress.XtraReports.UI.XRControl)control).StylePriority;
        }

        /// <summary>
        /// Decides whether the font comes from the control's assigned style or from its own Font
        /// setting.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseFont(object stylePriority, bool value) {
            ((global::DevExpress.XtraReports.UI.StylePriority)stylePriority).UseFont = value;
        }

        /// <summary>
        /// Adds to the BeforePrint event, so calling it twice with the same handler makes that
        /// handler run twice per print. The handler must be a PrintEventHandler delegate, or the
        /// cast throws.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddBeforePrintHandler(object control, object handler) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).BeforePrint += (global::System.Drawing.Printing.PrintEventHandler)handler;
        }

        /// <summary>
        /// The condition is an expression string that the report evaluates for each control the
        /// rule is attached to, deciding whether the rule's Formatting applies.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRuleCondition(object rule, object condition) {
            ((global::DevExpress.XtraReports.UI.FormattingRule)rule).Condition = (string)condition;
        }

        /// <summary>
        /// DataMember chooses which member of the data source the component reads its records from.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComponentDataMember(object component, object dataMember) {
            ((global::DevExpress.XtraReports.UI.DataContainerComponent)component).DataMember = (string)dataMember;
        }

        /// <summary>
        /// Returns the Formatting object that applies when the rule's condition is met.
        /// SetFormattingVisible then alters it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRuleFormatting(object rule) {
            return ((global::DevExpress.XtraReports.UI.FormattingRule)rule).Formatting;
        }

        /// <summary>
        /// DefaultBoolean has three states: True or False force the visibility when the rule fires,
        /// and Default leaves the control's own visibility in effect.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormattingVisible(object formatting, global::DevExpress.Utils.DefaultBoolean visible) {
            ((global::DevExpress.XtraReports.UI.Formatting)formatting).Visible = visible;
        }

        /// <summary>
        /// The rule's Name is what identifies it among the rules added to the report's
        /// FormattingRuleSheet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRuleName(object rule, object name) {
            ((global::DevExpress.XtraReports.UI.FormattingRule)rule).Name = (string)name;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetParameterName(object parameter, object name) {
            ((global::DevExpress.XtraReports.Parameters.Parameter)parameter).Name = (string)name;
        }

        /// <summary>
        /// Parameter.Type fixes which kind of value the parameter holds. Here it pairs with
        /// ResolveType, which supplies Int32, Boolean or String.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetParameterType(object parameter, global::System.Type type) {
            ((global::DevExpress.XtraReports.Parameters.Parameter)parameter).Type = type;
        }

        /// <summary>
        /// ValueInfo holds the parameter's value as a string, which the report reads using the Type
        /// set on the same parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetParameterValueInfo(object parameter, object valueInfo) {
            ((global::DevExpress.XtraReports.Parameters.Parameter)parameter).ValueInfo = (string)valueInfo;
        }

        /// <summary>
        /// Returns the report's band collection, the same collection that GetReportBandCollection
        /// returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReportBands(object report) {
            return ((global::DevExpress.XtraReports.UI.XtraReportBase)report).Bands;
        }

        /// <summary>
        /// Array covariance lets a DetailBand[] pass the cast to Band[], but an object[] holding
        /// bands fails with InvalidCastException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddBands(object bands, object items) {
            ((global::DevExpress.XtraReports.UI.BandCollection)bands).AddRange((global::DevExpress.XtraReports.UI.Band[])items);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReportDataMember(object report, object dataMember) {
            ((global::DevExpress.XtraReports.UI.XtraReportBase)report).DataMember = (string)dataMember;
        }

        /// <summary>
        /// Sets the band's Expanded flag to the given value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBandExpanded(object band, bool value) {
            ((global::DevExpress.XtraReports.UI.Band)band).Expanded = value;
        }

        /// <summary>
        /// FilterString is a criteria expression that limits which data rows the report prints.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReportFilterString(object report, object filter) {
            ((global::DevExpress.XtraReports.UI.XtraReportBase)report).FilterString = (string)filter;
        }

        /// <summary>
        /// Returns the control's own rule list. Rules added to it must also be in the report's
        /// FormattingRuleSheet, which AddFormattingRules fills.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlFormattingRules(object control) {
            return ((global::DevExpress.XtraReports.UI.XRControl)control).FormattingRules;
        }

        /// <summary>
        /// Level orders sibling DetailReportBand instances. For example, levels 0 and 1 print the
        /// first band's content before the second's.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDetailBandLevel(object band, int level) {
            ((global::DevExpress.XtraReports.UI.DetailReportBand)band).Level = level;
        }

        /// <summary>
        /// Returns ReportPrintOptions, the target of SetPrintOnEmptyDataSource.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReportPrintOptions(object report) {
            return ((global::DevExpress.XtraReports.UI.XtraReportBase)report).ReportPrintOptions;
        }

        /// <summary>
        /// When false, the report produces no pages if its data source has no rows.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPrintOnEmptyDataSource(object printOptions, bool value) {
            ((global::DevExpress.XtraReports.UI.ReportPrintOptions)printOptions).PrintOnEmptyDataSource = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object control) {
            return ((global::DevExpress.XtraReports.UI.XRControl)control).Controls;
        }

        /// <summary>
        /// As with AddBands, the array must be XRControl[] or a covariant subtype array such as
        /// XRLabel[].
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControls(object controls, object items) {
            ((global::DevExpress.XtraReports.UI.XRControlCollection)controls).AddRange((global::DevExpress.XtraReports.UI.XRControl[])items);
        }

        /// <summary>
        /// PageBreak chooses whether a new page starts before or after the band, or neither.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBandPageBreak(object band, global::DevExpress.XtraReports.UI.PageBreak pageBreak) {
            ((global::DevExpress.XtraReports.UI.Band)band).PageBreak = pageBreak;
        }

        /// <summary>
        /// Returns Color.Black as the default colour.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Color GetDefaultColor() {
            return global::System.Drawing.Color.Black;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(object control, global::System.Drawing.Color color) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).ForeColor = color;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUsePadding(object stylePriority, bool value) {
            ((global::DevExpress.XtraReports.UI.StylePriority)stylePriority).UsePadding = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseTextAlignment(object stylePriority, bool value) {
            ((global::DevExpress.XtraReports.UI.StylePriority)stylePriority).UseTextAlignment = value;
        }

        /// <summary>
        /// The vertical anchor decides whether the control stays fixed to the top, the bottom or
        /// both edges when the band's height changes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlAnchorVertical(object control, global::DevExpress.XtraReports.UI.VerticalAnchorStyles anchor) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).AnchorVertical = anchor;
        }

        /// <summary>
        /// LineDirection chooses whether the XRLine is drawn horizontally, vertically or diagonally
        /// across its bounds.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLineDirection(object line, global::DevExpress.XtraReports.UI.LineDirection direction) {
            ((global::DevExpress.XtraReports.UI.XRLine)line).LineDirection = direction;
        }

        /// <summary>
        /// LineWidth is an integer thickness and must be set on an XRLine; any other control fails
        /// the cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLineWidth(object line, int width) {
            ((global::DevExpress.XtraReports.UI.XRLine)line).LineWidth = width;
        }

        /// <summary>
        /// Returns an XRTable's rows. To build a table, call AddTableRows on these rows, then
        /// GetRowCells and AddRowCells on each row.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object table) {
            return ((global::DevExpress.XtraReports.UI.XRTable)table).Rows;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTableRows(object rows, object items) {
            ((global::DevExpress.XtraReports.UI.XRTableRowCollection)rows).AddRange((global::DevExpress.XtraReports.UI.XRTableRow[])items);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowCells(object row) {
            return ((global::DevExpress.XtraReports.UI.XRTableRow)row).Cells;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRowCells(object cells, object items) {
            ((global::DevExpress.XtraReports.UI.XRTableCellCollection)cells).AddRange((global::DevExpress.XtraReports.UI.XRTableCell[])items);
        }

        /// <summary>
        /// Row weights are relative. For example, two rows weighted 1 and 3 take 25% and 75% of the
        /// table height.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowWeight(object row, double weight) {
            ((global::DevExpress.XtraReports.UI.XRTableRow)row).Weight = weight;
        }

        /// <summary>
        /// Cell weights split a row's width in proportion. For example, weights 1, 1 and 2 give
        /// widths of 25%, 25% and 50%.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellWeight(object cell, double weight) {
            ((global::DevExpress.XtraReports.UI.XRTableCell)cell).Weight = weight;
        }

        /// <summary>
        /// ResourceManager.GetString returns null for an unknown name and throws
        /// ArgumentNullException for a null name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object resourceManager, object name) {
            return ((global::System.Resources.ResourceManager)resourceManager).GetString((string)name);
        }

        /// <summary>
        /// Loads RTF markup, given as a string, into a rich-text control through its
        /// SerializableRtfString property.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSerializableRtfString(object richText, object rtf) {
            ((global::DevExpress.XtraReports.UI.XRRichTextBase)richText).SerializableRtfString = (string)rtf;
        }

        /// <summary>
        /// Returns the control's binding collection, which AddDataBindings fills with XRBinding
        /// entries.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataBindings(object control) {
            return ((global::DevExpress.XtraReports.UI.XRControl)control).DataBindings;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDataBindings(object bindings, object items) {
            ((global::DevExpress.XtraReports.UI.XRBindingCollection)bindings).AddRange((global::DevExpress.XtraReports.UI.XRBinding[])items);
        }

        /// <summary>
        /// BorderSide is a flags enum, so sides combine. For example, Left | Right draws only the
        /// vertical edges.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlBorders(object control, global::DevExpress.XtraPrinting.BorderSide borders) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).Borders = borders;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseBorders(object stylePriority, bool value) {
            ((global::DevExpress.XtraReports.UI.StylePriority)stylePriority).UseBorders = value;
        }

        /// <summary>
        /// CanShrink lets the control lose height when its content is shorter, the counterpart of
        /// CanGrow.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlCanShrink(object control, bool value) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).CanShrink = value;
        }

        /// <summary>
        /// KeepTogether asks the layout not to split the control across a page boundary when it
        /// fits on one page.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlKeepTogether(object control, bool value) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).KeepTogether = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object control, bool value) {
            ((global::DevExpress.XtraReports.UI.XRControl)control).Visible = value;
        }

        /// <summary>
        /// A FileSystemWatcher raises no change events until EnableRaisingEvents is true.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWatcherEnableRaisingEvents(object watcher, bool value) {
            ((global::System.IO.FileSystemWatcher)watcher).EnableRaisingEvents = value;
        }

        /// <summary>
        /// Reads the same Bands property as GetReportBands and returns the same collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReportBandCollection(object report) {
            return ((global::DevExpress.XtraReports.UI.XtraReportBase)report).Bands;
        }

        /// <summary>
        /// DataSourceSchema is a schema string that describes the data shape, so the report can
        /// know its fields without a live data source.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReportDataSourceSchema(object report, object schema) {
            ((global::DevExpress.XtraReports.UI.XtraReport)report).DataSourceSchema = (string)schema;
        }

        /// <summary>
        /// Returns the report-level FormattingRuleSheet, the collection that holds the rules
        /// controls can reference.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFormattingRuleSheet(object report) {
            return ((global::DevExpress.XtraReports.UI.XtraReport)report).FormattingRuleSheet;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormattingRules(object ruleSheet, object items) {
            ((global::DevExpress.XtraReports.UI.FormattingRuleSheet)ruleSheet).AddRange((global::DevExpress.XtraReports.UI.FormattingRule[])items);
        }

        /// <summary>
        /// Margins comes from System.Drawing.Printing and is given in the units that the report's
        /// ReportUnit sets.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReportMargins(object report, object margins) {
            ((global::DevExpress.XtraReports.UI.XtraReport)report).Margins = (global::System.Drawing.Printing.Margins)margins;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReportPageHeight(object report, int height) {
            ((global::DevExpress.XtraReports.UI.XtraReport)report).PageHeight = height;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReportPageWidth(object report, int width) {
            ((global::DevExpress.XtraReports.UI.XtraReport)report).PageWidth = width;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReportPaperKind(object report, global::System.Drawing.Printing.PaperKind paperKind) {
            ((global::DevExpress.XtraReports.UI.XtraReport)report).PaperKind = paperKind;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReportParameters(object report) {
            return ((global::DevExpress.XtraReports.UI.XtraReport)report).Parameters;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddReportParameters(object parameters, object items) {
            ((global::DevExpress.XtraReports.Parameters.ParameterCollection)parameters).AddRange((global::DevExpress.XtraReports.Parameters.Parameter[])items);
        }

        /// <summary>
        /// ReportUnit sets the unit of every size and location assigned afterwards, so it must
        /// agree with the Dpi set on each control.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReportUnit(object report, global::DevExpress.XtraReports.UI.ReportUnit unit) {
            ((global::DevExpress.XtraReports.UI.XtraReport)report).ReportUnit = unit;
        }

        /// <summary>
        /// SnapGridSize is the spacing of the layout snap grid, measured in the report's units.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReportSnapGridSize(object report, float size) {
            ((global::DevExpress.XtraReports.UI.XtraReport)report).SnapGridSize = size;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReportVersion(object report, object version) {
            ((global::DevExpress.XtraReports.UI.XtraReport)report).Version = (string)version;
        }

        /// <summary>
        /// Closes the batch opened by BeginInitialize on the same component, and the component then
        /// applies the property changes made since.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object component) {
            ((global::System.ComponentModel.ISupportInitialize)component).EndInit();
        }

    }
}
