using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Events;
using TelvoZo.Fensanor.Services.ScopeChecks;
using torronia.Toolkit.Localization;

namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>
    /// defines the view model for the main fensanor view.
    /// </summary>
    public partial class MainViewModel : ViewModelBase
    {
        private AppSettingsViewModel appSettingsViewModel;
        FensanorAppSettings txKXf0Voba;
        private string busyMessage;
        private bool M9vXtSydYW;
        bool isDisposed;
        private ILocalizationProvider nmNXTV8PIy;
        private MeasureConverter gNsXMo34Ef;
        private Dictionary<string, ViewModelBase> PH9X2VQ8dl;
        private FensanorProject b8eXe3mwH2;
        private FensanorProjectFactory wcXXpfsCxk;
        private FensanorProjectSerializer pwDXwYNRcK;
        private string kYlX3JYxoe;
        private bool reloadFlag;
        private ObservableCollection<NamedEntityViewModel<ProjectPosition>> FqTXYiSbLE;
        private FensanorRepository RScXmEC7dp;
        private ILocalizationProvider resourceProvider;
        private ScopeCheckEngine a83X1Dk7yv;
        private Dictionary<ProjectPosition, IEnumerable<ScopeCheckResult>> ALQXRgEBTx;
        private string UAHXZgRdU4;
        private NamedEntityViewModel<ProjectPosition> koCXUR46TY;
        private IEnumerable<IWarningMessageViewModel> oeBXGfVbVA;
        Viewport3DViewModel LqRXL9OXaU;
        TrackingService JQNXoDoi3Y;
        private bool gpkXVgnMrC;
        private bool RiqX6qih5o;

        public event EventHandler<ShowEditorEventArgs> AddingPosition;

        public event EventHandler<EventArgs> Closing;

        public event EventHandler<ConfirmationRequestEventArgs> ConfirmationRequested;

        public event EventHandler<ShowEditorEventArgs> CreatingProject;

        public event EventHandler<CreateReportEventArgs> CreatingReport;

        public event EventHandler<ErrorEventArgs> ErrorOccured;

        public event EventHandler<ShowEditorEventArgs> EditingProjectSettings;

        public event EventHandler<CreateReportEventArgs> ExportingDxf;

        public event EventHandler<FileOperationEventArgs> OpeningProject;

        public event EventHandler<FileOperationEventArgs> SavingProject;

        /// <summary>
        /// gets viewmodel for appSettings
        /// </summary>
        public AppSettingsViewModel AppSettingsViewModel
        {
            get
            {
                if (appSettingsViewModel == null)
                {
                    appSettingsViewModel = new AppSettingsViewModel(txKXf0Voba, RScXmEC7dp);
                }
                return appSettingsViewModel;
            }
        }

        /// <summary>
        /// gets a string to show busy info to the user.
        /// </summary>
        public string BusyMessage
        {
            get => busyMessage;
            private set => Set(ref busyMessage, value);
        }

        /// <summary>
        /// gets the name of current country
        /// </summary>
        public string CountryName
        {
            get => b8eXe3mwH2.Country.Name;
        }

        /// <summary>
        /// gets the current page to show
        /// </summary>
        public ViewModelBase CurrentPageViewModel
        {
            get
            {
                if (PH9X2VQ8dl.ContainsKey(UAHXZgRdU4))
                {
                    return PH9X2VQ8dl[UAHXZgRdU4];
                }
                return null;
            }
        }

        /// <summary>
        /// gets the command to move the current position down
        /// </summary>
        public ICommand MovePositionDownCommand { get; private set; }

        /// <summary>
        /// gets the command to move the current position up
        /// </summary>
        public ICommand MovePositionUpCommand { get; private set; }
    }
}
