/*
 * Sets up the main view model's state when the program starts and builds the warning list for the
 * selected project position. The static constructor works out the file paths. The instance
 * constructor then opens the repository, loads settings if a settings file exists, and sets up
 * localization and a measure converter. After that it creates the services, empty collections,
 * commands and message handlers, and finally logs the startup. UpdateWarningMessages and
 * IsPositionCalculable both read the positionScopeCheckResults dictionary, which the constructor
 * creates, so neither can run before construction is complete.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Report;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Services.ScopeChecks;
using TelvoZo.Fensanor.ViewModels.Events;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Localization;
using torronia.Toolkit.Measurement;

namespace TelvoZo.Fensanor.ViewModels
{
    public partial class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Rebuilds the list from scratch on each call, in a fixed order: scope check results, then
        /// notes drawn from the design result, then the dead-load note. With no selected position,
        /// the list holds only the dead-load note.
        /// </summary>
        private void UpdateWarningMessages() 
        {
            List<IWarningMessageViewModel> warningMessages = new List<IWarningMessageViewModel>();
            IEnumerable<ScopeCheckResult> scopeCheckResults;

            // Null means "no results to show". It stays null when no position is selected or when
            // the position's dictionary entry is missing.
            scopeCheckResults = null;

            if (SelectedProjectPosition != null)
            {
                // Check if results are available
                if (positionScopeCheckResults.ContainsKey(SelectedProjectPosition.Entity) && 
                    positionScopeCheckResults[SelectedProjectPosition.Entity] != null)
                {
                    // An entry that exists but holds null is treated like a missing entry, so no
                    // scope check warnings are added.
                    scopeCheckResults = positionScopeCheckResults[SelectedProjectPosition.Entity];
                }
            }

            if (scopeCheckResults != null)
            {
                // Warnings from scope checks:
                foreach (var scopeCheckResult in scopeCheckResults)
                {
                    // Each result gets its own view model, which also receives the current project
                    // and the converter that turns base-unit values into display units.
                    warningMessages.Add(new ScopeCheckResultViewModel(scopeCheckResult, currentProject, measureConverter));
                }
            }

            // The remaining notes need a computed design result. A position without one gets only
            // the scope check and dead-load messages.
            if (SelectedProjectPosition != null && SelectedProjectPosition.Entity.DesignResult != null)
            {
                // Keeps dowel connections whose selected element is not a standard type for the
                // connection's total joint width in the project's country. Connections with no
                // selected element are skipped. Distinct means three connections that resolve to
                // the same element name produce one warning, not three.
                var specialTypeNames = SelectedProjectPosition.Entity.DesignResult.DowelConnectionResults
                    .Where(dcr => dcr.SelectedElementResult != null &&
                        !dcr.SelectedElementResult.DowelSystemElement.IsStandardJointWidth(dcr.DowelConnection.TotalJointWidth, currentProject.Country))
                    .Select(dcr => dcr.SelectedElementResult.DowelSystemElement.GetElementName(dcr.DowelConnection.TotalJointWidth, currentProject.Country))
                    .Distinct();

                foreach (var specialTypeName in specialTypeNames)
                {
                    // The localized text has one placeholder, which is filled with the element
                    // name. The second Localize argument is the fallback text.
                    warningMessages.Add(new WarningMessageViewModel(String.Format(
                        LocalizationService.Instance.Localize("WarningMessage.SpecialType",
                            "The selected element {0} is a special type. Please contact TELVOZO.").ToString(),
                        specialTypeName),
                        showTooltipWarningIcon: false));
                }

                // Adds a single warning no matter how many selected element results report saved
                // original positions.
                if (SelectedProjectPosition.Entity.DesignResult.DowelConnectionResults.Any(dcr => dcr.SelectedElementResult != null && dcr.SelectedElementResult.HasSavedOriginalPositions()))
                {
                    warningMessages.Add(new WarningMessageViewModel(LocalizationService.Instance.Localize(
                        "WarningMessage.UserDefinedDowelPositions",
                        "The dowel element spacings have to be checked.").ToString(),
                        showTooltipWarningIcon: false));
                }

                var expansionJoint = SelectedProjectPosition.Entity.ExpansionJoint;
                // If ExpansionJoint is null, the null-conditional yields a null count, and
                // comparing null with 1 is false, so no warning is added. A joint with exactly one
                // section also adds none.
                if (expansionJoint?.Sections.Count > 1)
                {
                    warningMessages.Add(new WarningMessageViewModel(LocalizationService.Instance.Localize(
                        "WarningMessage.JointSectionNoTransferOfLoads",
                        "The loads on a joint section for which no solution is found are not automatically transmitted to other joint sections.").ToString(),
                        showTooltipWarningIcon: false));
                }

                // This note is added only for the PlateToGirder installation type.
                if (SelectedProjectPosition.Entity.InstallationType == InstallationType.PlateToGirder)
                {
                    warningMessages.Add(new WarningMessageViewModel(LocalizationService.Instance.Localize(
                        "WarningMessage.SlabToGirderReinforcement",
                        "In the girder only the reinforcement for local load transmission is shown. The load transmission in the concrete element is to be verified by the structural engineer.").ToString(),
                        showTooltipWarningIcon: false));
                }
            }

            // This note is added unconditionally, so the list always contains at least one
            // message.
            warningMessages.Add(new WarningMessageViewModel(LocalizationService.Instance.Localize(
                "WarningMessage.DeadLoadNotTakenIntoAccount",
                "The calculation will be based on the entered loads only. The dead load of the concrete elements cannot be determined by the software.").ToString(),
                showTooltipWarningIcon: false));

            // The property receives a new list in one assignment; the previous list is not
            // changed.
            WarningMessages = warningMessages;
        }

        /// <summary>
        /// Initializes the paths of the settings file and the database files.
        /// </summary>
        static MainViewModel()
        {
            // Assembly.GetExecutingAssembly() is the assembly that contains this class, so both
            // database files are expected in its directory.
            _reportDatabaseFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Fensanor.mdb");
            _applicationDatabaseFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Fensanor.nlc");
            // The file lives under the user's application data folder, in nested folders. Only the
            // path is built here; no folder is created.
            SettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TelvoZo", "Fensanor", "FensanorSettings.xml");
        }

        /// <summary>
        /// Assigned once in the static constructor and shared by every instance.
        /// </summary>
        private static readonly string _reportDatabaseFile;
        private static readonly string _applicationDatabaseFile;

        /// <summary>
        /// Gets or sets the settings file (by default in the user's application data folder).
        /// </summary>
        public static string SettingsFile { get; set; }

        /// <summary>
        /// Creates the parts of the program: the catalogue, the settings, the localization, the measure converter,
        /// the project services, the commands and the message handlers.
        /// </summary>
        public MainViewModel()
        {
            // The repository is created first because the settings, the project factory, the
            // serializer and the scope check engine all take it as a dependency.
            repository = new FensanorRepository(_reportDatabaseFile, null);
            appSettings = new FensanorAppSettings(repository);
            // If the settings file is absent, appSettings keeps whatever its constructor set and
            // no error is raised.
            if (File.Exists(SettingsFile))
            {
                appSettings.LoadFromFile(SettingsFile);
            }

            // The global localization service and the instance field each get their own provider,
            // both over the application database file.
            LocalizationService.Instance.LocalizationProvider = new NlcLocalizationProvider(_applicationDatabaseFile);
            localizationProvider = new NlcLocalizationProvider(_applicationDatabaseFile);
            // the model's units: lengths in mm, forces in N
            measureConverter = new MeasureConverter { LengthBaseUnit = LengthUnit.Millimetre, AreaBaseUnit = AreaUnit.SqMillimetre, ForcePerLengthBaseUnit = ForcePerLengthUnit.NewtonPerMillimetre, MomentBaseUnit = MomentUnit.NewtonMillimetre, StressBaseUnit = StressUnit.NewtonPerSqMillimetre };
            // Called once here with the loaded settings. It runs after the localization provider
            // and the converter exist, and before the PropertyChanged subscription below.
            OnSettingsChanged(appSettings);

            projectFactory = new FensanorProjectFactory(repository);
            projectSerializer = new FensanorProjectSerializer(repository, repository, repository);
            scopeCheckEngine = ScopeCheckEngine.CreateStandardEngine(repository, repository);
            trackingService = new TrackingService(null);

            // These collections start empty. positionScopeCheckResults is indexed without a null
            // check in UpdateWarningMessages and IsPositionCalculable, so it must exist before
            // either runs.
            pageViewModels = new Dictionary<string, ViewModelBase>();
            positionViewModels = new ObservableCollection<NamedEntityViewModel<ProjectPosition>>();
            positionScopeCheckResults = new Dictionary<ProjectPosition, IEnumerable<ScopeCheckResult>>();

            // Each command pairs an execute method with a can-execute method where one is given;
            // commands built with a single method get no can-execute check here.
            NewProjectCommand = new RelayCommand(OpenCommandExecute);
            OpenProjectCommand = new RelayCommand(OnOpenProject);
            SaveProjectCommand = new RelayCommand(OnSaveProject, OnSaveProjectCanExecute);
            SaveProjectAsCommand = new RelayCommand(OnSaveProjectFileAs, OnSaveProjectFileCanExecute);
            AddPositionCommand = new RelayCommand(AddProjectPosition, CanAddPosition);
            ClonePositionCommand = new RelayCommand(ClonePositionCommandExecute, ClonePositionCommandCanExecute);
            RemovePositionCommand = new RelayCommand(OnRemoveProjectPosition, OnRemoveProjectPositionCanExecute);
            MovePositionUpCommand = new RelayCommand(MovePositionUpCommandExecute, MovePositionUpCommandCanExecute);
            MovePositionDownCommand = new RelayCommand(MovePositionDownCommandExecute, FirstPositionSelected);
            CalculateAllPositionsCommand = new RelayCommand(CalculateAll, CanCalculateAll);
            CalculatePositionCommand = new RelayCommand(CalculatePositionCommandExecute);
            EditProjectSettingsCommand = new RelayCommand(AddProjectPositionCommandExecute);
            OpenEmailCommand = new RelayCommand(OnSendProjectEmail, OnSendProjectEmailCanExecute);
            OpenTechDocsUrlCommand = new RelayCommand(OnOpenWebsite, OnOpenWebsiteCanExecute);
            OpenTenderTextUrlCommand = new RelayCommand(OnOpenSupportWebsite, OnOpenSupportWebsiteCanExecute);
            ExitCommand = new RelayCommand(CloseCommandExecute);
            CreatePositionReportCommand = new RelayCommand(FullReportCommand_Execute, FullReportCommand_CanExecute);
            CreatePositionShortReportCommand = new RelayCommand(ComplexSummaryReportCommand_ComplexSummaryOfQuantity_Execute, ComplexSummaryReportCommand_ComplexSummaryOfQuantity_CanExecute);
            // The lambda reads selectedProjectPosition when the command runs, not when it is
            // constructed. The command is enabled only when detailed reports are on and the full
            // report command can execute.
            CreatePositionDetailedReportCommand = new RelayCommand(o => CreateReport(new[] { selectedProjectPosition.Entity }, false, true), o => IsDetailedReportEnabled && FullReportCommand_CanExecute(o));
            CreateProjectReportCommand = new RelayCommand(SummaryReportCommand_VerificationProjectPositions_Execute, SummaryReportCommand_VerificationProjectPositions_CanExecute);
            CreateProjectShortReportCommand = new RelayCommand(SummaryReportCommand_CompleteProjectPositions_Execute, SummaryReportCommand_CompleteProjectPositions_CanExecute);
            // The project detailed report includes only positions with no error-level scope
            // results that also have a design result. For example, with three positions, where one
            // has an error and another has no design result, only one position goes into the
            // report.
            CreateProjectDetailedReportCommand = new RelayCommand(o => CreateReport(currentProject.Positions.Where(p => IsPositionCalculable(p) && p.DesignResult != null).ToArray(), false, true), o => IsDetailedReportEnabled && SummaryReportCommand_VerificationProjectPositions_CanExecute(o));
            CreateOrderListReportCommand = new RelayCommand(OrderListReportCommand_Execute, CreateReportCommandCanExecute);
            CreatePositionDxfCommand = new RelayCommand(DxfExportCommand_Execute, DxfExportCommand_CanExecute);

            // Model change and selection change messages are routed to their handlers from here
            // on.
            RegisterMessageHandler<ModelChangedMessage>(MessageTypes.ModelChanged, OnProjectModelChanged);
            RegisterMessageHandler<SelectionChangedMessage>(MessageTypes.SelectionChanged, OnSelectionChanged);
            appSettings.PropertyChanged += AppSettings_PropertyChanged;

            // Logged last, once every service, collection and command has been built.
            trackingService.LogApplicationStartup();
        }

        /// <summary>
        /// A position is calculated when its scope checks found no error.
        /// </summary>
        private bool IsPositionCalculable(ProjectPosition position)
        {
            // Short-circuit order guards the indexer: a missing key returns true before any lookup
            // happens. A null entry also gives true. Results of other severities give true, and a
            // single Error result gives false.
            return !positionScopeCheckResults.ContainsKey(position) || positionScopeCheckResults[position] == null || !positionScopeCheckResults[position].Any(o => o.Severity == ScopeCheckSeverity.Error);
        }
    }
}
