/*
 * Static helpers of the ProofSubReport report class that each carry out one DevExpress reporting
 * step: disposing, starting or ending initialization, setting a property, reading a collection, or
 * appending an array to one. Most take their target as object and cast it to the DevExpress type
 * they need, so a wrong type throws InvalidCastException and a null target throws
 * NullReferenceException at the member access. Collections go through two steps: a Get helper
 * returns the controls, bands, rows, cells, bindings, parameters, rules or styles as object, and
 * the matching Add helper casts that back and calls AddRange with an array. Style priority and
 * rule formatting objects work the same way, read from their owner and then passed to their
 * setters. The helpers keep no state of their own; BeginInitialize and EndInitialize follow the
 * ISupportInitialize pairing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using torronia.Toolkit.Localization;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Report
{
    public partial class ProofSubReport : XtraReport
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeStartup()
        {
        }

        /// <summary>
        /// The NoInlining attribute on every helper here keeps each one a real call rather than
        /// letting the JIT fold it into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Disposes any object through the IDisposable interface, so report controls, bands and
        /// other components all work; a target without IDisposable fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object target)
        {
            ((IDisposable)target).Dispose();
        }

        /// <summary>
        /// Calls the report's Dispose(bool) overload; in the standard dispose pattern, true also
        /// releases managed components, while false leaves them alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeReport(object target, bool disposing)
        {
            ((ProofSubReport)target).Dispose(disposing);
        }

        /// <summary>
        /// Maps three fixed integers to the type handles of int, bool and string. The switch
        /// expression has no discard arm, so any other value throws SwitchExpressionException. For
        /// example, 16777220 yields typeof(bool).TypeHandle, and GetTypeFromHandle turns that back
        /// into typeof(bool) for SetParameterType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            return (token switch { 16777219 => typeof(System.Int32), 16777220 => typeof(System.Boolean), 16777225 => typeof(System.String) }).TypeHandle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// ISupportInitialize expects each BeginInit to be matched by an EndInit on the same
        /// object, so a call here should be followed by EndInitialize once the property setters
        /// have run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object target)
        {
            ((ISupportInitialize)target).BeginInit();
        }

        /// <summary>
        /// Returns the child control collection as object so that AddControls can take it as its
        /// target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object target)
        {
            return ((XRControl)target).Controls;
        }

        /// <summary>
        /// Array covariance lets the cast accept any array whose element type derives from
        /// XRControl, so an XRLabel[] passes as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControls(object target, object controls)
        {
            ((XRControlCollection)target).AddRange((XRControl[])controls);
        }

        /// <summary>
        /// Dpi fixes the unit that a control's coordinates use: 100 goes with
        /// ReportUnit.HundredthsOfAnInch and 254 with TenthsOfAMillimeter, so a width of 254 at Dpi
        /// 254 spans 25.4 mm, one inch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDpi(object target, float value)
        {
            ((XRControl)target).Dpi = value;
        }

        /// <summary>
        /// HeightF is read in the units set by Dpi, so 100 means one inch at Dpi 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeight(object target, float value)
        {
            ((XRControl)target).HeightF = value;
        }

        /// <summary>
        /// Casting object to string succeeds for null, so a null value reaches the property
        /// unchanged, while a non-string value throws InvalidCastException; the other string
        /// setters here behave the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object target, object value)
        {
            ((XRControl)target).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPadding(object target, PaddingInfo value)
        {
            ((XRControl)target).Padding = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextAlignment(object target, DevExpress.XtraPrinting.TextAlignment value)
        {
            ((XRControl)target).TextAlignment = value;
        }

        /// <summary>
        /// Adds the handler and never replaces one: passing the same delegate twice subscribes it
        /// twice, and it then runs twice per print. The object must be a PrintEventHandler
        /// delegate, or the cast fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBeforePrintHandler(object target, object handler)
        {
            ((XRControl)target).BeforePrint += (PrintEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFont(object target, object value)
        {
            ((XRControl)target).Font = (Font)value;
        }

        /// <summary>
        /// LocationFloat and SizeF together place the control inside its band, in the same units as
        /// its Dpi.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLocation(object target, PointFloat value)
        {
            ((XRControl)target).LocationFloat = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSize(object target, SizeF value)
        {
            ((XRControl)target).SizeF = value;
        }

        /// <summary>
        /// Returns the control's StylePriority settings as object; the SetUse helpers below take
        /// that result as their target and each change one flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStylePriority(object target)
        {
            return ((XRControl)target).StylePriority;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseFont(object target, bool value)
        {
            ((StylePriority)target).UseFont = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseTextAlignment(object target, bool value)
        {
            ((StylePriority)target).UseTextAlignment = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetText(object target, object value)
        {
            ((XRControl)target).Text = (string)value;
        }

        /// <summary>
        /// Parameter helpers: Name is how expressions and filter strings refer to the parameter,
        /// and ValueInfo holds its value as a string that is read according to the Type set on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterDescription(object target, object value)
        {
            ((Parameter)target).Description = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterName(object target, object value)
        {
            ((Parameter)target).Name = (string)value;
        }

        /// <summary>
        /// Takes a Type such as the int, bool or string types produced through
        /// GetTypeHandleFromToken and GetTypeFromHandle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterType(object target, Type value)
        {
            ((Parameter)target).Type = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterValueInfo(object target, object value)
        {
            ((Parameter)target).ValueInfo = (string)value;
        }

        /// <summary>
        /// Returns a report's band collection as object for AddBands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBands(object target)
        {
            return ((XtraReportBase)target).Bands;
        }

        /// <summary>
        /// Appends bands in array order; the array cast accepts arrays of any Band subtype through
        /// covariance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBands(object target, object bands)
        {
            ((BandCollection)target).AddRange((Band[])bands);
        }

        /// <summary>
        /// Level orders sibling detail report bands within the same parent; lower levels print
        /// first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDetailLevel(object target, int value)
        {
            ((DetailReportBand)target).Level = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrintOptions(object target)
        {
            return ((XtraReportBase)target).ReportPrintOptions;
        }

        /// <summary>
        /// When false, a report whose data source yields no rows produces no output for its bands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPrintOnEmptyDataSource(object target, bool value)
        {
            ((ReportPrintOptions)target).PrintOnEmptyDataSource = value;
        }

        /// <summary>
        /// DataMember picks which list inside the data source the report iterates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataMember(object target, object value)
        {
            ((XtraReportBase)target).DataMember = (string)value;
        }

        /// <summary>
        /// FilterString is a criteria expression; for example, "[Amount] &gt; 0" keeps only the
        /// rows whose Amount exceeds zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterString(object target, object value)
        {
            ((XtraReportBase)target).FilterString = (string)value;
        }

        /// <summary>
        /// Returns the control's list of formatting rule references as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormattingRules(object target)
        {
            return ((XRControl)target).FormattingRules;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAnchorVertical(object target, VerticalAnchorStyles value)
        {
            ((XRControl)target).AnchorVertical = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object target, Color value)
        {
            ((XRControl)target).BackColor = value;
        }

        /// <summary>
        /// BorderSide is a flags enum, so BorderSide.Left | BorderSide.Bottom draws those two sides
        /// and BorderSide.None draws none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBorders(object target, BorderSide value)
        {
            ((XRControl)target).Borders = value;
        }

        /// <summary>
        /// Returns a table's row collection as object for AddRows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object target)
        {
            return ((XRTable)target).Rows;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRows(object target, object rows)
        {
            ((XRTableRowCollection)target).AddRange((XRTableRow[])rows);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseBackColor(object target, bool value)
        {
            ((StylePriority)target).UseBackColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseBorders(object target, bool value)
        {
            ((StylePriority)target).UseBorders = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUsePadding(object target, bool value)
        {
            ((StylePriority)target).UsePadding = value;
        }

        /// <summary>
        /// Returns a row's cell collection as object for AddCells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCells(object target)
        {
            return ((XRTableRow)target).Cells;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCells(object target, object cells)
        {
            ((XRTableCellCollection)target).AddRange((XRTableCell[])cells);
        }

        /// <summary>
        /// Row weights share the table's height in proportion to one another.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowWeight(object target, double value)
        {
            ((XRTableRow)target).Weight = value;
        }

        /// <summary>
        /// Returns the control's data binding collection as object for AddDataBindings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataBindings(object target)
        {
            return ((XRControl)target).DataBindings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDataBindings(object target, object bindings)
        {
            ((XRBindingCollection)target).AddRange((XRBinding[])bindings);
        }

        /// <summary>
        /// Cell weights split a row's width in proportion: two cells weighted 1 and 3 in a row 400
        /// units wide get 100 and 300.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellWeight(object target, double value)
        {
            ((XRTableCell)target).Weight = value;
        }

        /// <summary>
        /// ResourceManager.GetString returns null when no resource has that name, and that null
        /// would pass through SetRtfString unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object resourceManager, object name)
        {
            return ((System.Resources.ResourceManager)resourceManager).GetString((string)name);
        }

        /// <summary>
        /// SerializableRtfString holds the rich text content as one RTF string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRtfString(object target, object value)
        {
            ((XRRichTextBase)target).SerializableRtfString = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisible(object target, bool value)
        {
            ((XRControl)target).Visible = value;
        }

        /// <summary>
        /// The condition is evaluated for each data row, and the rule's Formatting applies only
        /// where it holds; with Formatting.Visible set to False, a matching row hides the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRuleCondition(object target, object value)
        {
            ((FormattingRule)target).Condition = (string)value;
        }

        /// <summary>
        /// Sets the data member on a DataContainerComponent rather than on a report, which
        /// SetDataMember handles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContainerDataMember(object target, object value)
        {
            ((DataContainerComponent)target).DataMember = (string)value;
        }

        /// <summary>
        /// Returns the rule's Formatting object as object for SetFormattingVisible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuleFormatting(object target)
        {
            return ((FormattingRule)target).Formatting;
        }

        /// <summary>
        /// DefaultBoolean has three states: True shows the control, False hides it, and Default
        /// leaves the control's own Visible setting in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormattingVisible(object target, DefaultBoolean value)
        {
            ((Formatting)target).Visible = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRuleName(object target, object value)
        {
            ((FormattingRule)target).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetGainsboroColor()
        {
            return Color.Gainsboro;
        }

        /// <summary>
        /// CanGrow lets the control grow taller than its designed height when its content needs
        /// more room.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCanGrow(object target, bool value)
        {
            ((XRControl)target).CanGrow = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExpanded(object target, bool value)
        {
            ((Band)target).Expanded = value;
        }

        /// <summary>
        /// KeepTogether asks the printing engine to avoid splitting the control across two pages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeepTogether(object target, bool value)
        {
            ((XRControl)target).KeepTogether = value;
        }

        /// <summary>
        /// The format string is applied to the summary result; with "{0:n2}" a total of 1234.5
        /// prints as 1,234.50 under an English culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSummaryFormatString(object target, object value)
        {
            ((XRSummary)target).FormatString = (string)value;
        }

        /// <summary>
        /// Attaches the summary to a label, which then shows the computed summary instead of a
        /// plain value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSummary(object target, object value)
        {
            ((XRLabel)target).Summary = (XRSummary)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStyleName(object target, object value)
        {
            ((XRControlStyle)target).Name = (string)value;
        }

        /// <summary>
        /// The cast to BrickStyle accepts XRControlStyle objects as well, since that style type
        /// derives from BrickStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrickPadding(object target, PaddingInfo value)
        {
            ((BrickStyle)target).Padding = value;
        }

        /// <summary>
        /// ImageSizeMode chooses how an image fits its box; for example, ZoomImage scales it while
        /// keeping the aspect ratio.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureSizing(object target, ImageSizeMode value)
        {
            ((XRPictureBox)target).Sizing = value;
        }

        /// <summary>
        /// PageBreak sets whether a new page starts before or after the band.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageBreak(object target, PageBreak value)
        {
            ((Band)target).PageBreak = value;
        }

        /// <summary>
        /// Same cast and property as GetBands, giving the same band collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportBands(object target)
        {
            return ((XtraReportBase)target).Bands;
        }

        /// <summary>
        /// DataSourceSchema stores the data source's schema as a string, so the layout can be bound
        /// without the live data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataSourceSchema(object target, object value)
        {
            ((XtraReport)target).DataSourceSchema = (string)value;
        }

        /// <summary>
        /// Returns the report's shared formatting rule sheet as object for AddFormattingRules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormattingRuleSheet(object target)
        {
            return ((XtraReport)target).FormattingRuleSheet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormattingRules(object target, object rules)
        {
            ((FormattingRuleSheet)target).AddRange((FormattingRule[])rules);
        }

        /// <summary>
        /// Margins comes from System.Drawing.Printing and is read in the report's units.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMargins(object target, object value)
        {
            ((XtraReport)target).Margins = (Margins)value;
        }

        /// <summary>
        /// PageHeight and PageWidth give the page size in report units; they describe a custom page
        /// when PaperKind is Custom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageHeight(object target, int value)
        {
            ((XtraReport)target).PageHeight = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageWidth(object target, int value)
        {
            ((XtraReport)target).PageWidth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPaperKind(object target, PaperKind value)
        {
            ((XtraReport)target).PaperKind = value;
        }

        /// <summary>
        /// Returns the report's parameter collection as object for AddParameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParameters(object target)
        {
            return ((XtraReport)target).Parameters;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddParameters(object target, object parameters)
        {
            ((ParameterCollection)target).AddRange((Parameter[])parameters);
        }

        /// <summary>
        /// ReportUnit sets the unit of all report coordinates and should agree with the Dpi given
        /// to controls, 100 for hundredths of an inch and 254 for tenths of a millimeter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportUnit(object target, ReportUnit value)
        {
            ((XtraReport)target).ReportUnit = value;
        }

        /// <summary>
        /// Returns the report's script event settings as object for SetOnBeforePrintScript.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetScripts(object target)
        {
            return ((XtraReport)target).Scripts;
        }

        /// <summary>
        /// OnBeforePrint holds the name of a procedure in ScriptsSource that runs when the report
        /// is about to print.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOnBeforePrintScript(object target, object value)
        {
            ((XRControlEvents)target).OnBeforePrint = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetScriptsSource(object target, object value)
        {
            ((XtraReport)target).ScriptsSource = (string)value;
        }

        /// <summary>
        /// SnapGridSize is the designer's grid spacing, in report units.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSnapGridSize(object target, float value)
        {
            ((XtraReport)target).SnapGridSize = value;
        }

        /// <summary>
        /// Returns the report's style sheet as object for AddStyles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStyleSheet(object target)
        {
            return ((XtraReport)target).StyleSheet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddStyles(object target, object styles)
        {
            ((XRControlStyleSheet)target).AddRange((XRControlStyle[])styles);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVersion(object target, object value)
        {
            ((XtraReport)target).Version = (string)value;
        }

        /// <summary>
        /// Completes the batch started by BeginInitialize on the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object target)
        {
            ((ISupportInitialize)target).EndInit();
        }
    }

}
