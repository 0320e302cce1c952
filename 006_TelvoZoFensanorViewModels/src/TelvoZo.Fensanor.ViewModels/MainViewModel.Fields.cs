/*
 * holds the state, events and some properties of the main view model, a partial class whose other
 * members live elsewhere. The view is told what to do through events such as OpeningProject,
 * SavingProject or ErrorOccured, each with its own argument type. AppSettingsViewModel is built on
 * first read from the appSettings and repository fields, CurrentPageViewModel looks up the page
 * dictionary by selectedPageName, and CountryName reads through currentProject, so those fields
 * need values before these properties are read.
 */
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
        FensanorAppSettings appSettings;
        private string busyMessage;
        private bool isBusy;
        bool isDisposed;
        private ILocalizationProvider localizationProvider;
        private MeasureConverter measureConverter;
        /// <summary>
        /// pages keyed by name; CurrentPageViewModel returns null when selectedPageName has no
        /// entry here.
        /// </summary>
        private Dictionary<string, ViewModelBase> pageViewModels;
        private FensanorProject currentProject;
        private FensanorProjectFactory projectFactory;
        private FensanorProjectSerializer projectSerializer;
        private string projectFileName;
        private bool reloadFlag;
        private ObservableCollection<NamedEntityViewModel<ProjectPosition>> positionViewModels;
        private FensanorRepository repository;
        private ILocalizationProvider resourceProvider;
        private ScopeCheckEngine scopeCheckEngine;
        private Dictionary<ProjectPosition, IEnumerable<ScopeCheckResult>> positionScopeCheckResults;
        private string selectedPageName;
        private NamedEntityViewModel<ProjectPosition> selectedProjectPosition;
        private IEnumerable<IWarningMessageViewModel> warningMessages;
        Viewport3DViewModel viewport3DViewModel;
        TrackingService trackingService;
        private bool isProjectModified;
        private bool includeTitlePageInReport;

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
                // built once and then cached, so if appSettings or repository are later replaced,
                // the existing instance keeps the objects it was created with.
                if (appSettingsViewModel == null)
                {
                    appSettingsViewModel = new AppSettingsViewModel(appSettings, repository);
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
            // the setter is private, so only this class changes the message; it goes through Set
            // from ViewModelBase rather than assigning the field directly.
            private set => Set(ref busyMessage, value);
        }

        /// <summary>
        /// gets the name of current country
        /// </summary>
        public string CountryName
        {
            // reads through currentProject and its Country, so it throws a NullReferenceException
            // while either is null.
            get => currentProject.Country.Name;
        }

        /// <summary>
        /// gets the current page to show
        /// </summary>
        public ViewModelBase CurrentPageViewModel
        {
            get
            {
                // Dictionary.ContainsKey throws ArgumentNullException for a null key, so
                // selectedPageName must be set first; an unknown name gives null instead of a
                // KeyNotFoundException.
                if (pageViewModels.ContainsKey(selectedPageName))
                {
                    return pageViewModels[selectedPageName];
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
