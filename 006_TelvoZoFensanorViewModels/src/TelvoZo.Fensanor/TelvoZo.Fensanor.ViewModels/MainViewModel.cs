namespace TelvoZo.Fensanor.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using TelvoZo.Fensanor.Calculation;
  using TelvoZo.Fensanor.Data;
  using TelvoZo.Fensanor.Entities;
  using TelvoZo.Fensanor.Report;
  using TelvoZo.Fensanor.Services;
  using TelvoZo.Fensanor.ViewModels.Calculation;
  using TelvoZo.Fensanor.ViewModels.Commands;
  using TelvoZo.Fensanor.ViewModels.Events;
  using TelvoZo.Fensanor.ViewModels.Messages;
  using TelvoZo.Fensanor.Visualization;
  using torronia.Toolkit.Localization;
  using ErrorEventArgs = TelvoZo.Fensanor.ViewModels.Events.ErrorEventArgs;

  public partial class MainViewModel : ViewModelBase
  {
    private void CreateReport(IList<ProjectPosition> projectPositions, bool isShortReport)
    {
      if (this.CreateReportRequested != null && projectPositions.Count > 0) {
        var reportArgs = new CreateReportEventArgs();
        reportArgs.AddAvailableFileFormat("Portable Document Format (*.pdf)", "pdf");
        reportArgs.DefaultFileExtension = "pdf";
        if (string.IsNullOrWhiteSpace(this.ProjectFileName)) {
          reportArgs.FileName = Path.ChangeExtension((string)(LocalizationService.Instance.Localize("General.FileNameNewProject", "New Project")), reportArgs.DefaultFileExtension);
        }
        else {
          reportArgs.FileName = Path.GetFileName(Path.ChangeExtension(this.ProjectFileName, reportArgs.DefaultFileExtension));
        }
        this.CreateReportRequested(this, reportArgs);
        if (reportArgs.DoCreate && !string.IsNullOrEmpty(reportArgs.FileName)) {
          try {
            if (isShortReport) {
              FensanorReportManager.CreatePdfShortReport(reportArgs.FileName, this.project, projectPositions, this.converter, this.localizationProvider, Assembly.GetEntryAssembly().GetName().Version, IncludeTitlePageInReport);
            }
            else {
              FensanorReportManager.CreatePdfLongReport(reportArgs.FileName, this.project, projectPositions, this.converter, this.localizationProvider, Assembly.GetEntryAssembly().GetName().Version, IncludeTitlePageInReport);
            }
            if (reportArgs.ShowAfterCreate) {
              Process.Start(reportArgs.FileName);
            }
          }
          catch (Exception e) {
            if (this.ShowErrorRequested != null) {
              var errorMessage = new ErrorEventArgs();
              errorMessage.ThrownException = e;
              errorMessage.ErrorMessage = (LocalizationService.Instance.Localize("ErrorMessage.ReportExportError", "The report could not be exported.")).ToString();
              this.ShowErrorRequested(this, errorMessage);
            }
          }
        }
      }
    }

    private bool CreateReportCommandCanExecute(object o)
    {
      return this.project != null;
    }

    private void AddProjectPositionCommandExecute(object o)
    {
      ShowEditorEventArgs args = null;
      ProjectSettingsViewModel viewModel = null;
      if (ShowProjectSettingsRequested != null) {
        args = new ShowEditorEventArgs();
        viewModel = new ProjectSettingsViewModel(this.project, this.repository, this.converter);
        args.DataContext = viewModel;
        ShowProjectSettingsRequested(this, args);
      }
    }

    private void CloseCommandExecute(object o)
    {
      bool cancelled;
      QuerySaveChanges(out cancelled);
      if (cancelled) {
        return;
      }

      ClearProject();
      if (this.CloseRequested != null) {
        this.CloseRequested(this, EventArgs.Empty);
      }
      this.trackingService.EndSession();
      this.trackingService.Flush();
    }

    private void InternalCreateDxfCommandExecute(ProjectPosition projectPosition, CadExportType exportType)
    {
      if (this.ShowCreateDxfRequested != null) {
        var args = new CreateReportEventArgs();
        args.AddAvailableFileFormat("AutoCad Interchange Format (*.dxf)", "dxf");
        args.DefaultFileExtension = "dxf";
        if (string.IsNullOrWhiteSpace(this.ProjectFileName)) {
          args.FileName = Path.ChangeExtension((string)(LocalizationService.Instance.Localize("General.FileNameNewProject", "New Project")), args.DefaultFileExtension);
        }
        else {
          args.FileName = Path.GetFileName(Path.ChangeExtension(this.ProjectFileName, args.DefaultFileExtension));
        }
        this.ShowCreateDxfRequested(this, args);
        if (args.DoCreate && !string.IsNullOrEmpty(args.FileName)) {
          try {
            var exporter = new DxfExporter();
            if (exportType == CadExportType.Rectangle) {
              exporter.AddRectangle(projectPosition, args.FileName);
            }
            else {
              foreach (var dowelConnectionResult in ((DesignResult)projectPosition.DesignResult).DowelConnectionResults) {
                ExpansionJointSection connectionType;
                connectionType = (ExpansionJointSection) dowelConnectionResult.Connection;
                var jointIndex = ((ExpansionJoint) projectPosition.LowerPosition.Element).Sections.Select((item, index1) => new {item, index1}).First(x => x.item == connectionType).index1;
                char index = (char) (65 + jointIndex);
                var positionFileName = string.Format("{0} - {1}.{2}", Path.GetFileNameWithoutExtension(args.FileName), index, args.DefaultFileExtension);
                positionFileName = Path.Combine(Path.GetDirectoryName(args.FileName), positionFileName);
                switch (exportType) {
                  case CadExportType.HorizontalLoadReinforcement:
                    exporter.AddHorizontalLoadReinforcement(projectPosition, connectionType, positionFileName);
                    break;

                  case CadExportType.HorizontalLoadReinforcementSingle:
                    exporter.AddDowel(projectPosition, connectionType, ((IElementResult)dowelConnectionResult.DowelResult).Positions.First(p => p.PositionType == ElementPositionType.Upper), positionFileName);
                    break;

                  case CadExportType.VerticalLoadReinforcement:
                    if (dowelConnectionResult.ReinforcementResultType == ReinforcementResultType.Vertical) {
                      exporter.AddColumnVerticalLoadReinforcement(projectPosition, connectionType, positionFileName);
                    }
                    else {
                      exporter.AddDowelVerticalLoadReinforcement(projectPosition, connectionType, positionFileName);
                    }
                    break;

                  case CadExportType.VerticalLoadReinforcementSingle:
                    if (dowelConnectionResult.ReinforcementResultType == ReinforcementResultType.Vertical) {
                      exporter.AddColumn(projectPosition, connectionType, ((IElementResult)dowelConnectionResult.DowelResult).Positions.First(p => p.PositionType == ElementPositionType.Lower), positionFileName);
                    }
                    else {
                      exporter.AddDowel(projectPosition, connectionType, ((IElementResult)dowelConnectionResult.DowelResult).Positions.First(p => p.PositionType == ElementPositionType.Upper), positionFileName);
                    }
                    break;
                }
              }
            }
            if (args.ShowAfterCreate) {
              Process.Start(args.FileName);
            }
          }
          catch (Exception e) {
            if (this.ShowErrorRequested != null) {
              var errorMessage = new ErrorEventArgs();
              errorMessage.ThrownException = e;
              errorMessage.ErrorMessage = (LocalizationService.Instance.Localize("ErrorMessage.DxfExportError", "The DXF could not be exported.")).ToString();
              this.ShowErrorRequested(this, errorMessage);
            }
          }
        }
      }
    }


    private bool FirstPositionSelected(object o)
    {
      return this.project != null && this.selectedProjectPosition != null && this.selectedProjectPosition.Entity != this.project.Positions.Last();
    }

    /// <summary>
    /// Executes the dynamic MovePositionDownCommand.
    /// </summary>
    /// <param name="parameter">The parameter object of the command.</param>
    protected void MovePositionDownCommandExecute(object parameter)
    {
      var nextPosition = this.project.Positions.SkipWhile(p => p != this.selectedProjectPosition.Entity).Skip(1).FirstOrDefault();
      if (nextPosition != null) {
        this.project.SwapPositions(this.selectedProjectPosition.Entity, nextPosition);
        var selectedPosition = this.selectedProjectPosition;
        var newIndex = this.positions.IndexOf(selectedPosition);
        this.positions.Remove(selectedPosition);
        this.positions.Insert(newIndex + 1, selectedPosition);
        this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.project, "Positions", false));
        NotifyPropertyChanged(nameof(ProjectPositions));
        this.RemovePositions();
        this.SelectedProjectPosition = selectedPosition;
      }
    }

    /// <summary>
    /// Determines weather this dynamic MovePositionUpCommand can execute.
    /// </summary>
    /// <param name="parameter">The parameter object of the command.</param>
    /// <returns><c>true</c> if this MovePositionUpCommand can execute; otherwise <c>false</c>.</returns>
    protected bool MovePositionUpCommandCanExecute(object parameter)
    {
      return this.project != null && this.selectedProjectPosition != null && this.selectedProjectPosition.Entity != this.project.Positions.First();
    }

    /// <summary>
    /// Executes the dynamic MovePositionUpCommand.
    /// </summary>
    /// <param name="parameter">The parameter object of the command.</param>
    protected void MovePositionUpCommandExecute(object parameter)
    {
      var nextPosition = this.project.Positions.Reverse().SkipWhile(p => p != this.selectedProjectPosition.Entity).Skip(1).FirstOrDefault();
      if (nextPosition != null) {
        this.project.SwapPositions(nextPosition, this.selectedProjectPosition.Entity);
        var selectedPosition = this.selectedProjectPosition;
        var newIndex = this.positions.IndexOf(selectedPosition);
        this.positions.Remove(selectedPosition);
        this.positions.Insert(newIndex - 1, selectedPosition);
        this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.project, "Positions", false));
        NotifyPropertyChanged(nameof(ProjectPositions));
        this.RemovePositions();
        this.SelectedProjectPosition = selectedPosition;
      }
    }

    private void OpenCommandExecute(object o)
    {
      bool cancelled;
      QuerySaveChanges(out cancelled);
      if (cancelled) {
        return;
      }
      if (CreateNewProjectRequested != null) {
        var args = new ShowEditorEventArgs();
        var viewModel = new NewProjectViewModel(repository, repository, repository, appSettings, converter);
        args.DataContext = viewModel;
        CreateNewProjectRequested(this, args);
        if (args.DoSave) {
          this.Project = viewModel.CreateProject();
          this.ProjectFileName = null;
        }
      }
    }

    private void AppSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName != nameof(RecentlyUsedFiles)) {
        SaveSettings(appSettings);
      }
    }
  }
}
