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
    private ICommand gKn9HUOFes, Gov9X7fHQi, gBI99isDsV, G6D9kyVrgK, y599FYO7EU, krJ9S1j912, uvh97x5UVj, yfU9OE2VUA, Kfa9P8Kbrt, X3W9KcUEAp, Cat9WpCKIe, stO9yEWrOC, qdm9cWewqA, Y2y9gKuSqk, PME9aB3V6X, jl89xugWEa, QWP9BmgNPs, wAl90TsybW, JrV9QMKfMD, nrP9sE7GLn, Vxn9J3csRB, Xb09j2iC1F, pWZ9r3ehoa, AVg9bKJLdA, tMs9uCaERU;

    public ICommand NewProjectCommand { get { return gKn9HUOFes; } private set { gKn9HUOFes = value; } }
    public ICommand OpenProjectCommand { get { return Gov9X7fHQi; } private set { Gov9X7fHQi = value; } }
    public ICommand SaveProjectAsCommand { get { return gBI99isDsV; } private set { gBI99isDsV = value; } }
    public ICommand SaveProjectCommand { get { return G6D9kyVrgK; } private set { G6D9kyVrgK = value; } }

    public ICommand AddPositionCommand { get { return y599FYO7EU; } private set { y599FYO7EU = value; } }
    public ICommand ClonePositionCommand { get { return krJ9S1j912; } private set { krJ9S1j912 = value; } }
    public ICommand RemovePositionCommand { get { return uvh97x5UVj; } private set { uvh97x5UVj = value; } }

    public ICommand CalculateAllPositionsCommand { get { return yfU9OE2VUA; } private set { yfU9OE2VUA = value; } }
    public ICommand CalculatePositionCommand { get { return Kfa9P8Kbrt; } private set { Kfa9P8Kbrt = value; } }

    public ICommand EditProjectSettingsCommand { get { return X3W9KcUEAp; } private set { X3W9KcUEAp = value; } }

    public ICommand OpenApprovalUrlCommand { get { return Cat9WpCKIe; } private set { Cat9WpCKIe = value; } }
    public ICommand OpenEmailCommand { get { return stO9yEWrOC; } private set { stO9yEWrOC = value; } }
    public ICommand OpenTechDocsUrlCommand { get { return qdm9cWewqA; } private set { qdm9cWewqA = value; } }
    public ICommand OpenTenderTextUrlCommand { get { return Y2y9gKuSqk; } private set { Y2y9gKuSqk = value; } }

    public ICommand ExitCommand { get { return PME9aB3V6X; } private set { PME9aB3V6X = value; } }

    public ICommand CreatePositionDetailedReportCommand { get { return jl89xugWEa; } private set { jl89xugWEa = value; } }
    public ICommand CreatePositionReportCommand { get { return QWP9BmgNPs; } private set { QWP9BmgNPs = value; } }
    public ICommand CreatePositionShortReportCommand { get { return wAl90TsybW; } private set { wAl90TsybW = value; } }
    public ICommand CreatePositionDxfCommand { get { return JrV9QMKfMD; } private set { JrV9QMKfMD = value; } }
    public ICommand CreateProjectDetailedReportCommand { get { return nrP9sE7GLn; } private set { nrP9sE7GLn = value; } }
    public ICommand CreateProjectReportCommand { get { return Vxn9J3csRB; } private set { Vxn9J3csRB = value; } }
    public ICommand CreateProjectShortReportCommand { get { return Xb09j2iC1F; } private set { Xb09j2iC1F = value; } }
    public ICommand CreateProjectDxfCommand { get { return pWZ9r3ehoa; } private set { pWZ9r3ehoa = value; } }

    public ICommand CreateOrderListReportCommand { get { return AVg9bKJLdA; } private set { AVg9bKJLdA = value; } }

    public ICommand CreateBimCommand { get { return tMs9uCaERU; } private set { tMs9uCaERU = value; } }

    public bool IsBusy
    {
      get { return M9vXtSydYW; }
      private set { Set(ref M9vXtSydYW, value); }
    }

    public bool IsDetailedReportEnabled { get { return txKXf0Voba != null && txKXf0Voba.EnableDetailedReport; } }

    public bool IncludeTitlePageInReport
    {
      get { return RiqX6qih5o; }
      set { Set(ref RiqX6qih5o, value); }
    }

    public FensanorProject Project
    {
      get { return b8eXe3mwH2; }
      private set
      {
        if (Set(ref b8eXe3mwH2, value))
        {
          ALQXRgEBTx.Clear();
          FqTXYiSbLE.Clear();
          foreach (var position in b8eXe3mwH2.Positions)
          {
            FqTXYiSbLE.Add(new NamedEntityViewModel<ProjectPosition>(position, ""));
          }
          UpdateProjectPositionNames();
          OnScopeCheck(false);
          SelectedProjectPosition = FqTXYiSbLE.FirstOrDefault();
          gpkXVgnMrC = false;
          SelectedPageName = "pageProjectPosition";
          OnPropertyChanged(nameof(ProjectName));
          OnPropertyChanged(nameof(ProjectNumber));
          OnPropertyChanged(nameof(CountryName));
        }
      }
    }

    public string ProjectFileName
    {
      get { return kYlX3JYxoe; }
      set { if (Set(ref kYlX3JYxoe, value)) OnPropertyChanged(nameof(ViewTitle)); }
    }

    public string ProjectName
    {
      get { return Project != null ? Project.ProjectName : ""; }
      set
      {
        if (Set(x => Project.ProjectName = x, Project.ProjectName, value, nameof(ProjectName)))
        {
          gpkXVgnMrC = true;
          SendMessage("ModelChanged", new ModelChangedMessage(this, Project, nameof(ProjectName), false));
        }
      }
    }

    public string ProjectNumber
    {
      get { return Project != null ? Project.ProjectNumber : ""; }
      set
      {
        if (Set(x => Project.ProjectNumber = x, Project.ProjectNumber, value, nameof(ProjectNumber)))
        {
          gpkXVgnMrC = true;
          SendMessage("ModelChanged", new ModelChangedMessage(this, Project, nameof(ProjectNumber), false));
        }
      }
    }

    public ObservableCollection<NamedEntityViewModel<ProjectPosition>> ProjectPositions { get { return FqTXYiSbLE; } }

    public IEnumerable<RecentlyUsedFileViewModel> RecentlyUsedFiles
    {
      get
      {
        if (txKXf0Voba == null)
          return null;
        return txKXf0Voba.RecentlyUsedFiles.Select(x => new RecentlyUsedFileViewModel(x)).ToList();
      }
    }

    public string SelectedPageName
    {
      get { return UAHXZgRdU4; }
      set
      {
        if (Set(ref UAHXZgRdU4, value))
        {
          OnPropertyChanged(nameof(CurrentPageViewModel));
          Viewport3DViewModel.RequestAction(Viewport3DActionType.Select);
          Viewport3DViewModel.ChangeViewType(GetActiveView(UAHXZgRdU4));
        }
      }
    }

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
      throw new InvalidOperationException("Unknown installation type");
    }
  }
}
