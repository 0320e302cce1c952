/*
 * Command handlers of the main view model for calculating, cloning, reporting on and exporting
 * project positions. Each execute handler sets BusyMessage and raises IsBusy around its work. Most
 * CanExecute handlers need a current project and check design results, and single-position ones
 * also need every dowel connection's selected element result to be in the Ok state. Calculation
 * stores its DesignResult on the selected position entity, announces it with a ModelChanged
 * message and marks the project modified. The order list report raises CreatingReport so a
 * subscriber can choose the file, writes PDF or XLSX by extension, and turns failures into
 * ErrorOccured.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

using torronia.Toolkit.Geometry;
using torronia.Toolkit.Localization;

using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Report;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Events;
using TelvoZo.Fensanor.ViewModels.Messages;

using ErrorEventArgs = TelvoZo.Fensanor.ViewModels.Events.ErrorEventArgs;

namespace TelvoZo.Fensanor.ViewModels {
	public partial class MainViewModel : ViewModelBase {
		/// <summary>
		/// Work happens only when OnScopeCheck(true) returns true; otherwise the busy flag is just
		/// toggled and warnings refreshed.
		/// </summary>
		private void CalculatePositionCommandExecute(object o) {
			DesignResult result = null;
			BusyMessage = LocalizationService.Instance.Localize("BusyMessage.Calculation", "Calculating. Please wait...").ToString();
			IsBusy = true;
			try {
				if(this.OnScopeCheck(true)) {
					trackingService.LogCalculation();

					// The service is configured from the current project's country, allowed
					// utilization and concrete reduction factor before Calculate runs on the
					// selected position.
					CalculationService service = new CalculationService(repository);
					service.Country = currentProject.Country;
					service.MaxAllowedUtilization = currentProject.GetMaxAllowedUtilizationValue();
					service.ReductionFactorConcreteMaterial = currentProject.ReductionFactorConcreteMaterial;
					result = (DesignResult)service.Calculate(selectedProjectPosition.Entity);

					selectedProjectPosition.Entity.DesignResult = result;
					SendMessage("ModelChanged", new ModelChangedMessage(this, selectedProjectPosition.Entity, "DesignResult", false));
					isProjectModified = true;
				}
			}
			finally {
				// The finally block clears IsBusy even when calculation throws, but
				// UpdateWarningMessages below is then skipped because the exception keeps
				// propagating.
				IsBusy = false;
			}
			UpdateWarningMessages();
		}

		protected bool ClonePositionCommandCanExecute(object parameter) {
			// Cloning stops at 100 positions: with 99 positions this returns true, and with 100 it
			// returns false.
			return currentProject != null && selectedProjectPosition != null && currentProject.Positions.Count() < 100;
		}

		protected void ClonePositionCommandExecute(object parameter) {
			ProjectPosition position = (ProjectPosition)selectedProjectPosition.Entity.Clone();

			currentProject.AddPosition(position);
			// The new view model starts with an empty name, and UpdateProjectPositionNames runs
			// right after it is added.
			positionViewModels.Add(new NamedEntityViewModel<ProjectPosition>(position, ""));
			UpdateProjectPositionNames();
			SendMessage("ModelChanged", new ModelChangedMessage(this, currentProject, "Positions", false));
			OnPropertyChanged("ProjectPositions");
			// The clone was just appended, so Last() selects it.
			SelectedProjectPosition = positionViewModels.Last();
			this.OnScopeCheck(true);
		}

		private bool ComplexSummaryReportCommand_ComplexSummaryOfQuantity_CanExecute(object o) {
			if(currentProject != null && selectedProjectPosition != null) {
				// With ?., a connection lacking a selected element result counts as not Ok; a
				// design with no dowel connection results passes, because All is true on an empty
				// sequence.
				return
					selectedProjectPosition.Entity.DesignResult != null &&
					((DesignResult)selectedProjectPosition.Entity.DesignResult).DowelConnectionResults.All(d => d.SelectedElementResult?.State == ElementResultState.Ok);
			}
			return false;
		}

		private void ComplexSummaryReportCommand_ComplexSummaryOfQuantity_Execute(object o) {
			BusyMessage = LocalizationService.Instance.Localize("BusyMessage.Report", "Creating report. Please wait...").ToString();
			IsBusy = true;
			this.CreateReport(new ProjectPosition[] { selectedProjectPosition.Entity }, true);
			IsBusy = false;
		}

		private bool DxfExportCommand_CanExecute(object o) {
			// Any parameter that is not a CadExportType disables the export.
			if(o is CadExportType) {
				var selectedExport = (CadExportType)o;
				if(currentProject != null && selectedProjectPosition != null && selectedProjectPosition.Entity.DesignResult != null) {
					var design = (DesignResult)selectedProjectPosition.Entity.DesignResult;
					if(!design.DowelConnectionResults.All(x => x.SelectedElementResult?.State == ElementResultState.Ok))
						return false;
					switch(selectedExport) {
						case CadExportType.HorizontalLoadReinforcement:
						case CadExportType.HorizontalLoadReinforcementSingle:
							// Horizontal load exports also need at least one position flagged
							// IsHorizontalLoadDowel. SelectedElementResult is never null here,
							// because the All check above required its State to be Ok.
							return design.DowelConnectionResults.Any(x => x.SelectedElementResult.Positions.Any(p => p.IsHorizontalLoadDowel));

						default:
							return true;
					}
				}
			}
			return false;
		}

		private void DxfExportCommand_Execute(object o) {
			BusyMessage = LocalizationService.Instance.Localize("BusyMessage.DxfExport", "Exporting to DXF. Please wait...").ToString();
			IsBusy = true;
			this.InternalCreateDxfCommandExecute(selectedProjectPosition.Entity, (CadExportType)o);
			IsBusy = false;
		}

		private bool FullReportCommand_CanExecute(object o) {
			if(currentProject != null && selectedProjectPosition != null) {
				return
					selectedProjectPosition.Entity.DesignResult != null &&
					((DesignResult)selectedProjectPosition.Entity.DesignResult).DowelConnectionResults.All(
						r => r.SelectedElementResult?.State == ElementResultState.Ok);
			}
			return false;
		}

		private void FullReportCommand_Execute(object o) {
			BusyMessage = LocalizationService.Instance.Localize("BusyMessage.Report", "Creating report. Please wait...").ToString();
			IsBusy = true;
			// Same call as the quantity summary report, except that the second CreateReport
			// argument is false.
			this.CreateReport(new ProjectPosition[] { selectedProjectPosition.Entity }, false);
			IsBusy = false;
		}

		private void SummaryReportCommand_CommonInformation_Execute(object o) {
			BusyMessage = LocalizationService.Instance.Localize("BusyMessage.Report", "Creating report. Please wait...").ToString();
			IsBusy = true;
			this.CreateReport(new ProjectPosition[] { selectedProjectPosition.Entity }, false);
			IsBusy = false;
		}

		private bool SummaryReportCommand_CompleteProjectPositions_CanExecute(object o) {
			if(currentProject != null) {
				// At least one position must be calculable and every position must have a design
				// result; only the calculable ones are passed to the report.
				return
					currentProject.Positions.Any(p => IsPositionCalculable(p)) &&
					currentProject.Positions.All(p => p.DesignResult != null);
			}
			return false;
		}

		private void SummaryReportCommand_CompleteProjectPositions_Execute(object o) {
			BusyMessage = LocalizationService.Instance.Localize("BusyMessage.Report", "Creating report. Please wait...").ToString();
			IsBusy = true;
			this.CreateReport(currentProject.Positions.Where(p => IsPositionCalculable(p)).ToArray(), true);
			IsBusy = false;
		}

		private bool SummaryReportCommand_VerificationProjectPositions_CanExecute(object o) {
			if(currentProject != null) {
				return
					currentProject.Positions.Any(p => IsPositionCalculable(p) && p.DesignResult != null) &&
					currentProject.Positions.All(p => p.DesignResult != null);
			}
			return false;
		}

		private void SummaryReportCommand_VerificationProjectPositions_Execute(object o) {
			BusyMessage = LocalizationService.Instance.Localize("BusyMessage.Report", "Creating report. Please wait...").ToString();
			IsBusy = true;
			this.CreateReport(currentProject.Positions.Where(p => IsPositionCalculable(p) && p.DesignResult != null).ToArray(), false);
			IsBusy = false;
		}

		private void SummaryReportCommand_WholeProject_Execute(object o) {
			BusyMessage = LocalizationService.Instance.Localize("BusyMessage.Report", "Creating report. Please wait...").ToString();
			IsBusy = true;
			// Passes every position, while CanExecute needs only one with a design result, so
			// positions without results are included too.
			this.CreateReport(currentProject.Positions.ToArray(), false);
			IsBusy = false;
		}

		private bool SummaryReportCommand_WholeProject_CanExecute(object o) {
			if(currentProject != null) {
				return currentProject.Positions.Any(p => p.DesignResult != null);
			}
			return false;
		}

		private void OrderListReportCommand_Execute(object o) {
			BusyMessage = LocalizationService.Instance.Localize("BusyMessage.Report", "Creating report. Please wait...").ToString();
			IsBusy = true;
			// Only positions that already have a design result go into the order list.
			this.CreateOrderListReport(currentProject.Positions.Where(p => p.DesignResult != null).ToArray());
			IsBusy = false;
		}

		private void CreateOrderListReport(IList<ProjectPosition> positions) {
			// Nothing happens when no handler is attached to CreatingReport or the list is empty.
			if(CreatingReport != null && positions.Count > 0) {
				CreateReportEventArgs args = new CreateReportEventArgs();
				args.AddAvailableFileFormat("Portable Document Format (*.pdf)", "pdf");
				args.AddAvailableFileFormat("Excel Workbook (*.xlsx)", "xlsx");
				args.DefaultFileExtension = "pdf";
				// The default name joins the localized "Order List" text with either the localized
				// "New Project" text or the project file name without extension. For example,
				// "Hall A.fsp" becomes "Order List Hall A.pdf".
				if(string.IsNullOrWhiteSpace(ProjectFileName))
					args.FileName = Path.ChangeExtension(string.Format("{0} {1}",
					LocalizationService.Instance.Localize("General.FileNameOrderList", "Order List").ToString(),
					LocalizationService.Instance.Localize("General.FileNameNewProject", "New Project").ToString()), args.DefaultFileExtension);
				else {
					args.FileName = Path.GetFileName(Path.ChangeExtension(string.Format("{0} {1}",
												LocalizationService.Instance.Localize("General.FileNameOrderList", "Order List").ToString(),
												Path.GetFileNameWithoutExtension(ProjectFileName)), args.DefaultFileExtension));
				}
				// The handler may change FileName, DoCreate and ShowAfterCreate, and all three are
				// read afterwards.
				CreatingReport(this, args);

				if(args.DoCreate && !string.IsNullOrEmpty(args.FileName)) {
					try {
						// Only a ".xlsx" extension, compared case-insensitively, selects the Excel
						// writer. Every other extension, including none, produces a PDF.
						if(string.Equals(Path.GetExtension(args.FileName), ".xlsx", StringComparison.OrdinalIgnoreCase))
							FensanorReportManager.CreateXlsOrderListReport(
								args.FileName, currentProject, positions,
								measureConverter, localizationProvider, Assembly.GetExecutingAssembly().GetName().Version);
						else
						FensanorReportManager.CreatePdfOrderListReport(
							args.FileName, currentProject, positions,
							measureConverter, localizationProvider, Assembly.GetExecutingAssembly().GetName().Version);

						// The created file name is handed to Process.Start only when the handler
						// asked to show it.
						if(args.ShowAfterCreate)
							Process.Start(args.FileName);
					}
					catch(Exception ex) {
						// Exceptions from writing or opening the report are caught here and raised
						// as ErrorOccured with a localized message; with no subscriber they go
						// unreported.
						if(ErrorOccured != null)
							ErrorOccured(this, new ErrorEventArgs() {
								ThrownException = ex,
								ErrorMessage = LocalizationService.Instance.Localize("ErrorMessage.ReportExportError", "The report could not be exported.").ToString()
							});
					}
				}
			}
		}

	}
}
