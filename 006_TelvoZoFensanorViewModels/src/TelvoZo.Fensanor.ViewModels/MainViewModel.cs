/*
 * Keeps the main window's state for a project and its positions. Choosing a position rebuilds the
 * 3D viewport and every page view model for it, broadcasts the selection and refreshes the
 * warnings. Startup either opens a file or falls back to a default project. The add and
 * calculate-all commands ask for editor or confirmation input through events before they change
 * the project. A settings change picks the UI and report cultures, with fallbacks, and pushes the
 * display units into the shared measure converter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

using torronia.Toolkit.Localization;
using torronia.Toolkit.Measurement;

using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Services.ScopeChecks;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Visualization;
using TelvoZo.Fensanor.ViewModels.Events;
using TelvoZo.Fensanor.ViewModels.Messages;

namespace TelvoZo.Fensanor.ViewModels
{
    public partial class MainViewModel : ViewModelBase
    {
        #region Data properties
        public NamedEntityViewModel<ProjectPosition> SelectedProjectPosition
        {
            get
            {
                return selectedProjectPosition;
            }
            set
            {
                // Everything below runs only when Set returns true; the property-change
                // notification and the warning refresh run even when the new selection is null.
                if (Set(ref selectedProjectPosition, value, "SelectedProjectPosition"))
                {
                    // On a null selection the previous viewport and page view models stay in
                    // place; only the bindings and warnings are refreshed.
                    if (selectedProjectPosition != null)
                    {
                        // A fresh viewport is built for each selection, and its view is taken from
                        // the currently selected page so the 3D display matches the visible page.
                        Viewport3DViewModel = new Viewport3DViewModel(selectedProjectPosition.Entity, currentProject, repository, measureConverter);
                        Viewport3DViewModel.CurrentView = GetActiveView(selectedPageName);

                        // Page entries are replaced by key rather than added; the
                        // CurrentPageViewModel notification further down lets bindings pick up the
                        // new instances.
                        pageViewModels["pageProjectPosition"] = new ProjectPositionPageViewModel(selectedProjectPosition.Entity, currentProject, measureConverter);
                        pageViewModels["pageJointGeometry"] = CreateViewModel(selectedProjectPosition.Entity, currentProject, repository, measureConverter);
                        pageViewModels["pageConnection"] = new ConnectionPageViewModel(selectedProjectPosition.Entity, currentProject, repository, measureConverter);
                        pageViewModels["pageLoads"] = new LoadsPageViewModel(selectedProjectPosition.Entity, measureConverter);
                        pageViewModels["pageCalculation"] = new CalculationPageViewModel(selectedProjectPosition.Entity, currentProject, repository, measureConverter);

                        this.SendMessage<SelectionChangedMessage>(
                            "SelectionChanged",
                            new SelectionChangedMessage(this, SelectionCategory.ProjectPosition, selectedProjectPosition.Entity)
                        );
                    }
                    OnPropertyChanged("CurrentPageViewModel");
                    UpdateWarningMessages();

                    // Any guards the call to First, which throws on an empty sequence. This step
                    // must come after the viewport is rebuilt above, because it sets the section
                    // on that new instance.
                    if ((selectedProjectPosition != null) && selectedProjectPosition.Entity.ExpansionJoint.Sections.Any())
                    {
                        Viewport3DViewModel.SelectedJointSection = selectedProjectPosition.Entity.ExpansionJoint.Sections.First();
                    }
                }
            }
        }

        public Viewport3DViewModel Viewport3DViewModel
        {
            get
            {
                return viewport3DViewModel;
            }
            private set
            {
                Set(ref viewport3DViewModel, value, "Viewport3DViewModel");
            }
        }

        public string ViewTitle
        {
            get
            {
                if (projectFileName == null)
                {
                    return string.Format(
                        "{0} - Fensanor {1}",
                        LocalizationService.Instance.Localize("General.FileNameNewProject", "New Project"),
                        Assembly.GetExecutingAssembly().GetName().Version.ToString(3)
                    );
                }
                else
                {
                    return string.Format(
                        "{0} - Fensanor {1}",
                        Path.GetFileName(projectFileName),
                        Assembly.GetExecutingAssembly().GetName().Version.ToString(3)
                    );
                }
            }
        }

        public IEnumerable<IWarningMessageViewModel> WarningMessages
        {
            get
            {
                return warningMessages;
            }
            private set
            {
                Set(ref warningMessages, value, "WarningMessages");
            }
        }
        #endregion

        #region Methods

        public void Initialize(string initialProjectFileName)
        {
            if (!string.IsNullOrEmpty(initialProjectFileName))
            {
                // Opening can leave Project null, and in that case a default project is created so
                // the view model always ends up with a project.
                OnOpenProjectFile(initialProjectFileName);

                if (Project == null)
                {
                    Project = projectFactory.CreateDefaultProject(appSettings.DefaultCountry, new CompanyData(appSettings.DefaultCompanyData));
                }
            }
            else
            {
                Project = projectFactory.CreateDefaultProject(appSettings.DefaultCountry, new CompanyData(appSettings.DefaultCompanyData));
            }
        }
        #endregion

        #region Command methods

        private bool CanAddPosition(object o)
        {
            // Limits a project to 100 positions: with 99 the command is enabled, and with 100 it
            // is disabled.
            return currentProject != null &&
                   currentProject.Positions.Count() < 100;
        }
        private void AddProjectPosition(object o)
        {
            // Without a subscriber no editor can be shown, so nothing is added.
            if (AddingPosition == null)
            {
                return;
            }

            ShowEditorEventArgs eventArgs = new ShowEditorEventArgs();

            ProjectPositionTemplateEditorViewModel projectPositionTemplateEditorViewModel = new ProjectPositionTemplateEditorViewModel(currentProject.Country, repository, repository, measureConverter);
            eventArgs.ViewModel = projectPositionTemplateEditorViewModel;

            // The event is raised synchronously, and the handler reports the user's choice through
            // ApplyChanges on the same args object.
            AddingPosition(this, eventArgs);

            if (eventArgs.ApplyChanges)
            {
                ProjectPosition newProjectPosition = projectPositionTemplateEditorViewModel.CreateProjectPosition();
                currentProject.AddPosition(newProjectPosition);

                // The view model starts with an empty name, and UpdateProjectPositionNames then
                // assigns the names for all positions.
                positionViewModels.Add(new NamedEntityViewModel<ProjectPosition>(newProjectPosition, ""));
                UpdateProjectPositionNames();

                this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, currentProject, "Positions", false));

                OnPropertyChanged("ProjectPositions");

                // Selecting the new last entry runs the setter above, which builds the viewport
                // and pages for the new position.
                SelectedProjectPosition = positionViewModels.Last();
                OnScopeCheck(true);
            }
        }

        private bool CanCalculateAll(object o)
        {
            // All returns true for an empty sequence, so the command is enabled for a project
            // without positions.
            return currentProject != null &&
                   currentProject.Positions.All(IsPositionCalculable);
        }

        private void CalculateAll(object o)
        {
            ConfirmationRequestEventArgs eventArgs = new ConfirmationRequestEventArgs();
            eventArgs.CanCancel = true;
            eventArgs.Title = LocalizationService.Instance.Localize("MsgDialogCalculateAllConfirmation.Title", "Calculate all positions").ToString();
            eventArgs.Message = LocalizationService.Instance.Localize("MsgDialogCalculateAllConfirmation.Msg", "Do you really want to calculate all project positions? Manual element selections and custom dowel positions in project positions with calculated results will be lost.").ToString();

            // Confirmation is requested only if a listener exists and at least one position
            // already holds a result that would be overwritten. Otherwise the run is confirmed
            // automatically. If a handler neither cancels nor confirms, nothing is calculated.
            if ((ConfirmationRequested != null) && currentProject.Positions.Any(p => p.DesignResult != null))
            {
                ConfirmationRequested(this, eventArgs);

                if (eventArgs.IsCancelled)
                {
                    return;
                }
            }
            else
            {
                eventArgs.IsConfirmed = true;
            }

            if (eventArgs.IsConfirmed)
            {
                BusyMessage = LocalizationService.Instance.Localize("BusyMessage.Calculation", "Calculating. Please wait...").ToString();
                IsBusy = true;

                // The finally block clears the busy state even if the scope check or a calculation
                // throws.
                try
                {
                    // A failing scope check skips the whole calculation, and the project is then
                    // not marked as modified.
                    if (OnScopeCheck(false))
                    {
                        trackingService.LogCalculation();

                        CalculationService calcService = new CalculationService(repository);
                        calcService.Country = currentProject.Country;
                        calcService.MaxAllowedUtilization = currentProject.GetMaxAllowedUtilizationValue();
                        calcService.ReductionFactorConcreteMaterial = currentProject.ReductionFactorConcreteMaterial;

                        // Every result is assigned before any ModelChanged message is sent in the
                        // second loop, so listeners always see a fully recalculated project.
                        foreach (ProjectPosition pp in currentProject.Positions)
                        {
                            DesignResult res = calcService.Calculate(pp);
                            pp.DesignResult = res;
                        }

                        foreach (ProjectPosition pp in currentProject.Positions)
                        {
                            this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, pp, "DesignResult", false));
                        }

                        isProjectModified = true;
                    }
                }
                finally
                {
                    IsBusy = false;
                }

                // Runs after the busy state is cleared and also when the scope check blocked the
                // calculation.
                UpdateWarningMessages();
            }
        }

        private bool CanRemoveSelectedProjectPosition(object o)
        {
            // Removal needs a selected position with an entry in the scope check results. A null
            // result list, or one without Error severity, allows it, while a missing entry
            // disables the command.
            return (selectedProjectPosition != null) && (positionScopeCheckResults.ContainsKey(selectedProjectPosition.Entity)) && ((positionScopeCheckResults[selectedProjectPosition.Entity] == null) || (!positionScopeCheckResults[selectedProjectPosition.Entity].Any(rs => rs.Severity == ScopeCheckSeverity.Error)));
        }
        #endregion

        #region Event handler methods
        private void OnSettingsChanged(FensanorAppSettings o)
        {
            // An exact match in the offered cultures is used directly. Otherwise a culture with
            // the same two-letter language is tried: for example, a setting of de-AT could match a
            // listed de-DE. If neither matches, a fixed fallback culture is used.
            if (LocalizationService.Instance.Cultures.Contains(o.LanguageUi))
            {
                LocalizationService.Instance.CurrentCulture = o.LanguageUi;
            }
            else
            {
                // A null LanguageUi makes the predicate false for every culture, which leads to
                // the fallback.
                CultureInfo languageCulture = LocalizationService.Instance.Cultures.FirstOrDefault((ci) => o.LanguageUi != null && ci.TwoLetterISOLanguageName == o.LanguageUi.TwoLetterISOLanguageName);

                if (languageCulture != null)
                {
                    LocalizationService.Instance.CurrentCulture = languageCulture;
                }
                else
                {
                    LocalizationService.Instance.CurrentCulture = new CultureInfo(2057);
                }

                // The culture actually chosen is written back so the settings reflect what is in
                // effect.
                o.LanguageUi = LocalizationService.Instance.CurrentCulture;
            }

            // The report culture follows the same exact, then same-language, then fallback rule,
            // using the report localization provider instead of the UI service.
            if (localizationProvider.Cultures.Contains(o.LanguageReport))
            {
                localizationProvider.CurrentCulture = o.LanguageReport;
            }
            else
            {
                CultureInfo formatCulture = localizationProvider.Cultures.FirstOrDefault((ci) => o.LanguageReport != null && ci.TwoLetterISOLanguageName == o.LanguageReport.TwoLetterISOLanguageName);

                if (formatCulture != null)
                {
                    localizationProvider.CurrentCulture = formatCulture;
                }
                else
                {
                    localizationProvider.CurrentCulture = new CultureInfo(2057);
                }

                o.LanguageReport = localizationProvider.CurrentCulture;
            }

            // Precisions come from GetDefaultPrecision for each chosen unit. Short length,
            // deflection and moment of inertia get only a unit here, with no precision.
            measureConverter.LengthDisplayUnit = o.LengthDisplayUnit;
            measureConverter.LengthPrecision = FensanorAppSettings.GetDefaultPrecision(o.LengthDisplayUnit);
            measureConverter.ShortLengthDisplayUnit = o.ShortLengthDisplayUnit;
            measureConverter.DeflectionDisplayUnit = o.DeflectionDisplayUnit;
            measureConverter.AreaDisplayUnit = o.AreaDisplayUnit;
            measureConverter.AreaPrecision = FensanorAppSettings.GetDefaultPrecision(o.AreaDisplayUnit);
            measureConverter.ForceDisplayUnit = o.ForceDisplayUnit;
            measureConverter.ForcePrecision = FensanorAppSettings.GetDefaultPrecision(o.ForceDisplayUnit);
            measureConverter.ForcePerLengthDisplayUnit = o.ForcePerLengthDisplayUnit;
            measureConverter.ForcePerLengthPrecision = FensanorAppSettings.GetDefaultPrecision(o.ForcePerLengthDisplayUnit);
            measureConverter.MomentDisplayUnit = o.MomentDisplayUnit;
            measureConverter.MomentPrecision = FensanorAppSettings.GetDefaultPrecision(o.MomentDisplayUnit);
            measureConverter.StressDisplayUnit = o.StressDisplayUnit;
            measureConverter.StressPrecision = FensanorAppSettings.GetDefaultPrecision(o.StressDisplayUnit);
            measureConverter.SpecificWeightDisplayUnit = o.SpecificWeightDisplayUnit;
            measureConverter.SpecificWeightPrecision = FensanorAppSettings.GetDefaultPrecision(o.SpecificWeightDisplayUnit);
            measureConverter.MomentOfInertiaDisplayUnit = o.MomentOfInertiaDisplayUnit;
            // The moment-per-length unit is fixed and does not follow the settings.
            measureConverter.MomentPerLengthDisplayUnit = MomentPerLengthUnit.KilonewtonMetrePerMetre;

            // These notifications make bindings re-read the texts and converted values under the
            // new cultures and units.
            OnPropertyChanged("CountryName");
            OnPropertyChanged("CurrentPageViewModel");
            OnPropertyChanged("Viewport3DViewModel");
            OnPropertyChanged("ViewTitle");
        }
        #endregion
    }
}
