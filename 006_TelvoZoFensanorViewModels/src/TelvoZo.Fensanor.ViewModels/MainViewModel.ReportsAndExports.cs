/*
 * Holds the main view model's handlers for report output, DXF export, moving positions up and
 * down, closing, starting a new project and reacting to settings changes. Report and DXF export
 * follow the same path: build a CreateReportEventArgs with a default file name, raise an event so
 * a subscriber can pick the target and cancel, then write files and report any exception through
 * ErrorOccured with a localized message. The move commands reorder the project entity and the
 * positionViewModels collection in step, so both must keep the same order for the index arithmetic
 * to hold.
 */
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
  using TelvoZo.Fensanor.ViewModels.Events;
  using TelvoZo.Fensanor.ViewModels.Messages;
  using TelvoZo.Fensanor.Visualization;
  using torronia.Toolkit.Localization;
  using ErrorEventArgs = TelvoZo.Fensanor.ViewModels.Events.ErrorEventArgs;

  public partial class MainViewModel : ViewModelBase
  {
    /// <summary>
    /// Does nothing when no one handles CreatingReport or the list is empty. isDetailedReport is
    /// checked before isShortReport, so passing both gives a detailed report, and passing neither
    /// gives a long report.
    /// </summary>
    private void CreateReport(IList<ProjectPosition> projectPositions, bool isShortReport, bool isDetailedReport = false)
    {
      if (this.CreatingReport != null && projectPositions.Count > 0) {
        var reportArgs = new CreateReportEventArgs();
        reportArgs.AddAvailableFileFormat("Portable Document Format (*.pdf)", "pdf");
        reportArgs.DefaultFileExtension = "pdf";
        // The suggested name never has a directory: a saved project "C:\proj\Hall.fen" gives
        // "Hall.pdf", and an unsaved one gives the localized new-project name with a pdf
        // extension.
        if (string.IsNullOrWhiteSpace(this.ProjectFileName)) {
          reportArgs.FileName = Path.ChangeExtension((string)(LocalizationService.Instance.Localize("General.FileNameNewProject", "New Project")), reportArgs.DefaultFileExtension);
        }
        else {
          reportArgs.FileName = Path.GetFileName(Path.ChangeExtension(this.ProjectFileName, reportArgs.DefaultFileExtension));
        }
        // The handler can change FileName, DoCreate and ShowAfterCreate, and the values read
        // afterwards decide what happens, so a handler that leaves DoCreate false or clears the
        // name cancels the export.
        this.CreatingReport(this, reportArgs);
        if (reportArgs.DoCreate && !string.IsNullOrEmpty(reportArgs.FileName)) {
          try {
            if (isDetailedReport) {
              // The executing assembly's version is passed through to the report generator
              // together with the title-page setting.
              FensanorReportManager.CreatePdfDetailReport(reportArgs.FileName, this.currentProject, projectPositions, this.measureConverter, this.localizationProvider, Assembly.GetExecutingAssembly().GetName().Version, IncludeTitlePageInReport);
            }
            else if (isShortReport) {
              FensanorReportManager.CreatePdfShortReport(reportArgs.FileName, this.currentProject, projectPositions, this.measureConverter, this.localizationProvider, Assembly.GetExecutingAssembly().GetName().Version, IncludeTitlePageInReport);
            }
            else {
              FensanorReportManager.CreatePdfLongReport(reportArgs.FileName, this.currentProject, projectPositions, this.measureConverter, this.localizationProvider, Assembly.GetExecutingAssembly().GetName().Version, IncludeTitlePageInReport);
            }
            if (reportArgs.ShowAfterCreate) {
              // Passes the written file name to the operating system to open it.
              Process.Start(reportArgs.FileName);
            }
          }
          catch (Exception e) {
            // Any failure while writing or opening the file is caught here and only reported when
            // an ErrorOccured handler exists.
            if (this.ErrorOccured != null) {
              var errorMessage = new ErrorEventArgs();
              errorMessage.ThrownException = e;
              errorMessage.ErrorMessage = (LocalizationService.Instance.Localize("ErrorMessage.ReportExportError", "The report could not be exported.")).ToString();
              this.ErrorOccured(this, errorMessage);
            }
          }
        }
      }
    }

    private bool CreateReportCommandCanExecute(object o)
    {
      return this.currentProject != null;
    }

    /// <summary>
    /// Opens the project settings editor for the current project through EditingProjectSettings and
    /// does nothing when there is no subscriber.
    /// </summary>
    private void AddProjectPositionCommandExecute(object o)
    {
      ShowEditorEventArgs args = null;
      ProjectSettingsViewModel viewModel = null;
      if (EditingProjectSettings != null) {
        args = new ShowEditorEventArgs();
        viewModel = new ProjectSettingsViewModel(this.currentProject, this.repository, this.measureConverter);
        args.ViewModel = viewModel;
        EditingProjectSettings(this, args);
      }
    }

    private void CloseCommandExecute(object o)
    {
      bool cancelled;
      // The user can cancel here, and then nothing is saved, Closing is not raised and no exit is
      // logged.
      OnRequestConfirmation(out cancelled);
      if (cancelled) {
        return;
      }

      SaveAppSettings();
      if (this.Closing != null) {
        this.Closing(this, EventArgs.Empty);
      }
      this.trackingService.LogApplicationExit();
      this.trackingService.SendLogsAsync();
    }

    /// <summary>
    /// DowelPositions writes one file under the chosen name. Every other export type writes one
    /// file per dowel connection result in the project position's design result, so
    /// projectPosition.DesignResult has to be a DesignResult.
    /// </summary>
    private void InternalCreateDxfCommandExecute(ProjectPosition projectPosition, CadExportType exportType)
    {
      if (this.ExportingDxf != null) {
        var args = new CreateReportEventArgs();
        args.AddAvailableFileFormat("AutoCad Interchange Format (*.dxf)", "dxf");
        args.DefaultFileExtension = "dxf";
        if (string.IsNullOrWhiteSpace(this.ProjectFileName)) {
          args.FileName = Path.ChangeExtension((string)(LocalizationService.Instance.Localize("General.FileNameNewProject", "New Project")), args.DefaultFileExtension);
        }
        else {
          args.FileName = Path.GetFileName(Path.ChangeExtension(this.ProjectFileName, args.DefaultFileExtension));
        }
        this.ExportingDxf(this, args);
        if (args.DoCreate && !string.IsNullOrEmpty(args.FileName)) {
          try {
            // The exporter turns lengths and forces into text through the view model's measure
            // converter and uses the project's country.
            var exporter = new DxfExporter { ConvertDimensionToString = v => this.measureConverter.ConvertLength(v, true), ConvertForceToString = v => this.measureConverter.ConvertForce(v, true), Country = this.currentProject.Country };
            if (exportType == CadExportType.DowelPositions) {
              exporter.ExportDowelElementPositionsScene(projectPosition, args.FileName);
            }
            else {
              foreach (var dowelConnectionResult in ((DesignResult)projectPosition.DesignResult).DowelConnectionResults) {
                ExpansionJointSection connectionType;
                connectionType = dowelConnectionResult.DowelConnection.ExpansionJointSection;
                // Finds the zero-based position of this connection's section within the expansion
                // joint. First throws if the section is not in the list, and that exception
                // reaches the catch below.
                var jointIndex = projectPosition.ExpansionJoint.Sections.Select((item, index1) => new {item, index1}).First(x => x.item == connectionType).index1;
                // Turns the section index into a letter: index 0 gives 'A', index 2 gives 'C'.
                char index = (char) (65 + jointIndex);
                var positionFileName = string.Format("{0} - {1}.{2}", Path.GetFileNameWithoutExtension(args.FileName), index, args.DefaultFileExtension);
                // A chosen target "C:\out\Hall.dxf" with section index 1 gives "C:\out\Hall -
                // B.dxf" in the same directory.
                positionFileName = Path.Combine(Path.GetDirectoryName(args.FileName), positionFileName);
                switch (exportType) {
                  case CadExportType.HorizontalLoadReinforcement:
                    exporter.ExportHorizontalLoadDowelsScene(projectPosition, connectionType, positionFileName);
                    break;

                  case CadExportType.HorizontalLoadReinforcementSingle:
                    // Takes the selected element result's first horizontal-load dowel position;
                    // First throws when there is none.
                    exporter.ExportDowelReinforcementScene(projectPosition, connectionType, dowelConnectionResult.SelectedElementResult.Positions.First(p => p.IsHorizontalLoadDowel), positionFileName);
                    break;

                  case CadExportType.VerticalLoadReinforcement:
                    // The selected reinforcement result type decides whether the scene includes
                    // shear reinforcement.
                    if (dowelConnectionResult.SelectedReinforcementResultType == ReinforcementResultType.Shear) {
                      exporter.ExportVerticalLoadDowelsWithShearReinforcementScene(projectPosition, connectionType, positionFileName);
                    }
                    else {
                      exporter.ExportVerticalLoadDowelsScene(projectPosition, connectionType, positionFileName);
                    }
                    break;

                  case CadExportType.VerticalLoadReinforcementSingle:
                    if (dowelConnectionResult.SelectedReinforcementResultType == ReinforcementResultType.Shear) {
                      exporter.ExportDowelShearReinforcementScene(projectPosition, connectionType, dowelConnectionResult.SelectedElementResult.Positions.First(p => !p.IsHorizontalLoadDowel), positionFileName);
                    }
                    else {
                      exporter.ExportDowelReinforcementScene(projectPosition, connectionType, dowelConnectionResult.SelectedElementResult.Positions.First(p => !p.IsHorizontalLoadDowel), positionFileName);
                    }
                    break;
                }
              }
            }
            // Only DowelPositions writes a file under args.FileName itself. The other types write
            // per-section files, so nothing is opened for them.
            if (args.ShowAfterCreate && exportType == CadExportType.DowelPositions) {
              Process.Start(args.FileName);
            }
          }
          catch (Exception e) {
            if (this.ErrorOccured != null) {
              var errorMessage = new ErrorEventArgs();
              errorMessage.ThrownException = e;
              errorMessage.ErrorMessage = (LocalizationService.Instance.Localize("ErrorMessage.DxfExportError", "The DXF could not be exported.")).ToString();
              this.ErrorOccured(this, errorMessage);
            }
          }
        }
      }
    }


    /// <summary>
    /// True only when a position is selected and it is not the project's last position.
    /// </summary>
    private bool FirstPositionSelected(object o)
    {
      return this.currentProject != null && this.selectedProjectPosition != null && this.selectedProjectPosition.Entity != this.currentProject.Positions.Last();
    }

    /// <summary>
    /// Executes the dynamic MovePositionDownCommand.
    /// </summary>
    /// <param name="parameter">The parameter object of the command.</param>
    protected void MovePositionDownCommandExecute(object parameter)
    {
      // Skips up to the selected entity, then past it, so this is the position right after it. The
      // result is null when the selection is last.
      var nextPosition = this.currentProject.Positions.SkipWhile(p => p != this.selectedProjectPosition.Entity).Skip(1).FirstOrDefault();
      if (nextPosition != null) {
        this.currentProject.SwitchOrderOfPositions(this.selectedProjectPosition.Entity, nextPosition);
        var selectedPosition = this.selectedProjectPosition;
        var newIndex = this.positionViewModels.IndexOf(selectedPosition);
        this.positionViewModels.Remove(selectedPosition);
        // Removal comes before insertion, so for [a, b, c] with b at index 1, removing gives [a,
        // c], and inserting at 2 gives [a, c, b], which matches the swapped entity order.
        this.positionViewModels.Insert(newIndex + 1, selectedPosition);
        // After both orders change, the ModelChanged message goes out and the ProjectPositions
        // change is raised. Then the position names are rebuilt and the moved item is selected
        // again.
        this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.currentProject, "Positions", false));
        OnPropertyChanged(nameof(ProjectPositions));
        this.UpdateProjectPositionNames();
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
      // True only when a position is selected and it is not the project's first position.
      return this.currentProject != null && this.selectedProjectPosition != null && this.selectedProjectPosition.Entity != this.currentProject.Positions.First();
    }

    /// <summary>
    /// Executes the dynamic MovePositionUpCommand.
    /// </summary>
    /// <param name="parameter">The parameter object of the command.</param>
    protected void MovePositionUpCommandExecute(object parameter)
    {
      // Walking the reversed list yields the position just before the selected one, or null when
      // it is first.
      var nextPosition = this.currentProject.Positions.Reverse().SkipWhile(p => p != this.selectedProjectPosition.Entity).Skip(1).FirstOrDefault();
      if (nextPosition != null) {
        // The entity before the selection goes first, matching the argument order used when moving
        // down.
        this.currentProject.SwitchOrderOfPositions(nextPosition, this.selectedProjectPosition.Entity);
        var selectedPosition = this.selectedProjectPosition;
        var newIndex = this.positionViewModels.IndexOf(selectedPosition);
        this.positionViewModels.Remove(selectedPosition);
        // For [a, b, c] with b at index 1, removing gives [a, c], and inserting at 0 gives [b, a,
        // c].
        this.positionViewModels.Insert(newIndex - 1, selectedPosition);
        this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.currentProject, "Positions", false));
        OnPropertyChanged(nameof(ProjectPositions));
        this.UpdateProjectPositionNames();
        this.SelectedProjectPosition = selectedPosition;
      }
    }

    /// <summary>
    /// After confirmation, the NewProjectViewModel handed to the CreatingProject subscriber builds
    /// the new project. When the subscriber applies the changes, that project replaces the current
    /// one and the file name is cleared so the next save has no path.
    /// </summary>
    private void OpenCommandExecute(object o)
    {
      bool cancelled;
      OnRequestConfirmation(out cancelled);
      if (cancelled) {
        return;
      }
      if (CreatingProject != null) {
        var args = new ShowEditorEventArgs();
        var viewModel = new NewProjectViewModel(repository, repository, repository, appSettings, measureConverter);
        args.ViewModel = viewModel;
        CreatingProject(this, args);
        if (args.ApplyChanges) {
          this.Project = viewModel.CreateProject();
          this.ProjectFileName = null;
        }
      }
    }

    private void AppSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Every settings property except RecentlyUsedFiles saves the settings and raises the
      // settings-changed notification with the current app settings.
      if (e.PropertyName != nameof(RecentlyUsedFiles)) {
        SaveAppSettings();
        OnSettingsChanged(appSettings);
      }
    }
  }
}
