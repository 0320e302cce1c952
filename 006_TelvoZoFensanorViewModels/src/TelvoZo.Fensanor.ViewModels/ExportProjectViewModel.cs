/*
 * Static helpers for the main view model. Each one takes untyped object arguments, casts them to a
 * concrete type and does a single member access or library call. They copy unit and precision
 * choices from app settings onto a measure converter, and fill and read confirmation, report,
 * error and file-operation event arguments. They also log usage, move project values into the
 * calculation service, store results, and pass positions and file names to the DXF exporter. None
 * of them hold state; any state lives in the objects passed in. A wrong runtime type fails at the
 * cast with InvalidCastException, and a null target fails at the member access with
 * NullReferenceException.
 */
using TelvoZo.Fensanor.Report;
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Localization;
using System;
using System.IO;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.ViewModels.Events;
using TelvoZo.Fensanor.Visualization;
using System.Windows.Media.Media3D;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Measurement;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.ViewModels
{
    public partial class MainViewModel : ViewModelBase
    {
        #region Unit settings helpers

        /// <summary>
        /// Every helper here is marked NoInlining, so the JIT keeps each as a separate call instead
        /// of merging its body into the caller. This one sets only the area precision on the
        /// converter; the converter argument must be a MeasureConverterBase or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyAreaPrecision(object converter, int precision)
        {
            ((MeasureConverterBase)converter).AreaPrecision = precision;
        }

        /// <summary>
        /// Reads the force unit from a FensanorAppSettings instance. The result can go both to
        /// ReadDefaultForcePrecision, to get the matching digit count, and to
        /// ApplyForceDisplayUnit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ForceUnit ReadForceDisplayUnit(object settings)
        {
            return ((FensanorAppSettings)settings).ForceDisplayUnit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyForceDisplayUnit(object converter, ForceUnit unit)
        {
            ((MeasureConverterBase)converter).ForceDisplayUnit = unit;
        }

        /// <summary>
        /// Gets the default digit count through the static FensanorAppSettings.GetDefaultPrecision,
        /// so no settings instance is needed. Passing in the unit that was just read keeps the
        /// precision tied to the unit that will be shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadDefaultForcePrecision(ForceUnit unit)
        {
            return FensanorAppSettings.GetDefaultPrecision(unit);
        }

        /// <summary>
        /// Sets force precision as its own property, apart from ForceDisplayUnit. Applying a new
        /// unit and its default precision therefore takes two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyForcePrecision(object converter, int precision)
        {
            ((MeasureConverterBase)converter).ForcePrecision = precision;
        }

        /// <summary>
        /// Force per length follows the same read, default and apply steps as force, using the
        /// ForcePerLengthUnit enum and the matching converter properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ForcePerLengthUnit ReadForcePerLengthDisplayUnit(object settings)
        {
            return ((FensanorAppSettings)settings).ForcePerLengthDisplayUnit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyForcePerLengthDisplayUnit(object converter, ForcePerLengthUnit unit)
        {
            ((MeasureConverterBase)converter).ForcePerLengthDisplayUnit = unit;
        }

        /// <summary>
        /// Calls the GetDefaultPrecision overload that takes a ForcePerLengthUnit; the overload is
        /// chosen at compile time from the parameter type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadDefaultForcePerLengthPrecision(ForcePerLengthUnit unit)
        {
            return FensanorAppSettings.GetDefaultPrecision(unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyForcePerLengthPrecision(object converter, int precision)
        {
            ((MeasureConverterBase)converter).ForcePerLengthPrecision = precision;
        }

        /// <summary>
        /// Reads the length unit from the settings. It pairs with ReadDefaultLengthPrecision and
        /// the two length setters below in the same way as the force helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LengthUnit ReadLengthDisplayUnit(object settings)
        {
            return ((FensanorAppSettings)settings).LengthDisplayUnit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyLengthDisplayUnit(object converter, LengthUnit unit)
        {
            ((MeasureConverterBase)converter).LengthDisplayUnit = unit;
        }

        /// <summary>
        /// Resolves to the LengthUnit overload of GetDefaultPrecision, because the argument is
        /// typed LengthUnit rather than object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadDefaultLengthPrecision(LengthUnit unit)
        {
            return FensanorAppSettings.GetDefaultPrecision(unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyLengthPrecision(object converter, int precision)
        {
            ((MeasureConverterBase)converter).LengthPrecision = precision;
        }

        /// <summary>
        /// Moment unit helpers, read from settings and applied to the converter in the same pattern
        /// as length and force.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MomentUnit ReadMomentDisplayUnit(object settings)
        {
            return ((FensanorAppSettings)settings).MomentDisplayUnit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyMomentDisplayUnit(object converter, MomentUnit unit)
        {
            ((MeasureConverterBase)converter).MomentDisplayUnit = unit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadDefaultMomentPrecision(MomentUnit unit)
        {
            return FensanorAppSettings.GetDefaultPrecision(unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyMomentPrecision(object converter, int precision)
        {
            ((MeasureConverterBase)converter).MomentPrecision = precision;
        }

        /// <summary>
        /// Specific weight unit helpers follow the same three steps: read the unit from settings,
        /// look up its default precision, then set unit and precision on the converter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SpecificWeightUnit ReadSpecificWeightDisplayUnit(object settings)
        {
            return ((FensanorAppSettings)settings).SpecificWeightDisplayUnit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplySpecificWeightDisplayUnit(object converter, SpecificWeightUnit unit)
        {
            ((MeasureConverterBase)converter).SpecificWeightDisplayUnit = unit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadDefaultSpecificWeightPrecision(SpecificWeightUnit unit)
        {
            return FensanorAppSettings.GetDefaultPrecision(unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplySpecificWeightPrecision(object converter, int precision)
        {
            ((MeasureConverterBase)converter).SpecificWeightPrecision = precision;
        }

        /// <summary>
        /// Stress unit helpers, the last group to offer a settings reader, a default precision
        /// lookup and both converter setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static StressUnit ReadStressDisplayUnit(object settings)
        {
            return ((FensanorAppSettings)settings).StressDisplayUnit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyStressDisplayUnit(object converter, StressUnit unit)
        {
            ((MeasureConverterBase)converter).StressDisplayUnit = unit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadDefaultStressPrecision(StressUnit unit)
        {
            return FensanorAppSettings.GetDefaultPrecision(unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyStressPrecision(object converter, int precision)
        {
            ((MeasureConverterBase)converter).StressPrecision = precision;
        }

        /// <summary>
        /// For moment per length only the display unit is set here, and nothing in this group
        /// touches its precision.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyMomentPerLengthDisplayUnit(object converter, MomentPerLengthUnit unit)
        {
            ((MeasureConverterBase)converter).MomentPerLengthDisplayUnit = unit;
        }

        #endregion

        #region Confirmation helpers

        /// <summary>
        /// The confirmation helpers fill a ConfirmationRequestEventArgs before it is raised and
        /// read the outcome back after handlers have run. This one decides whether a cancel choice
        /// is offered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyConfirmationCanCancel(object args, bool value)
        {
            ((ConfirmationRequestEventArgs)args).CanCancel = value;
        }

        /// <summary>
        /// The title is cast to string, so a non-string object throws InvalidCastException while
        /// null passes through as a null title.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyConfirmationTitle(object args, object title)
        {
            ((ConfirmationRequestEventArgs)args).Title = (string)title;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyConfirmationMessage(object args, object message)
        {
            ((ConfirmationRequestEventArgs)args).Message = (string)message;
        }

        /// <summary>
        /// Reads the cancel flag that a handler may have set on the arguments; it is checked
        /// separately from IsConfirmed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadConfirmationCancelled(object args)
        {
            return ((ConfirmationRequestEventArgs)args).IsCancelled;
        }

        /// <summary>
        /// Writes IsConfirmed, which lets a preset value be placed on the arguments before handlers
        /// see them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyConfirmationConfirmed(object args, bool value)
        {
            ((ConfirmationRequestEventArgs)args).IsConfirmed = value;
        }

        /// <summary>
        /// Reads IsConfirmed back after the request was handled; it reflects whatever the last
        /// writer stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadConfirmationConfirmed(object args)
        {
            return ((ConfirmationRequestEventArgs)args).IsConfirmed;
        }

        #endregion

        #region Tracking helpers

        /// <summary>
        /// Records a calculation on the tracking service; the argument must be a TrackingService
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TrackCalculation(object trackingService)
        {
            ((TrackingService)trackingService).LogCalculation();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TrackApplicationExit(object trackingService)
        {
            ((TrackingService)trackingService).LogApplicationExit();
        }

        /// <summary>
        /// Starts sending the collected tracking logs through SendLogsAsync.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendTrackingLogs(object trackingService)
        {
            ((TrackingService)trackingService).SendLogsAsync();
        }

        #endregion

        #region Calculation helpers

        /// <summary>
        /// Sets the country on the calculation service. The service is a shared object, so any
        /// later caller using that same instance sees the new country.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyCalculationCountry(object calculationService, object country)
        {
            ((CalculationService)calculationService).Country = (Country)country;
        }

        /// <summary>
        /// Gets the utilization limit by calling the project's GetMaxAllowedUtilizationValue
        /// method. The value is then meant for ApplyMaxAllowedUtilization, which copies it onto the
        /// service.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ReadMaxAllowedUtilizationValue(object project)
        {
            return ((FensanorProject)project).GetMaxAllowedUtilizationValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyMaxAllowedUtilization(object calculationService, double value)
        {
            ((CalculationService)calculationService).MaxAllowedUtilization = value;
        }

        /// <summary>
        /// Reads the concrete material reduction factor from the project, to be copied onto the
        /// calculation service by the next helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ReadReductionFactorConcreteMaterial(object project)
        {
            return ((FensanorProject)project).ReductionFactorConcreteMaterial;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyReductionFactorConcreteMaterial(object calculationService, double value)
        {
            ((CalculationService)calculationService).ReductionFactorConcreteMaterial = value;
        }

        /// <summary>
        /// Runs the calculation for one position and returns the result as object.
        /// ApplyDesignResult casts that result to DesignResult, so a result of another type fails
        /// when it is stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CalculateProjectPosition(object calculationService, object position)
        {
            return ((CalculationService)calculationService).Calculate((ProjectPosition)position);
        }

        /// <summary>
        /// Stores a result on the position. Casting null to DesignResult succeeds, so a null result
        /// clears DesignResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyDesignResult(object position, object result)
        {
            ((ProjectPosition)position).DesignResult = (DesignResult)result;
        }

        /// <summary>
        /// Returns the position's Clone result typed as object, so callers must cast it back before
        /// using position members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneProjectPosition(object position)
        {
            return ((ProjectPosition)position).Clone();
        }

        /// <summary>
        /// Returns the stored DesignResult as object. Export helpers such as ReadDowelConnection
        /// cast it to DowelConnectionResult, so it must be that subtype for the export path to
        /// work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadDesignResult(object position)
        {
            return ((ProjectPosition)position).DesignResult;
        }

        #endregion

        #region Report and export helpers

        /// <summary>
        /// Adds one description and extension pair to the formats a report dialog can offer.
        /// Calling it several times builds up the list of choices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddReportFileFormat(object args, object description, object extension)
        {
            ((CreateReportEventArgs)args).AddAvailableFileFormat((string)description, (string)extension);
        }

        /// <summary>
        /// Sets the extension used when the chosen file name needs one, for example ".dxf".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyDefaultFileExtension(object args, object extension)
        {
            ((CreateReportEventArgs)args).DefaultFileExtension = (string)extension;
        }

        /// <summary>
        /// Returns true for null, an empty string or whitespace only, such as "  ". A non-string
        /// argument throws at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTextEmpty(object text)
        {
            return string.IsNullOrWhiteSpace((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadDefaultFileExtension(object args)
        {
            return ((CreateReportEventArgs)args).DefaultFileExtension;
        }

        /// <summary>
        /// Path.ChangeExtension replaces or adds the extension; for example "C:\out\plan.pdf" with
        /// ".dxf" gives "C:\out\plan.dxf". A leading dot on the extension is optional, and a null
        /// extension removes the existing one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceFileExtension(object path, object extension)
        {
            return Path.ChangeExtension((string)path, (string)extension);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyReportFileName(object args, object fileName)
        {
            ((CreateReportEventArgs)args).FileName = (string)fileName;
        }

        /// <summary>
        /// Returns only the last path segment; "C:\out\plan.dxf" gives "plan.dxf".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadFileNameOfPath(object path)
        {
            return Path.GetFileName((string)path);
        }

        /// <summary>
        /// Reads whether the user went ahead with report creation. Export steps are meant to follow
        /// only when this is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadDoCreate(object args)
        {
            return ((CreateReportEventArgs)args).DoCreate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadReportFileName(object args)
        {
            return ((CreateReportEventArgs)args).FileName;
        }

        /// <summary>
        /// Writes the dowel element positions of one project position to the given DXF file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExportElementPositions(object exporter, object position, object fileName)
        {
            ((DxfExporter)exporter).ExportDowelElementPositionsScene((ProjectPosition)position, (string)fileName);
        }

        /// <summary>
        /// Casts the design result to DowelConnectionResult and returns its DowelConnection. A null
        /// result throws NullReferenceException here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadDowelConnection(object result)
        {
            return ((DowelConnectionResult)result).DowelConnection;
        }

        /// <summary>
        /// Reads the expansion joint section from the connection. The section is then passed as the
        /// section argument to the horizontal, vertical and reinforcement exports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadExpansionJointSection(object dowelConnection)
        {
            return ((DowelConnection)dowelConnection).ExpansionJointSection;
        }

        /// <summary>
        /// Returns the position's ExpansionJoint as object, with no cast applied to the value read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadExpansionJoint(object position)
        {
            return ((ProjectPosition)position).ExpansionJoint;
        }

        /// <summary>
        /// Convert.ToChar maps a code to its UTF-16 char, for example 65 to 'A'. Codes below 0 or
        /// above 65535 throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char ToCharacter(int code)
        {
            return Convert.ToChar(code);
        }

        /// <summary>
        /// Formats exactly three arguments, so a format such as "{0}_{1}{2}" with "plan", "H" and
        /// ".dxf" gives "plan_H.dxf". Any placeholder above {2} throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object format, object first, object second, object third)
        {
            return string.Format((string)format, first, second, third);
        }

        /// <summary>
        /// Returns the folder part of a path. It gives null for a null path or a root such as
        /// "C:\", which would then break CombinePaths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadDirectoryName(object path)
        {
            return Path.GetDirectoryName((string)path);
        }

        /// <summary>
        /// Path.Combine throws ArgumentNullException if either part is null. If the second part is
        /// rooted, it returns the second part unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePaths(object first, object second)
        {
            return Path.Combine((string)first, (string)second);
        }

        /// <summary>
        /// Exports the horizontal load dowels of one expansion joint section; the section argument
        /// must be an ExpansionJointSection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExportHorizontalLoadDowels(object exporter, object position, object section, object fileName)
        {
            ((DxfExporter)exporter).ExportHorizontalLoadDowelsScene((ProjectPosition)position, (ExpansionJointSection)section, (string)fileName);
        }

        /// <summary>
        /// Reads which element result is selected on the dowel connection result.
        /// ExportDowelReinforcement and ExportDowelShearReinforcement cast this value to
        /// ElementPosition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadSelectedElementResult(object result)
        {
            return ((DowelConnectionResult)result).SelectedElementResult;
        }

        /// <summary>
        /// Exports the reinforcement drawing for a single element of the section, as picked through
        /// ReadSelectedElementResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExportDowelReinforcement(object exporter, object position, object section, object element, object fileName)
        {
            ((DxfExporter)exporter).ExportDowelReinforcementScene((ProjectPosition)position, (ExpansionJointSection)section, (ElementPosition)element, (string)fileName);
        }

        /// <summary>
        /// Returns the reinforcement result type selected on the result. The caller can use it to
        /// choose between the vertical load export with shear reinforcement and the plain vertical
        /// load export below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ReinforcementResultType ReadSelectedReinforcementResultType(object result)
        {
            return ((DowelConnectionResult)result).SelectedReinforcementResultType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExportVerticalLoadDowelsWithShearReinforcement(object exporter, object position, object section, object fileName)
        {
            ((DxfExporter)exporter).ExportVerticalLoadDowelsWithShearReinforcementScene((ProjectPosition)position, (ExpansionJointSection)section, (string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExportVerticalLoadDowels(object exporter, object position, object section, object fileName)
        {
            ((DxfExporter)exporter).ExportVerticalLoadDowelsScene((ProjectPosition)position, (ExpansionJointSection)section, (string)fileName);
        }

        /// <summary>
        /// Exports shear reinforcement for one element and takes the same four inputs as
        /// ExportDowelReinforcement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExportDowelShearReinforcement(object exporter, object position, object section, object element, object fileName)
        {
            ((DxfExporter)exporter).ExportDowelShearReinforcementScene((ProjectPosition)position, (ExpansionJointSection)section, (ElementPosition)element, (string)fileName);
        }

        /// <summary>
        /// Reads whether the created file should be opened after it is written; OpenWithShell
        /// performs that step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadShowAfterCreate(object args)
        {
            return ((CreateReportEventArgs)args).ShowAfterCreate;
        }

        /// <summary>
        /// Passes the file name to Process.Start and returns the started Process as object. The
        /// return is null when no new process was started, so callers must not assume a process
        /// handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenWithShell(object fileName)
        {
            return Process.Start((string)fileName);
        }

        #endregion

        #region Error helpers

        /// <summary>
        /// Events.ErrorEventArgs is written out in full because System.IO, which is also imported,
        /// has its own ErrorEventArgs type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyThrownException(object args, object exception)
        {
            ((Events.ErrorEventArgs)args).ThrownException = (Exception)exception;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyErrorMessage(object args, object message)
        {
            ((Events.ErrorEventArgs)args).ErrorMessage = (string)message;
        }

        #endregion

        #region Project helpers

        /// <summary>
        /// Swaps the order of two positions by calling the project's SwitchOrderOfPositions; both
        /// arguments must be ProjectPosition instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SwapPositionOrder(object project, object first, object second)
        {
            ((FensanorProject)project).SwitchOrderOfPositions((ProjectPosition)first, (ProjectPosition)second);
        }

        /// <summary>
        /// Builds a new project from the new project view model's current input and returns it as
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateProjectFrom(object newProjectViewModel)
        {
            return ((NewProjectViewModel)newProjectViewModel).CreateProject();
        }

        /// <summary>
        /// PropertyChangedEventArgs.PropertyName may be null or empty, which by convention means
        /// that all properties changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadPropertyName(object args)
        {
            return ((PropertyChangedEventArgs)args).PropertyName;
        }

        /// <summary>
        /// Reads whether a model change affects the calculation, which can be used to decide if a
        /// result must be recomputed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadAffectsCalculation(object message)
        {
            return ((ModelChangedMessage)message).AffectsCalculation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadModelEntity(object message)
        {
            return ((ModelChangedMessage)message).ModelEntity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadChangedPropertyName(object message)
        {
            return ((ModelChangedMessage)message).PropertyName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SelectionCategory ReadSelectionCategory(object message)
        {
            return ((SelectionChangedMessage)message).SelectionCategory;
        }

        /// <summary>
        /// Returns the country's MfoEmail as object. IsWellFormedUri can check such a value before
        /// it is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadMfoEmail(object country)
        {
            return ((Country)country).MfoEmail;
        }

        /// <summary>
        /// Uri.IsWellFormedUriString returns false for null or malformed text; the kind argument
        /// says whether absolute, relative or either form is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWellFormedUri(object uri, UriKind kind)
        {
            return Uri.IsWellFormedUriString((string)uri, kind);
        }

        /// <summary>
        /// Loads a project from a file through the serializer and returns the project as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DeserializeProject(object serializer, object fileName)
        {
            return ((FensanorProjectSerializer)serializer).Deserialize((string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyDesignWithConcreteProofs(object position, bool value)
        {
            ((ProjectPosition)position).DesignWithConcreteProofs = value;
        }

        /// <summary>
        /// Adds the file name to the recently used list kept in the app settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RememberRecentlyUsedFile(object settings, object fileName)
        {
            ((FensanorAppSettings)settings).AddRecentlyUsedFile((string)fileName);
        }

        /// <summary>
        /// Reads whether a file dialog was accepted; ReadOperationFileName then supplies the chosen
        /// path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadPerformOperation(object args)
        {
            return ((FileOperationEventArgs)args).PerformOperation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadOperationFileName(object args)
        {
            return ((FileOperationEventArgs)args).FileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadTechDocsUrl(object country)
        {
            return ((Country)country).TechDocsUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadTenderTextsUrl(object country)
        {
            return ((Country)country).TenderTextsUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadPositionDescription(object position)
        {
            return ((ProjectPosition)position).Description;
        }

        /// <summary>
        /// Sets the display name on the position's view model; the view model must be a
        /// NamedEntityViewModel of ProjectPosition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyPositionDisplayName(object positionViewModel, object displayName)
        {
            ((NamedEntityViewModel<ProjectPosition>)positionViewModel).DisplayName = (string)displayName;
        }

        /// <summary>
        /// Returns the bool from RemovePosition, so the caller can tell whether the position was
        /// removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RemovePositionFromProject(object project, object position)
        {
            return ((FensanorProject)project).RemovePosition((ProjectPosition)position);
        }

        /// <summary>
        /// Counts positions through the Collection of position view models. An ObservableCollection
        /// of that element type derives from Collection and so passes the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountPositions(object positions)
        {
            return ((Collection<NamedEntityViewModel<ProjectPosition>>)positions).Count;
        }

        #endregion
    }
}
