/*
 * Exposes the view's command properties, busy and report flags, and the current project with its
 * observable position list. Assigning Project rebuilds the position wrappers, reruns the scope
 * check, selects the first position, clears the modified flag and returns to the project-position
 * page. ProjectName and ProjectNumber write straight into the project, mark it modified and send a
 * "ModelChanged" message. Changing SelectedPageName switches the 3D viewport to the view type
 * mapped from the page name, and CreateViewModel chooses a geometry view model from the position's
 * runtime type.
 */
namespace TelvoZo.Fensanor.ViewModels
{
  using TelvoZo.Fensanor.Data;
  using TelvoZo.Fensanor.Entities;
  using TelvoZo.Fensanor.Services;
  using TelvoZo.Fensanor.ViewModels.Messages;
  using TelvoZo.Fensanor.Visualization;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Windows.Input;

  public partial class MainViewModel : ViewModelBase
  {
    /// <summary>
    /// Backing fields for the command properties below; every setter is private, so these are
    /// assigned only from inside MainViewModel.
    /// </summary>
    private ICommand newProjectCommand, openProjectCommand, saveProjectAsCommand, saveProjectCommand, addPositionCommand, clonePositionCommand, removePositionCommand, calculateAllPositionsCommand, calculatePositionCommand, editProjectSettingsCommand, openApprovalUrlCommand, openEmailCommand, openTechDocsUrlCommand, openTenderTextUrlCommand, exitCommand, createPositionDetailedReportCommand, createPositionReportCommand, createPositionShortReportCommand, createPositionDxfCommand, createProjectDetailedReportCommand, createProjectReportCommand, createProjectShortReportCommand, createProjectDxfCommand, createOrderListReportCommand, createBimCommand;

    public ICommand NewProjectCommand { get { return newProjectCommand; } private set { newProjectCommand = value; } }
    public ICommand OpenProjectCommand { get { return openProjectCommand; } private set { openProjectCommand = value; } }
    public ICommand SaveProjectAsCommand { get { return saveProjectAsCommand; } private set { saveProjectAsCommand = value; } }
    public ICommand SaveProjectCommand { get { return saveProjectCommand; } private set { saveProjectCommand = value; } }

    public ICommand AddPositionCommand { get { return addPositionCommand; } private set { addPositionCommand = value; } }
    public ICommand ClonePositionCommand { get { return clonePositionCommand; } private set { clonePositionCommand = value; } }
    public ICommand RemovePositionCommand { get { return removePositionCommand; } private set { removePositionCommand = value; } }

    public ICommand CalculateAllPositionsCommand { get { return calculateAllPositionsCommand; } private set { calculateAllPositionsCommand = value; } }
    public ICommand CalculatePositionCommand { get { return calculatePositionCommand; } private set { calculatePositionCommand = value; } }

    public ICommand EditProjectSettingsCommand { get { return editProjectSettingsCommand; } private set { editProjectSettingsCommand = value; } }

    public ICommand OpenApprovalUrlCommand { get { return openApprovalUrlCommand; } private set { openApprovalUrlCommand = value; } }
    public ICommand OpenEmailCommand { get { return openEmailCommand; } private set { openEmailCommand = value; } }
    public ICommand OpenTechDocsUrlCommand { get { return openTechDocsUrlCommand; } private set { openTechDocsUrlCommand = value; } }
    public ICommand OpenTenderTextUrlCommand { get { return openTenderTextUrlCommand; } private set { openTenderTextUrlCommand = value; } }

    public ICommand ExitCommand { get { return exitCommand; } private set { exitCommand = value; } }

    public ICommand CreatePositionDetailedReportCommand { get { return createPositionDetailedReportCommand; } private set { createPositionDetailedReportCommand = value; } }
    public ICommand CreatePositionReportCommand { get { return createPositionReportCommand; } private set { createPositionReportCommand = value; } }
    public ICommand CreatePositionShortReportCommand { get { return createPositionShortReportCommand; } private set { createPositionShortReportCommand = value; } }
    public ICommand CreatePositionDxfCommand { get { return createPositionDxfCommand; } private set { createPositionDxfCommand = value; } }
    public ICommand CreateProjectDetailedReportCommand { get { return createProjectDetailedReportCommand; } private set { createProjectDetailedReportCommand = value; } }
    public ICommand CreateProjectReportCommand { get { return createProjectReportCommand; } private set { createProjectReportCommand = value; } }
    public ICommand CreateProjectShortReportCommand { get { return createProjectShortReportCommand; } private set { createProjectShortReportCommand = value; } }
    public ICommand CreateProjectDxfCommand { get { return createProjectDxfCommand; } private set { createProjectDxfCommand = value; } }

    public ICommand CreateOrderListReportCommand { get { return createOrderListReportCommand; } private set { createOrderListReportCommand = value; } }

    public ICommand CreateBimCommand { get { return createBimCommand; } private set { createBimCommand = value; } }

    /// <summary>
    /// Goes through Set so bound controls are notified, but only this class can change the busy
    /// state.
    /// </summary>
    public bool IsBusy
    {
      get { return isBusy; }
      private set { Set(ref isBusy, value); }
    }

    /// <summary>
    /// Evaluated on each read and false while appSettings is null, so reading it before settings
    /// are loaded does not throw.
    /// </summary>
    public bool IsDetailedReportEnabled { get { return appSettings != null && appSettings.EnableDetailedReport; } }

    public bool IncludeTitlePageInReport
    {
      get { return includeTitlePageInReport; }
      set { Set(ref includeTitlePageInReport, value); }
    }

    /// <summary>
    /// The body runs only when Set reports a change, so reassigning the same project does not reset
    /// the selection or the modified flag.
    /// </summary>
    public FensanorProject Project
    {
      get { return currentProject; }
      private set
      {
        if (Set(ref currentProject, value))
        {
          // Both caches are emptied before the rebuild so no wrapper or check result from the
          // previous project survives; the new value must be non-null because its Positions are
          // enumerated next.
          positionScopeCheckResults.Clear();
          positionViewModels.Clear();
          foreach (var position in currentProject.Positions)
          {
            // Each position is wrapped with an empty name, and UpdateProjectPositionNames is
            // called only after the whole list exists.
            positionViewModels.Add(new NamedEntityViewModel<ProjectPosition>(position, ""));
          }
          UpdateProjectPositionNames();
          OnScopeCheck(false);
          // FirstOrDefault leaves the selection null when the project has no positions.
          SelectedProjectPosition = positionViewModels.FirstOrDefault();
          // Reset after the setup steps, so a freshly assigned project starts unmodified even if
          // those steps flagged a change.
          isProjectModified = false;
          SelectedPageName = "pageProjectPosition";
          // These properties read through Project rather than holding their own fields, so they
          // are raised by hand to refresh their bindings.
          OnPropertyChanged(nameof(ProjectName));
          OnPropertyChanged(nameof(ProjectNumber));
          OnPropertyChanged(nameof(CountryName));
        }
      }
    }

    public string ProjectFileName
    {
      get { return projectFileName; }
      // ViewTitle is raised only when the file name really changes.
      set { if (Set(ref projectFileName, value)) OnPropertyChanged(nameof(ViewTitle)); }
    }

    public string ProjectName
    {
      get { return Project != null ? Project.ProjectName : ""; }
      set
      {
        // Writes into the current Project through the lambda; unlike the getter this assumes
        // Project is non-null. A successful change marks the project modified and notifies other
        // listeners.
        if (Set(x => Project.ProjectName = x, Project.ProjectName, value, nameof(ProjectName)))
        {
          isProjectModified = true;
          SendMessage("ModelChanged", new ModelChangedMessage(this, Project, nameof(ProjectName), false));
        }
      }
    }

    public string ProjectNumber
    {
      get { return Project != null ? Project.ProjectNumber : ""; }
      set
      {
        // Same write-through pattern as ProjectName: on a real change the project is marked
        // modified and a "ModelChanged" message names this property.
        if (Set(x => Project.ProjectNumber = x, Project.ProjectNumber, value, nameof(ProjectNumber)))
        {
          isProjectModified = true;
          SendMessage("ModelChanged", new ModelChangedMessage(this, Project, nameof(ProjectNumber), false));
        }
      }
    }

    /// <summary>
    /// Always returns the same collection instance, so bindings follow the Clear and Add calls made
    /// in the Project setter.
    /// </summary>
    public ObservableCollection<NamedEntityViewModel<ProjectPosition>> ProjectPositions { get { return positionViewModels; } }

    public IEnumerable<RecentlyUsedFileViewModel> RecentlyUsedFiles
    {
      get
      {
        // Yields null instead of an empty list when no settings exist; otherwise a new list of
        // wrappers is built on every read.
        if (appSettings == null)
          return null;
        return appSettings.RecentlyUsedFiles.Select(x => new RecentlyUsedFileViewModel(x)).ToList();
      }
    }

    public string SelectedPageName
    {
      get { return selectedPageName; }
      set
      {
        if (Set(ref selectedPageName, value))
        {
          // The page view model is refreshed first, then the viewport gets a Select request and
          // finally its view type for the new page.
          OnPropertyChanged(nameof(CurrentPageViewModel));
          Viewport3DViewModel.RequestAction(Viewport3DActionType.Select);
          Viewport3DViewModel.ChangeViewType(GetActiveView(selectedPageName));
        }
      }
    }

    /// <summary>
    /// Maps a page name to a viewport view; for example "pageCalculation" gives Result, and any
    /// unlisted name, null included, falls back to ProjectPosition.
    /// </summary>
    private Viewport3DViewType GetActiveView(string page)
    {
      if (page == "pageProjectPosition")
        return Viewport3DViewType.ProjectPosition;

      if (page == "pageLoads")
        return Viewport3DViewType.Load;

      if (page == "pageConnection")
        return Viewport3DViewType.Connection;

      if (page == "pageJointGeometry")
        return Viewport3DViewType.JointGeometry;

      if (page == "pageCalculation")
        return Viewport3DViewType.Result;

      return Viewport3DViewType.ProjectPosition;
    }

    /// <summary>
    /// Picks the geometry view model with type patterns, the first matching case winning, and hands
    /// every one the same project, repository and converter.
    /// </summary>
    private ViewModelBase CreateViewModel(ProjectPosition position, FensanorProject project, IDowelSystemElementRepository dowelSystemElementRepository, MeasureConverter measureConverter)
    {
      switch (position)
      {
        case WallToEndOfWallPosition o:
          return new WallToEndOfWallGeometryViewModel(o, project, dowelSystemElementRepository, measureConverter);

        case WallToFaceOfWallPosition o:
          return new WallToFaceOfWallGeometryViewModel(o, project, dowelSystemElementRepository, measureConverter);

        case SlabToSlabPosition o:
          return new SlabToSlabGeometryViewModel(o, project, dowelSystemElementRepository, measureConverter);

        case SlabToWallPosition o:
          return new SlabToWallGeometryViewModel(o, project, dowelSystemElementRepository, measureConverter);

        case SlabToGirderPosition o:
          return new SlabToGirderGeometryViewModel(o, project, dowelSystemElementRepository, measureConverter);
      }
      // Reached for null or any position type without a case above, so each new installation type
      // needs its own case here.
      throw new InvalidOperationException("Unknown installation type");
    }
  }
}
