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
using TelvoZo.Fensanor.ViewModels.Utilities;

using ErrorEventArgs = TelvoZo.Fensanor.ViewModels.Events.ErrorEventArgs;

namespace TelvoZo.Fensanor.ViewModels {
	public partial class MainViewModel : ViewModelBase {
		private void CalculatePositionCommandExecute(object o) {
			DesignResult result = null;
			BusyMessage = "BusyMessage.Calculation".Localize("Calculating. Please wait...");
			IsBusy = true;
			try {
				if(this.RecalculateDowelSystem(true)) {
					JQNXoDoi3Y.TrackCalculation();

					CalculationService service = new CalculationService(RScXmEC7dp);
					service.SetBasemetalServiceList(b8eXe3mwH2.BasemetalServiceList);
					service.SetDowelingServiceList(b8eXe3mwH2.DowelingServiceList);
					service.SetDowelSystemArticles(b8eXe3mwH2.Articles);
					result = (DesignResult)service.Calculate(koCXUR46TY.Entity);

					koCXUR46TY.Entity.DesignResult = result;
					SendMessage("ModelChanged", new ModelChangedMessage(this, koCXUR46TY.Entity, "DesignResult", false));
					gpkXVgnMrC = true;
				}
			}
			finally {
				IsBusy = false;
			}
			RefreshCommands();
		}

		protected bool ClonePositionCommandCanExecute(object parameter) {
			return b8eXe3mwH2 != null && koCXUR46TY != null && b8eXe3mwH2.Positions.Count() < 100;
		}

		protected void ClonePositionCommandExecute(object parameter) {
			ProjectPosition position = (ProjectPosition)koCXUR46TY.Entity.Clone();

			b8eXe3mwH2.AddPosition(position);
			FqTXYiSbLE.Add(new NamedEntityViewModel<ProjectPosition>(position, ""));
			UpdatePositionNames();
			SendMessage("ModelChanged", new ModelChangedMessage(this, b8eXe3mwH2, "Positions", false));
			OnPropertyChanged("ProjectPositions");
			SelectedProjectPosition = FqTXYiSbLE.Last();
			this.RecalculateDowelSystem(true);
		}

		private bool ComplexSummaryReportCommand_ComplexSummaryOfQuantity_CanExecute(object o) {
			if(b8eXe3mwH2 != null && koCXUR46TY != null) {
				return
					koCXUR46TY.Entity.DesignResult != null &&
					((DesignResult)koCXUR46TY.Entity.DesignResult).DowelConnectionResults.All(d => d.ConstraintsFulfilled);
			}
			return false;
		}

		private void ComplexSummaryReportCommand_ComplexSummaryOfQuantity_Execute(object o) {
			BusyMessage = "BusyMessage.Report".Localize("Creating report. Please wait...");
			IsBusy = true;
			this.CreateProjectPositionReports(new ProjectPosition[] { koCXUR46TY.Entity }, false);
			IsBusy = false;
		}

		private bool DxfExportCommand_CanExecute(object o) {
			if(o is CadExportType) {
				var selectedExport = (CadExportType)o;
				if(b8eXe3mwH2 != null && koCXUR46TY != null && koCXUR46TY.Entity.DesignResult != null) {
					var design = (DesignResult)koCXUR46TY.Entity.DesignResult;
					if(!design.DowelConnectionResults.All(x => x.ConstraintsFulfilled))
						return false;
					switch(selectedExport) {
						case CadExportType.HorizontalLoadReinforcement:
						case CadExportType.HorizontalLoadReinforcementSingle:
							return design.DowelConnectionResults.Any(x => x.Type == DowelConnectionType.HorizontalLoadReinforcement ||
								x.Type == DowelConnectionType.HorizontalLoadReinforcementSingle);

						default:
							return true;
					}
				}
			}
			return false;
		}

		private void DxfExportCommand_Execute(object o) {
			BusyMessage = "BusyMessage.DxfExport".Localize("Exporting to DXF. Please wait...");
			IsBusy = true;
			this.RaiseDxfExportRequest(koCXUR46TY.Entity, (CadExportType)o);
			IsBusy = false;
		}

		private bool FullReportCommand_CanExecute(object o) {
			if(b8eXe3mwH2 != null && koCXUR46TY != null) {
				return
					koCXUR46TY.Entity.DesignResult != null &&
					((DesignResult)koCXUR46TY.Entity.DesignResult).DowelConnectionResults.All(
						r => r.ActualOverallLength > 0);
			}
			return false;
		}

		private void FullReportCommand_Execute(object o) {
			BusyMessage = "BusyMessage.Report".Localize("Creating report. Please wait...");
			IsBusy = true;
			this.CreateProjectPositionReports(new ProjectPosition[] { koCXUR46TY.Entity }, true);
			IsBusy = false;
		}

		private void SummaryReportCommand_CommonInformation_Execute(object o) {
			BusyMessage = "BusyMessage.Report".Localize("Creating report. Please wait...");
			IsBusy = true;
			this.CreateProjectPositionReports(new ProjectPosition[] { koCXUR46TY.Entity }, true);
			IsBusy = false;
		}

		private bool SummaryReportCommand_CompleteProjectPositions_CanExecute(object o) {
			if(b8eXe3mwH2 != null) {
				return
					b8eXe3mwH2.Positions.Any(p => p.IsValid) &&
					b8eXe3mwH2.Positions.All(p => p.DesignResult != null);
			}
			return false;
		}

		private void SummaryReportCommand_CompleteProjectPositions_Execute(object o) {
			BusyMessage = "BusyMessage.Report".Localize("Creating report. Please wait...");
			IsBusy = true;
			this.CreateProjectPositionReports(b8eXe3mwH2.Positions.Where(p => p.IsValid).ToArray(), false);
			IsBusy = false;
		}

		private bool SummaryReportCommand_VerificationProjectPositions_CanExecute(object o) {
			if(b8eXe3mwH2 != null) {
				return
					b8eXe3mwH2.Positions.Any(p => p.IsValid && p.DesignResult != null) &&
					b8eXe3mwH2.Positions.All(p => p.DesignResult != null);
			}
			return false;
		}

		private void SummaryReportCommand_VerificationProjectPositions_Execute(object o) {
			BusyMessage = "BusyMessage.Report".Localize("Creating report. Please wait...");
			IsBusy = true;
			this.CreateProjectPositionReports(b8eXe3mwH2.Positions.Where(p => p.IsValid && p.DesignResult != null).ToArray(), true);
			IsBusy = false;
		}

		private void SummaryReportCommand_WholeProject_Execute(object o) {
			BusyMessage = "BusyMessage.Report".Localize("Creating report. Please wait...");
			IsBusy = true;
			this.CreateProjectPositionReports(b8eXe3mwH2.Positions.ToArray(), true);
			IsBusy = false;
		}

		private bool SummaryReportCommand_WholeProject_CanExecute(object o) {
			if(b8eXe3mwH2 != null) {
				return b8eXe3mwH2.Positions.Any(p => p.DesignResult != null);
			}
			return false;
		}

		private void OrderListReportCommand_Execute(object o) {
			BusyMessage = "BusyMessage.Report".Localize("Creating report. Please wait...");
			IsBusy = true;
			this.CreateOrderListReport(b8eXe3mwH2.Positions.Where(p => p.DesignResult != null).ToArray());
			IsBusy = false;
		}

		private void CreateOrderListReport(IList<ProjectPosition> positions) {
			if(U9gXhfq4hT != null && positions.Count > 0) {
				CreateReportEventArgs args = new CreateReportEventArgs();
				args.AddAvailableFileFormat("Portable Document Format (*.pdf)", "pdf");
				args.DefaultFileExtension = "pdf";
				if(string.IsNullOrWhiteSpace(ProjectFileName))
					args.FileName = Path.ChangeExtension(string.Format("{0} {1}",
					"General.FileNameOrderList".Localize("Order List"),
					"General.FileNameNewProject".Localize("New Project")), args.DefaultFileExtension);
				else {
					args.FileName = Path.GetFileName(Path.ChangeExtension(string.Format("{0} {1}",
												"General.FileNameOrderList".Localize("Order List"),
												Path.GetFileNameWithoutExtension(ProjectFileName)), args.DefaultFileExtension));
				}
				U9gXhfq4hT(this, args);

				if(args.DoCreate && !string.IsNullOrEmpty(args.FileName)) {
					try {
						FensanorReportManager.CreatePdfOrderListReport(
							args.FileName, b8eXe3mwH2, positions,
							gNsXMo34Ef, nmNXTV8PIy, Assembly.GetEntryAssembly().GetName().Version);

						if(args.ShowAfterCreate)
							Process.Start(args.FileName);
					}
					catch(Exception ex) {
						if(SfeXi2rWrx != null)
							SfeXi2rWrx(this, new ErrorEventArgs() {
								ThrownException = ex,
								ErrorMessage = "ErrorMessage.ReportExportError".Localize("The report could not be exported.").ToString()
							});
					}
				}
			}
		}

	}
}
