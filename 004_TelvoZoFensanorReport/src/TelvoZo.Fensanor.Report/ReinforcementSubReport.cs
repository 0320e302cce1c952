/*
 * Static helpers on the report's partial class that each take loosely typed `object` arguments,
 * cast them to the DevExpress reporting or framework type they expect, and then set one property,
 * read one member, append an array to a collection, or call an initialization or disposal method.
 * A getter such as GetBands, GetControls, GetTableRows, GetRowCells, GetControlDataBindings,
 * GetReportParameters or GetFormattingRuleSheet returns its collection typed as `object`, and only
 * the matching Add helper can take that value back. BeginComponentInit and EndComponentInit wrap
 * `ISupportInitialize.BeginInit` and `EndInit`, which bracket a batch of property changes on a
 * component. Each helper casts without checking, so a wrong argument type throws
 * `InvalidCastException`, and a null target throws `NullReferenceException` when the member is
 * accessed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Runtime.CompilerServices;

using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace TelvoZo.Fensanor.Report
{
    public partial class ReinforcementSubReport : XtraReport
    {
        /// <summary>
        /// Has an empty body, so a call to it changes no state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeInitializer()
        {
        }

        /// <summary>
        /// Returns the constant true; the NoInlining attribute keeps the JIT from merging this body
        /// into its callers, so each call stays a real method call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        /// <summary>
        /// Returns the constant false, the counterpart of AlwaysTrue, and likewise stays a real
        /// call because of NoInlining.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Disposes any object through `IDisposable`; an object that does not implement the
        /// interface throws on the cast, not inside Dispose.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object target)
        {
            ((IDisposable)target).Dispose();
        }

        /// <summary>
        /// Reaches the protected `Dispose(bool)` overload, which is callable here because the
        /// helper sits inside ReinforcementSubReport itself; by the standard dispose pattern, true
        /// also releases managed resources and false releases only unmanaged ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeReport(object report, bool disposing)
        {
            ((ReinforcementSubReport)report).Dispose(disposing);
        }

        /// <summary>
        /// Maps an integer key to a runtime type handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            // Only these three keys are recognized, giving Int32, Boolean and String; the switch
            // expression has no default arm, so any other key throws `SwitchExpressionException`.
            return (token switch { 16777219 => typeof(System.Int32), 16777220 => typeof(System.Boolean), 16777225 => typeof(System.String) }).TypeHandle;
        }

        /// <summary>
        /// Turns a handle from ResolveTypeHandle back into a `Type`, for example for
        /// SetParameterType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ToType(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Starts batched initialization; EndComponentInit must be called on the same component
        /// afterwards, or the component may stay in its initializing state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginComponentInit(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        /// <summary>
        /// Sets the resolution in which the control's location and size values are read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlDpi(object control, float value)
        {
            ((XRControl)control).Dpi = value;
        }

        /// <summary>
        /// Controls whether the band is shown expanded or collapsed on the designer surface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandExpanded(object band, bool value)
        {
            ((Band)band).Expanded = value;
        }

        /// <summary>
        /// Sets only the height as a float, leaving the location and width as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlHeight(object control, float value)
        {
            ((XRControl)control).HeightF = value;
        }

        /// <summary>
        /// The value must be a string or null; a null reference cast to string passes and sets a
        /// null name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object value)
        {
            ((XRControl)control).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlPadding(object control, PaddingInfo value)
        {
            ((XRControl)control).Padding = value;
        }

        /// <summary>
        /// Text alignment takes effect only when the control's style priority lets its own value
        /// win over a style; see SetUseTextAlignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTextAlignment(object control, DevExpress.XtraPrinting.TextAlignment value)
        {
            ((XRControl)control).TextAlignment = value;
        }

        /// <summary>
        /// Returns `Color.Transparent`, for use as a value for SetControlBackColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object control, Color value)
        {
            ((XRControl)control).BackColor = value;
        }

        /// <summary>
        /// A non-Font argument throws on the cast before the property is touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object control, object value)
        {
            ((XRControl)control).Font = (Font)value;
        }

        /// <summary>
        /// The location is measured from the top-left corner of the control's parent container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object control, PointFloat value)
        {
            ((XRControl)control).LocationFloat = value;
        }

        /// <summary>
        /// Lets the label's text wrap onto more than one line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelMultiline(object label, bool value)
        {
            ((XRLabel)label).Multiline = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object control, SizeF value)
        {
            ((XRControl)control).SizeF = value;
        }

        /// <summary>
        /// Returns the control's StylePriority object, which is then passed to the SetUse helpers
        /// below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlStylePriority(object control)
        {
            return ((XRControl)control).StylePriority;
        }

        /// <summary>
        /// When true, the control keeps its own BackColor instead of taking the one from an applied
        /// style; the same rule holds for the other SetUse helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseBackColor(object stylePriority, bool value)
        {
            ((StylePriority)stylePriority).UseBackColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseFont(object stylePriority, bool value)
        {
            ((StylePriority)stylePriority).UseFont = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseTextAlignment(object stylePriority, bool value)
        {
            ((StylePriority)stylePriority).UseTextAlignment = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object value)
        {
            ((XRControl)control).Text = (string)value;
        }

        /// <summary>
        /// Adds a BeforePrint handler without removing earlier ones, so adding the same delegate
        /// twice runs it twice for each print of the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBeforePrintHandler(object control, object handler)
        {
            ((XRControl)control).BeforePrint += (PrintEventHandler)handler;
        }

        /// <summary>
        /// Returns the report's band collection for AddBands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBands(object report)
        {
            return ((XtraReportBase)report).Bands;
        }

        /// <summary>
        /// Requires an actual array: a `DetailBand[]` passes through array covariance, but a
        /// `List&lt;Band&gt;` throws on the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBands(object bands, object items)
        {
            ((BandCollection)bands).AddRange((Band[])items);
        }

        /// <summary>
        /// Names the data member (table or list) that the report iterates over in its data source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataMember(object report, object value)
        {
            ((XtraReportBase)report).DataMember = (string)value;
        }

        /// <summary>
        /// Sets a criteria expression that filters data rows before they reach the bands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterString(object report, object value)
        {
            ((XtraReportBase)report).FilterString = (string)value;
        }

        /// <summary>
        /// Sets the order of this detail report band among its sibling detail report bands; lower
        /// levels come first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDetailBandLevel(object band, int value)
        {
            ((DetailReportBand)band).Level = value;
        }

        /// <summary>
        /// Returns the ReportPrintOptions instance, to be passed to SetPrintOnEmptyDataSource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportPrintOptions(object report)
        {
            return ((XtraReportBase)report).ReportPrintOptions;
        }

        /// <summary>
        /// Decides whether the report still prints its bands when the data source yields no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPrintOnEmptyDataSource(object options, bool value)
        {
            ((ReportPrintOptions)options).PrintOnEmptyDataSource = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object control, bool value)
        {
            ((XRControl)control).Visible = value;
        }

        /// <summary>
        /// Returns the child control collection for AddControls, which needs an `XRControl[]`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((XRControl)control).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControls(object controls, object items)
        {
            ((XRControlCollection)controls).AddRange((XRControl[])items);
        }

        /// <summary>
        /// Sets how the control moves or stretches when its parent band changes height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAnchorVertical(object control, VerticalAnchorStyles value)
        {
            ((XRControl)control).AnchorVertical = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBorders(object control, BorderSide value)
        {
            ((XRControl)control).Borders = value;
        }

        /// <summary>
        /// Returns the table's row collection for AddTableRows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object table)
        {
            return ((XRTable)table).Rows;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTableRows(object rows, object items)
        {
            ((XRTableRowCollection)rows).AddRange((XRTableRow[])items);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseBorders(object stylePriority, bool value)
        {
            ((StylePriority)stylePriority).UseBorders = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUsePadding(object stylePriority, bool value)
        {
            ((StylePriority)stylePriority).UsePadding = value;
        }

        /// <summary>
        /// Returns the row's cell collection for AddRowCells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowCells(object row)
        {
            return ((XRTableRow)row).Cells;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRowCells(object cells, object items)
        {
            ((XRTableCellCollection)cells).AddRange((XRTableCell[])items);
        }

        /// <summary>
        /// Row weights are relative: two rows weighted 1 and 3 split the table height 25% and 75%.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowWeight(object row, double value)
        {
            ((XRTableRow)row).Weight = value;
        }

        /// <summary>
        /// Returns the control's binding collection for AddDataBindings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlDataBindings(object control)
        {
            return ((XRControl)control).DataBindings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDataBindings(object bindings, object items)
        {
            ((XRBindingCollection)bindings).AddRange((XRBinding[])items);
        }

        /// <summary>
        /// Cell weights share out the row width in the same proportional way, so weights 2, 1 and 1
        /// give 50%, 25% and 25%.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellWeight(object cell, double value)
        {
            ((XRTableCell)cell).Weight = value;
        }

        /// <summary>
        /// Prints the group band again at the top of each page that its group spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRepeatEveryPage(object band, bool value)
        {
            ((GroupBand)band).RepeatEveryPage = value;
        }

        /// <summary>
        /// Returns `Color.Gainsboro`, a light gray, as a ready-made color value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetGainsboroColor()
        {
            return Color.Gainsboro;
        }

        /// <summary>
        /// Lets the control grow taller to fit its content instead of clipping it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCanGrow(object control, bool value)
        {
            ((XRControl)control).CanGrow = value;
        }

        /// <summary>
        /// Tries to keep the control's content on one page instead of splitting it across a page
        /// break.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeepTogether(object control, bool value)
        {
            ((XRControl)control).KeepTogether = value;
        }

        /// <summary>
        /// Orders this group band among the other group bands; its level decides how far it nests
        /// relative to them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupBandLevel(object band, int value)
        {
            ((GroupBand)band).Level = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterDescription(object parameter, object value)
        {
            ((Parameter)parameter).Description = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterName(object parameter, object value)
        {
            ((Parameter)parameter).Name = (string)value;
        }

        /// <summary>
        /// Sets the parameter's value type, typically a Type obtained through ToType and
        /// ResolveTypeHandle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterType(object parameter, Type value)
        {
            ((Parameter)parameter).Type = value;
        }

        /// <summary>
        /// ValueInfo stores the parameter's value as a string that is read according to its Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterValueInfo(object parameter, object value)
        {
            ((Parameter)parameter).ValueInfo = (string)value;
        }

        /// <summary>
        /// Sets which member of the data source a data container component reads from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContainerDataMember(object container, object value)
        {
            ((DataContainerComponent)container).DataMember = (string)value;
        }

        /// <summary>
        /// Returns the Formatting object of a rule, whose properties apply when the rule's
        /// condition holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormatting(object rule)
        {
            return ((FormattingRule)rule).Formatting;
        }

        /// <summary>
        /// DefaultBoolean has three states; Default leaves visibility to the control instead of
        /// forcing it on or off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormattingVisible(object formatting, DefaultBoolean value)
        {
            ((DevExpress.XtraReports.UI.Formatting)formatting).Visible = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormattingRuleName(object rule, object value)
        {
            ((FormattingRule)rule).Name = (string)value;
        }

        /// <summary>
        /// Places a page break before or after the band, depending on the PageBreak value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandPageBreak(object band, DevExpress.XtraReports.UI.PageBreak value)
        {
            ((Band)band).PageBreak = value;
        }

        /// <summary>
        /// The condition is an expression string evaluated per record; the rule's Formatting
        /// applies only when it is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormattingCondition(object rule, object value)
        {
            ((FormattingRule)rule).Condition = (string)value;
        }

        /// <summary>
        /// Chooses how the picture box fits its image, for example by stretching or zooming it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureSizing(object pictureBox, ImageSizeMode value)
        {
            ((XRPictureBox)pictureBox).Sizing = value;
        }

        /// <summary>
        /// Returns the same Bands collection as GetBands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBandItems(object report)
        {
            return ((XtraReportBase)report).Bands;
        }

        /// <summary>
        /// `ResourceManager.GetString` returns null when no resource with that name exists, and
        /// that null is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object resourceManager, object name)
        {
            return ((ResourceManager)resourceManager).GetString((string)name);
        }

        /// <summary>
        /// Stores the data source schema as a string on the report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataSourceSchema(object report, object value)
        {
            ((XtraReport)report).DataSourceSchema = (string)value;
        }

        /// <summary>
        /// Returns the report-wide rule sheet that AddFormattingRules fills with rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormattingRuleSheet(object report)
        {
            return ((XtraReport)report).FormattingRuleSheet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormattingRules(object sheet, object items)
        {
            ((FormattingRuleSheet)sheet).AddRange((FormattingRule[])items);
        }

        /// <summary>
        /// Takes a `System.Drawing.Printing.Margins` instance; any other type throws on the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportMargins(object report, object value)
        {
            ((XtraReport)report).Margins = (System.Drawing.Printing.Margins)value;
        }

        /// <summary>
        /// Page height and width are read in the report's current ReportUnit, so they should be set
        /// consistently with SetReportUnit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportPageHeight(object report, int value)
        {
            ((XtraReport)report).PageHeight = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportPageWidth(object report, int value)
        {
            ((XtraReport)report).PageWidth = value;
        }

        /// <summary>
        /// Selects a predefined paper size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportPaperKind(object report, System.Drawing.Printing.PaperKind value)
        {
            ((XtraReport)report).PaperKind = value;
        }

        /// <summary>
        /// Returns the parameter collection for AddReportParameters, which needs a `Parameter[]`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportParameters(object report)
        {
            return ((XtraReport)report).Parameters;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddReportParameters(object parameters, object items)
        {
            ((ParameterCollection)parameters).AddRange((Parameter[])items);
        }

        /// <summary>
        /// Sets the unit for the report's size and position values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportUnit(object report, ReportUnit value)
        {
            ((XtraReport)report).ReportUnit = value;
        }

        /// <summary>
        /// Sets the spacing of the snap grid, in the report's unit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSnapGridSize(object report, float value)
        {
            ((XtraReport)report).SnapGridSize = value;
        }

        /// <summary>
        /// Stores a version string on the report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportVersion(object report, object value)
        {
            ((XtraReport)report).Version = (string)value;
        }

        /// <summary>
        /// Ends the batch started by BeginComponentInit, once all properties and collections have
        /// been set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndComponentInit(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }
    }
}
