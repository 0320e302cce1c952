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
                return koCXUR46TY;
            }
            set
            {
                if (Set(ref koCXUR46TY, value, "SelectedProjectPosition"))
                {
                    if (koCXUR46TY != null)
                    {
                        Viewport3DViewModel = new Viewport3DViewModel(koCXUR46TY.Entity, b8eXe3mwH2, RScXmEC7dp, gNsXMo34Ef);
                        Viewport3DViewModel.CurrentView = GetActiveView(UAHXZgRdU4);

                        PH9X2VQ8dl["pageProjectPosition"] = new ProjectPositionPageViewModel(koCXUR46TY.Entity, b8eXe3mwH2, gNsXMo34Ef);
                        PH9X2VQ8dl["pageJointGeometry"] = CreateViewModel(koCXUR46TY.Entity, b8eXe3mwH2, RScXmEC7dp, gNsXMo34Ef);
                        PH9X2VQ8dl["pageConnection"] = new ConnectionPageViewModel(koCXUR46TY.Entity, b8eXe3mwH2, RScXmEC7dp, gNsXMo34Ef);
                        PH9X2VQ8dl["pageLoads"] = new LoadsPageViewModel(koCXUR46TY.Entity, gNsXMo34Ef);
                        PH9X2VQ8dl["pageCalculation"] = new CalculationPageViewModel(koCXUR46TY.Entity, b8eXe3mwH2, RScXmEC7dp, gNsXMo34Ef);

                        this.SendMessage<SelectionChangedMessage>(
                            "SelectionChanged",
                            new SelectionChangedMessage(this, SelectionCategory.ProjectPosition, koCXUR46TY.Entity)
                        );
                    }
                    OnPropertyChanged("CurrentPageViewModel");
                    UpdateWarningMessages();

                    if ((koCXUR46TY != null) && koCXUR46TY.Entity.ExpansionJoint.Sections.Any())
                    {
                        Viewport3DViewModel.SelectedJointSection = koCXUR46TY.Entity.ExpansionJoint.Sections.First();
                    }
                }
            }
        }

        public Viewport3DViewModel Viewport3DViewModel
        {
            get
            {
                return LqRXL9OXaU;
            }
            private set
            {
                Set(ref LqRXL9OXaU, value, "Viewport3DViewModel");
            }
        }

        public string ViewTitle
        {
            get
            {
                if (kYlX3JYxoe == null)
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
                        Path.GetFileName(kYlX3JYxoe),
                        Assembly.GetExecutingAssembly().GetName().Version.ToString(3)
                    );
                }
            }
        }

        public IEnumerable<IWarningMessageViewModel> WarningMessages
        {
            get
            {
                return oeBXGfVbVA;
            }
            private set
            {
                Set(ref oeBXGfVbVA, value, "WarningMessages");
            }
        }
        #endregion

        #region Methods

        public void Initialize(string initialProjectFileName)
        {
            if (!string.IsNullOrEmpty(initialProjectFileName))
            {
                OnOpenProjectFile(initialProjectFileName);

                if (Project == null)
                {
                    Project = wcXXpfsCxk.CreateDefaultProject(txKXf0Voba.DefaultCountry, new CompanyData(txKXf0Voba.DefaultCompanyData));
                }
            }
            else
            {
                Project = wcXXpfsCxk.CreateDefaultProject(txKXf0Voba.DefaultCountry, new CompanyData(txKXf0Voba.DefaultCompanyData));
            }
        }
        #endregion

        #region Command methods

        private bool CanAddPosition(object o)
        {
            return b8eXe3mwH2 != null &&
                   b8eXe3mwH2.Positions.Count() < 100;
        }
        private void AddProjectPosition(object o)
        {
            if (AddingPosition == null)
            {
                return;
            }

            ShowEditorEventArgs eventArgs = new ShowEditorEventArgs();

            ProjectPositionTemplateEditorViewModel projectPositionTemplateEditorViewModel = new ProjectPositionTemplateEditorViewModel(b8eXe3mwH2.Country, RScXmEC7dp, RScXmEC7dp, gNsXMo34Ef);
            eventArgs.ViewModel = projectPositionTemplateEditorViewModel;

            AddingPosition(this, eventArgs);

            if (eventArgs.ApplyChanges)
            {
                ProjectPosition newProjectPosition = projectPositionTemplateEditorViewModel.CreateProjectPosition();
                b8eXe3mwH2.AddPosition(newProjectPosition);

                FqTXYiSbLE.Add(new NamedEntityViewModel<ProjectPosition>(newProjectPosition, ""));
                UpdateProjectPositionNames();

                this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, b8eXe3mwH2, "Positions", false));

                OnPropertyChanged("ProjectPositions");

                SelectedProjectPosition = FqTXYiSbLE.Last();
                OnScopeCheck(true);
            }
        }

        private bool CanCalculateAll(object o)
        {
            return b8eXe3mwH2 != null &&
                   b8eXe3mwH2.Positions.All(IsPositionCalculable);
        }

        private void CalculateAll(object o)
        {
            ConfirmationRequestEventArgs eventArgs = new ConfirmationRequestEventArgs();
            eventArgs.CanCancel = true;
            eventArgs.Title = LocalizationService.Instance.Localize("MsgDialogCalculateAllConfirmation.Title", "Calculate all positions").ToString();
            eventArgs.Message = LocalizationService.Instance.Localize("MsgDialogCalculateAllConfirmation.Msg", "Do you really want to calculate all project positions? Manual element selections and custom dowel positions in project positions with calculated results will be lost.").ToString();

            if ((ConfirmationRequested != null) && b8eXe3mwH2.Positions.Any(p => p.DesignResult != null))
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

                try
                {
                    if (OnScopeCheck(false))
                    {
                        JQNXoDoi3Y.LogCalculation();

                        CalculationService calcService = new CalculationService(RScXmEC7dp);
                        calcService.Country = b8eXe3mwH2.Country;
                        calcService.MaxAllowedUtilization = b8eXe3mwH2.GetMaxAllowedUtilizationValue();
                        calcService.ReductionFactorConcreteMaterial = b8eXe3mwH2.ReductionFactorConcreteMaterial;

                        foreach (ProjectPosition pp in b8eXe3mwH2.Positions)
                        {
                            DesignResult res = calcService.Calculate(pp);
                            pp.DesignResult = res;
                        }

                        foreach (ProjectPosition pp in b8eXe3mwH2.Positions)
                        {
                            this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, pp, "DesignResult", false));
                        }

                        gpkXVgnMrC = true;
                    }
                }
                finally
                {
                    IsBusy = false;
                }

                UpdateWarningMessages();
            }
        }

        private bool CanRemoveSelectedProjectPosition(object o)
        {
            return (koCXUR46TY != null) && (ALQXRgEBTx.ContainsKey(koCXUR46TY.Entity)) && ((ALQXRgEBTx[koCXUR46TY.Entity] == null) || (!ALQXRgEBTx[koCXUR46TY.Entity].Any(rs => rs.Severity == ScopeCheckSeverity.Error)));
        }
        #endregion

        #region Event handler methods
        private void OnSettingsChanged(FensanorAppSettings o)
        {
            if (LocalizationService.Instance.Cultures.Contains(o.LanguageUi))
            {
                LocalizationService.Instance.CurrentCulture = o.LanguageUi;
            }
            else
            {
                CultureInfo languageCulture = LocalizationService.Instance.Cultures.FirstOrDefault((ci) => o.LanguageUi != null && ci.TwoLetterISOLanguageName == o.LanguageUi.TwoLetterISOLanguageName);

                if (languageCulture != null)
                {
                    LocalizationService.Instance.CurrentCulture = languageCulture;
                }
                else
                {
                    LocalizationService.Instance.CurrentCulture = new CultureInfo(2057);
                }

                o.LanguageUi = LocalizationService.Instance.CurrentCulture;
            }

            if (nmNXTV8PIy.Cultures.Contains(o.LanguageReport))
            {
                nmNXTV8PIy.CurrentCulture = o.LanguageReport;
            }
            else
            {
                CultureInfo formatCulture = nmNXTV8PIy.Cultures.FirstOrDefault((ci) => o.LanguageReport != null && ci.TwoLetterISOLanguageName == o.LanguageReport.TwoLetterISOLanguageName);

                if (formatCulture != null)
                {
                    nmNXTV8PIy.CurrentCulture = formatCulture;
                }
                else
                {
                    nmNXTV8PIy.CurrentCulture = new CultureInfo(2057);
                }

                o.LanguageReport = nmNXTV8PIy.CurrentCulture;
            }

            gNsXMo34Ef.LengthDisplayUnit = o.LengthDisplayUnit;
            gNsXMo34Ef.LengthPrecision = FensanorAppSettings.GetDefaultPrecision(o.LengthDisplayUnit);
            gNsXMo34Ef.ShortLengthDisplayUnit = o.ShortLengthDisplayUnit;
            gNsXMo34Ef.DeflectionDisplayUnit = o.DeflectionDisplayUnit;
            gNsXMo34Ef.AreaDisplayUnit = o.AreaDisplayUnit;
            gNsXMo34Ef.AreaPrecision = FensanorAppSettings.GetDefaultPrecision(o.AreaDisplayUnit);
            gNsXMo34Ef.ForceDisplayUnit = o.ForceDisplayUnit;
            gNsXMo34Ef.ForcePrecision = FensanorAppSettings.GetDefaultPrecision(o.ForceDisplayUnit);
            gNsXMo34Ef.ForcePerLengthDisplayUnit = o.ForcePerLengthDisplayUnit;
            gNsXMo34Ef.ForcePerLengthPrecision = FensanorAppSettings.GetDefaultPrecision(o.ForcePerLengthDisplayUnit);
            gNsXMo34Ef.MomentDisplayUnit = o.MomentDisplayUnit;
            gNsXMo34Ef.MomentPrecision = FensanorAppSettings.GetDefaultPrecision(o.MomentDisplayUnit);
            gNsXMo34Ef.StressDisplayUnit = o.StressDisplayUnit;
            gNsXMo34Ef.StressPrecision = FensanorAppSettings.GetDefaultPrecision(o.StressDisplayUnit);
            gNsXMo34Ef.SpecificWeightDisplayUnit = o.SpecificWeightDisplayUnit;
            gNsXMo34Ef.SpecificWeightPrecision = FensanorAppSettings.GetDefaultPrecision(o.SpecificWeightDisplayUnit);
            gNsXMo34Ef.MomentOfInertiaDisplayUnit = o.MomentOfInertiaDisplayUnit;
            gNsXMo34Ef.MomentPerLengthDisplayUnit = MomentPerLengthUnit.KilonewtonMetrePerMetre;

            OnPropertyChanged("CountryName");
            OnPropertyChanged("CurrentPageViewModel");
            OnPropertyChanged("Viewport3DViewModel");
            OnPropertyChanged("ViewTitle");
        }
        #endregion
    }
}
