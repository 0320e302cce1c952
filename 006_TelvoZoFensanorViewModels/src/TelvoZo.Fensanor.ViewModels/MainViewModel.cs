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
                        Viewport3DViewModel.CurrentView = ViewDirection(UAHXZgRdU4);

                        PH9X2VQ8dl["pageProjectPosition"] = new ProjectPositionPageViewModel(koCXUR46TY.Entity, b8eXe3mwH2, gNsXMo34Ef);
                        PH9X2VQ8dl["pageJointGeometry"] = CreateGeometryPageViewModel(koCXUR46TY.Entity, b8eXe3mwH2, RScXmEC7dp, gNsXMo34Ef);
                        PH9X2VQ8dl["pageConnection"] = new ConnectionPageViewModel(koCXUR46TY.Entity, b8eXe3mwH2, RScXmEC7dp, gNsXMo34Ef);
                        PH9X2VQ8dl["pageLoads"] = new LoadsPageViewModel(koCXUR46TY.Entity, gNsXMo34Ef);
                        PH9X2VQ8dl["pageCalculation"] = new CalculationPageViewModel(koCXUR46TY.Entity, b8eXe3mwH2, RScXmEC7dp, gNsXMo34Ef);

                        this.SendMessage<SelectionChangedMessage>(
                            "SelectionChanged",
                            new SelectionChangedMessage(this, SelectionCategory.ProjectPosition, koCXUR46TY.Entity)
                        );
                    }
                    OnPropertyChanged("CurrentPageViewModel");
                    OnValidateDesignChanged();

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
                        LocalizationService.Instance.Translate("General.FileNameNewProject", "New Project"),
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
                LoadProject(initialProjectFileName);

                if (Project == null)
                {
                    Project = wcXXpfsCxk.CreateProject(txKXf0Voba.Country, new CompanyData(txKXf0Voba.Company));
                }
            }
            else
            {
                Project = wcXXpfsCxk.CreateProject(txKXf0Voba.Country, new CompanyData(txKXf0Voba.Company));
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
            if (q6xX8MmMYE == null)
            {
                return;
            }

            ShowEditorEventArgs eventArgs = new ShowEditorEventArgs();

            ProjectPositionTemplateEditorViewModel projectPositionTemplateEditorViewModel = new ProjectPositionTemplateEditorViewModel(b8eXe3mwH2.Country, RScXmEC7dp, RScXmEC7dp, gNsXMo34Ef);
            eventArgs.Model = projectPositionTemplateEditorViewModel;

            q6xX8MmMYE(this, eventArgs);

            if (eventArgs.DialogResult)
            {
                ProjectPosition newProjectPosition = projectPositionTemplateEditorViewModel.CreateNewProjectPosition();
                b8eXe3mwH2.AddPosition(newProjectPosition);

                FqTXYiSbLE.Add(new NamedEntityViewModel<ProjectPosition>(newProjectPosition, ""));
                OnProjectPositionsChanged();

                this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, b8eXe3mwH2, "Positions", false));

                OnPropertyChanged("ProjectPositions");

                SelectedProjectPosition = FqTXYiSbLE.Last();
                ValidateProject(true);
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
            eventArgs.Title = LocalizationService.Instance.Translate("MsgDialogCalculateAllConfirmation.Title", "Calculate all positions").ToString();
            eventArgs.Message = LocalizationService.Instance.Translate("MsgDialogCalculateAllConfirmation.Msg", "Do you really want to calculate all project positions? Manual element selections and custom dowel positions in project positions with calculated results will be lost.").ToString();

            if ((cEDXnRxtAG != null) && b8eXe3mwH2.Positions.Any(p => p.DesignResult != null))
            {
                cEDXnRxtAG(this, eventArgs);

                if (eventArgs.Cancelled)
                {
                    return;
                }
            }
            else
            {
                eventArgs.DialogResult = true;
            }

            if (eventArgs.DialogResult)
            {
                BusyMessage = LocalizationService.Instance.Translate("BusyMessage.Calculation", "Calculating. Please wait...").ToString();
                IsBusy = true;

                try
                {
                    if (ValidateProject(false))
                    {
                        JQNXoDoi3Y.TrackCalculation();

                        CalculationService calcService = new CalculationService(RScXmEC7dp);
                        calcService.CalculatePositionDowelHoleParameters(b8eXe3mwH2.Country);
                        calcService.SetDesignSettings(b8eXe3mwH2.DesignSettings);
                        calcService.SetSafetyFactors(b8eXe3mwH2.SafetyFactors);

                        foreach (ProjectPosition pp in b8eXe3mwH2.Positions)
                        {
                            DesignResult res = calcService.DesignProjectPosition(pp);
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

                OnValidateDesignChanged();
            }
        }

        private bool CanRemoveSelectedProjectPosition(object o)
        {
            return (koCXUR46TY != null) && (ALQXRgEBTx.ContainsKey(koCXUR46TY.Entity)) && ((ALQXRgEBTx[koCXUR46TY.Entity] == null) || (!ALQXRgEBTx[koCXUR46TY.Entity].Any(rs => rs.CheckResult == ResultCode.Fail)));
        }
        #endregion

        #region Event handler methods
        private void OnSettingsChanged(FensanorAppSettings o)
        {
            if (LocalizationService.Instance.Cultures.Contains(o.LanguageCulture))
            {
                LocalizationService.Instance.CurrentCulture = o.LanguageCulture;
            }
            else
            {
                CultureInfo languageCulture = LocalizationService.Instance.Cultures.FirstOrDefault((ci) => o.LanguageCulture != null && ci.TwoLetterISOLanguageName == o.LanguageCulture.TwoLetterISOLanguageName);

                if (languageCulture != null)
                {
                    LocalizationService.Instance.CurrentCulture = languageCulture;
                }
                else
                {
                    LocalizationService.Instance.CurrentCulture = new CultureInfo(2057);
                }

                o.LanguageCulture = LocalizationService.Instance.CurrentCulture;
            }

            if (nmNXTV8PIy.Cultures.Contains(o.FormatCulture))
            {
                nmNXTV8PIy.CurrentCulture = o.FormatCulture;
            }
            else
            {
                CultureInfo formatCulture = nmNXTV8PIy.Cultures.FirstOrDefault((ci) => o.FormatCulture != null && ci.TwoLetterISOLanguageName == o.FormatCulture.TwoLetterISOLanguageName);

                if (formatCulture != null)
                {
                    nmNXTV8PIy.CurrentCulture = formatCulture;
                }
                else
                {
                    nmNXTV8PIy.CurrentCulture = new CultureInfo(2057);
                }

                o.FormatCulture = nmNXTV8PIy.CurrentCulture;
            }

            gNsXMo34Ef.LengthUnit = o.LengthUnit;
            gNsXMo34Ef.AreaUnit = o.LengthUnit.ToAreaUnit();
            gNsXMo34Ef.SectionUnit = o.SectionUnit;
            gNsXMo34Ef.SectionModulusUnit = o.SectionUnit.ToSectionModulusUnit();
            gNsXMo34Ef.ForceUnit = o.ForceUnit;
            gNsXMo34Ef.ForcePerLengthUnit = o.ForceUnit.ToForcePerLengthUnit();
            gNsXMo34Ef.MomentUnit = o.MomentUnit;
            gNsXMo34Ef.MomentPerAngleUnit = o.MomentUnit.ToMomentPerAngleUnit();
            gNsXMo34Ef.StressUnit = o.StressUnit;
            gNsXMo34Ef.ModulusUnit = o.StressUnit.ToModulusUnit();
            gNsXMo34Ef.TemperatureUnit = o.TemperatureUnit;
            gNsXMo34Ef.ThermalExpansionUnit = o.TemperatureUnit.ToThermalExpansionUnit();
            gNsXMo34Ef.AngleUnit = o.AngleUnit;
            gNsXMo34Ef.RotationUnit = o.AngleUnit.ToRotationUnit();
            gNsXMo34Ef.MomentPerLengthUnit = MomentPerLengthUnit.KilonewtonMeterPerMeter;

            OnPropertyChanged("CountryName");
            OnPropertyChanged("CurrentPageViewModel");
            OnPropertyChanged("Viewport3DViewModel");
            OnPropertyChanged("ViewTitle");
        }
        #endregion
    }
}
