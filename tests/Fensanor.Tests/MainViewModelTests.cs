using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels;
using TelvoZo.Fensanor.ViewModels.Events;
using torronia.Toolkit.Localization;
using torronia.Toolkit.Measurement;
using Xunit;
using ErrorEventArgs = TelvoZo.Fensanor.ViewModels.Events.ErrorEventArgs;

namespace Fensanor.Tests
{
	public class MainViewModelTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		private readonly string programFolder = RegistrationService.StorageFolder;
		private readonly string programSettingsFile = MainViewModel.SettingsFile;
		private readonly string settingsFile;

		private readonly CultureInfo culture = CultureInfo.CurrentCulture;

		// the program's session log (written in the background), which the services' tests read too: each test leaves none
		private static readonly string SessionLog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TelvoZo", "Fensanor", "logs", "SessionLog.dat");

		// registration and settings in a folder of their own, as the program keeps them in %APPDATA%; an English system
		public MainViewModelTests()
		{
			CultureInfo.CurrentCulture = new CultureInfo("en-GB");
			Directory.CreateDirectory(folder);
			RegistrationService.StorageFolder = folder;
			MainViewModel.SettingsFile = settingsFile = Path.Combine(folder, "FensanorSettings.xml");
		}

		public void Dispose()
		{
			CultureInfo.CurrentCulture = culture;
			RegistrationService.StorageFolder = programFolder;
			MainViewModel.SettingsFile = programSettingsFile;
			Directory.Delete(folder, true);
			File.Delete(SessionLog);
		}

		// as the start does it: the main view-model, then the registration in the trial period, which the registration info
		// dialog's trial command records, then the project
		private static MainViewModel Start(string fileName = null)
		{
			File.Delete(SessionLog);
			var main = new MainViewModel();
			Logged("start");

			var registration = new RegistrationInfoDialogViewModel();
			Assert.False(registration.IsActivated);
			Assert.True(registration.UseAsTrialVersionCommand.CanExecute(null));
			registration.UseAsTrialVersionCommand.Execute(null);
			main.Initialize(fileName);
			return main;
		}

		private static void Logged(string action)
		{
			for (int i = 0; i < 100 && !ReadSessionLog().Contains($"\"{action}\""); i++)
				System.Threading.Thread.Sleep(50);
		}

		// read so that the background writer may still open the log: a reading that keeps it out makes Mono truncate the file and lose the entry
		internal static string ReadSessionLog()
		{
			if (!File.Exists(SessionLog)) return "";
			using (var reader = new StreamReader(new FileStream(SessionLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
				return reader.ReadToEnd();
		}

		[Fact]
		public void FirstStartMakesTheDefaultProjectAndANewProjectComesFromItsDialog()
		{
			var main = Start();

			Assert.False(File.Exists(settingsFile));
			Assert.Equal(LengthUnit.Metre, main.AppSettingsViewModel.AppSettings.LengthDisplayUnit);
			Assert.Equal("Germany", main.CountryName);
			var position = Assert.Single(main.ProjectPositions);
			Assert.Same(position, main.SelectedProjectPosition);
			Assert.Equal("Position 1", position.DisplayName);
			Assert.IsType<ProjectPositionPageViewModel>(main.CurrentPageViewModel);
			Assert.StartsWith("New Project - Fensanor ", main.ViewTitle);
			Assert.Contains(main.WarningMessages, o => o.Message.StartsWith("The calculation will be based on the entered loads only."));
			Assert.False(main.SaveProjectCommand.CanExecute(null));

			main.CreatingProject += (sender, e) =>
			{
				var dialog = (NewProjectViewModel)e.ViewModel;
				Assert.Equal("Germany", dialog.SelectedCountry.DisplayName);
				dialog.ProjectName = "Bridge";
				dialog.SelectedCountry = dialog.AvailableCountries.Single(o => o.Entity.IsoCountryCode == "AT");
				dialog.PositionTemplateEditorViewModel.TemplateType = ProjectPositionTemplateType.SlabToWallPosition;
				e.ApplyChanges = true;
			};
			main.NewProjectCommand.Execute(null);

			Assert.Equal("Bridge", main.ProjectName);
			Assert.Equal("Austria", main.CountryName);
			Assert.IsType<SlabToWallPosition>(Assert.Single(main.ProjectPositions).Entity);
		}

		[Fact]
		public void SaveSaveAsAndOpenAskToSaveTheChangesAndRememberTheFiles()
		{
			var first = Path.Combine(folder, "first.fensanor");
			var second = Path.Combine(folder, "second.fensanor");
			var main = Start();
			var saveAs = first;
			main.SavingProject += (sender, e) => { e.FileName = saveAs; e.PerformOperation = true; };

			main.ProjectName = "Bridge";
			Assert.True(main.SaveProjectCommand.CanExecute(null));
			main.SaveProjectCommand.Execute(null);
			Assert.True(File.Exists(first));
			Assert.False(main.SaveProjectCommand.CanExecute(null));
			Assert.StartsWith("first.fensanor - Fensanor ", main.ViewTitle);

			saveAs = second;
			main.SaveProjectAsCommand.Execute(null);
			Assert.Equal(second, main.ProjectFileName);

			// a change, then another file: the confirmation saves the change first
			main.ProjectNumber = "42";
			var asked = 0;
			main.ConfirmationRequested += (sender, e) => { asked++; Assert.True(e.CanCancel); e.IsConfirmed = true; };
			main.OpeningProject += (sender, e) => { e.FileName = first; e.PerformOperation = true; };
			main.OpenProjectCommand.Execute(null);
			Assert.Equal(1, asked);
			Assert.Equal(first, main.ProjectFileName);
			Assert.Equal(("Bridge", ""), (main.ProjectName, main.ProjectNumber));
			Assert.Equal("42", Start(second).ProjectNumber);

			// the recently used files are kept with the settings at exit and open from the list
			main.ExitCommand.Execute(null);
			Logged("exit");
			var next = Start();
			Assert.Equal(new[] { first, second }, next.RecentlyUsedFiles.Select(o => o.FullPath));
			next.OpenProjectCommand.Execute(next.RecentlyUsedFiles.Last().FullPath);
			Assert.Equal(("42", second), (next.ProjectNumber, next.ProjectFileName));
		}

		[Fact]
		public void AnInvalidFileGivesTheErrorEventAndKeepsTheProject()
		{
			var file = Path.Combine(folder, "notes.fensanor");
			File.WriteAllText(file, "no project");
			var main = Start();
			var project = main.Project;
			var errors = new List<ErrorEventArgs>();
			main.ErrorOccured += (sender, e) => errors.Add(e);

			main.OpenProjectCommand.Execute(file);

			Assert.Equal("The file is not a valid Fensanor project file.", Assert.Single(errors).ErrorMessage);
			Assert.IsType<InvalidDataException>(errors[0].ThrownException);
			Assert.Same(project, main.Project);
			Assert.Null(main.ProjectFileName);
		}

		[Fact]
		public void ProjectSettingsAndCompanyDataChangeTheProject()
		{
			var main = Start();
			main.EditingProjectSettings += (sender, e) =>
			{
				var settings = (ProjectSettingsViewModel)e.ViewModel;
				settings.Country = settings.AvailableCountries.Single(o => o.Entity.IsoCountryCode == "CH");
				settings.MaxUtilization = "95";
				settings.CompanyData.CompanyName = "Engineering Ltd";
				settings.Client.Name = "City of Bern";
				e.ApplyChanges = true;
			};

			main.EditProjectSettingsCommand.Execute(null);

			Assert.Equal("Switzerland", main.CountryName);
			Assert.False(main.SelectedProjectPosition.Entity.DesignWithConcreteProofs);
			Assert.Equal(95, main.Project.MaxUtilization);
			Assert.Equal("Engineering Ltd", main.Project.CompanyData.CompanyName);
			Assert.Equal("City of Bern", main.Project.Client.Name);
			Assert.True(main.SaveProjectCommand.CanExecute(null));
		}

		[Fact]
		public void AppSettingsSetTheUnitsAndTheLanguageAndAreKept()
		{
			var main = Start();
			var settings = main.AppSettingsViewModel;

			settings.LengthUnitIndex = settings.AvailableLengthUnits.ToList().IndexOf("mm");
			settings.LanguageUiIndex = settings.AvailableLanguages.ToList().IndexOf(new CultureInfo("de-DE").DisplayName);

			Assert.Equal("de-DE", LocalizationService.Instance.CurrentCulture.Name);
			Assert.StartsWith("Neues Projekt - Fensanor ", main.ViewTitle);
			string jointLength = null;
			main.AddingPosition += (sender, e) => jointLength = ((ProjectPositionTemplateEditorViewModel)e.ViewModel).JointLength;
			main.AddPositionCommand.Execute(null);
			Assert.Equal("2000.000mm", jointLength);

			var next = Start();
			Assert.Equal(LengthUnit.Millimetre, next.AppSettingsViewModel.AppSettings.LengthDisplayUnit);
			Assert.Equal("de-DE", next.AppSettingsViewModel.AppSettings.LanguageUi.Name);
			Assert.StartsWith("Neues Projekt - Fensanor ", next.ViewTitle);
		}

		[Fact]
		public void CalculatesTheSelectedAndAllPositionsWhenTheirScopeChecksPass()
		{
			// the default project as the first start makes it, calculated unchanged
			var main = Start();
			main.CalculatePositionCommand.Execute(null);
			var position = main.SelectedProjectPosition.Entity;
			Assert.All(position.DesignResult.DowelConnectionResults, o => Assert.Equal(ElementResultState.Ok, o.SelectedElementResult.State));
			Assert.True(main.SaveProjectCommand.CanExecute(null));

			main.ClonePositionCommand.Execute(null);
			Assert.Equal(new[] { "Position 1", "Position 2" }, main.ProjectPositions.Select(o => o.DisplayName));
			var asked = 0;
			main.ConfirmationRequested += (sender, e) => { asked++; e.IsConfirmed = true; };
			main.CalculateAllPositionsCommand.Execute(null);
			Assert.Equal(1, asked);
			Assert.All(main.Project.Positions, o => Assert.NotNull(o.DesignResult));

			// the load removed on the loads page: the scope check's error is shown and keeps the position from being calculated
			main.SelectedPageName = "pageLoads";
			Assert.IsType<LoadsPageViewModel>(main.CurrentPageViewModel);
			var viewport = main.Viewport3DViewModel;
			viewport.SetSelection(main.SelectedProjectPosition.Entity.ExpansionJoint.Sections[0].DowelConnection.Loads.Single());
			viewport.RemoveLoadCommand.Execute(null);
			var error = Assert.Single(main.WarningMessages, o => o.IsError);
			Assert.Equal("No load is defined for the connection at the joint section A.", error.Message);
			Assert.Null(main.SelectedProjectPosition.Entity.DesignResult);
			Assert.False(main.CalculateAllPositionsCommand.CanExecute(null));
		}

		[Fact]
		public void ReportsAndOrderListsAreWrittenWhereTheReportEventSays()
		{
			var main = Start();
			main.CalculatePositionCommand.Execute(null);
			var requested = new List<CreateReportEventArgs>();
			var errors = new List<ErrorEventArgs>();
			string fileName = null;
			main.CreatingReport += (sender, e) => { requested.Add(e); e.FileName = Path.Combine(folder, fileName ?? e.FileName); e.DoCreate = true; };
			main.ErrorOccured += (sender, e) => errors.Add(e);

			main.CreateOrderListReportCommand.Execute(null);
			Assert.Equal("Order List New Project.pdf", Path.GetFileName(requested[0].FileName));
			Assert.Equal(new[] { "pdf", "xlsx" }, requested[0].AvailableFileFormats.Select(o => o.FileExtension));
			Assert.StartsWith("%PDF", File.ReadAllText(requested[0].FileName));
			fileName = "Order List.xlsx";
			main.CreateOrderListReportCommand.Execute(null);
			Assert.StartsWith("PK", File.ReadAllText(Path.Combine(folder, fileName)));
			Assert.Empty(errors);

			// the short, long and detailed reports build their data, then render their drawings on the WPF viewport: on Mono they stop there
			Assert.False(main.CreatePositionDetailedReportCommand.CanExecute(null));
			main.AppSettingsViewModel.AppSettings.EnableDetailedReport = true;
			var reports = new[] { main.CreatePositionReportCommand, main.CreatePositionShortReportCommand, main.CreatePositionDetailedReportCommand,
				main.CreateProjectReportCommand, main.CreateProjectShortReportCommand, main.CreateProjectDetailedReportCommand };
			foreach (var report in reports)
			{
				Assert.True(report.CanExecute(null));
				report.Execute(null);
			}
			Assert.Equal(2 + reports.Length, requested.Count);
			Assert.Equal(reports.Length, errors.Count);
			Assert.All(errors, o => Assert.Matches("(?s)PresentationCore.*BitmapExporter", o.ThrownException.ToString()));
		}

		[Fact]
		public void DxfExportWritesTheSelectedPositionsDrawings()
		{
			var main = Start();
			Assert.False(main.CreatePositionDxfCommand.CanExecute(CadExportType.DowelPositions));
			main.CalculatePositionCommand.Execute(null);
			main.ExportingDxf += (sender, e) =>
			{
				Assert.Equal(("New Project.dxf", "dxf"), (e.FileName, e.DefaultFileExtension));
				e.FileName = Path.Combine(folder, "Bridge.dxf");
				e.DoCreate = true;
			};

			main.CreatePositionDxfCommand.Execute(CadExportType.DowelPositions);
			main.CreatePositionDxfCommand.Execute(CadExportType.VerticalLoadReinforcement);

			Assert.Contains("ENTITIES", File.ReadAllText(Path.Combine(folder, "Bridge.dxf")));
			Assert.Contains("ENTITIES", File.ReadAllText(Path.Combine(folder, "Bridge - A.dxf")));
			// no horizontal load, no drawings of horizontal load dowels
			Assert.False(main.CreatePositionDxfCommand.CanExecute(CadExportType.HorizontalLoadReinforcement));
		}

		// Process.Start(address) on Mono first runs a program of that name found on the PATH: one that writes its name
		// down stands in for the mail program and the browser
		private string Opened(ICommand link, string address)
		{
			var programs = Path.Combine(folder, "programs");
			var program = Path.Combine(programs, address);
			var log = Path.Combine(folder, "opened.txt");
			Directory.CreateDirectory(Path.GetDirectoryName(program));
			File.WriteAllText(program, "#!/bin/sh\necho \"$0\" > \"" + log + "\"\n");
			Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();
			File.Delete(log);
			var path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", programs + Path.PathSeparator + path);
			try
			{
				Assert.True(link.CanExecute(null));
				link.Execute(null);
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
			}
			for (int i = 0; i < 100 && !File.Exists(log); i++)
				System.Threading.Thread.Sleep(50);
			return File.ReadAllText(log).Trim().Substring(programs.Length + 1);
		}

		[Fact]
		public void LinksOpenTheCountrysAddressesAndExitSavesTheSettingsAndLogsTheSession()
		{
			var main = Start();
			var country = main.Project.Country;
			Assert.Equal("mailto:" + country.MfoEmail, Opened(main.OpenEmailCommand, "mailto:" + country.MfoEmail));
			Assert.Equal(country.TechDocsUrl, Opened(main.OpenTechDocsUrlCommand, country.TechDocsUrl));
			Assert.Equal(country.TenderTextsUrl, Opened(main.OpenTenderTextUrlCommand, country.TenderTextsUrl));

			// exit asks to save the changes: cancelled it stays, otherwise it closes, keeps the settings and logs the end of the session
			main.ProjectName = "Bridge";
			var closed = false;
			var answer = new Action<ConfirmationRequestEventArgs>(e => e.IsCancelled = true);
			main.ConfirmationRequested += (sender, e) => answer(e);
			main.Closing += (sender, e) => closed = true;
			main.ExitCommand.Execute(null);
			Assert.False(closed);
			// saving confirmed, but its file dialog cancelled: the unsaved project stays too
			answer = e => e.IsConfirmed = true;
			main.SavingProject += (sender, e) => e.PerformOperation = false;
			main.ExitCommand.Execute(null);
			Assert.False(closed);
			answer = e => e.IsConfirmed = false;
			main.ExitCommand.Execute(null);
			Assert.True(closed);
			Assert.True(File.Exists(settingsFile));
			Logged("exit");
			Assert.Equal(new[] { "start", "exit" }, Newtonsoft.Json.Linq.JArray.Parse(ReadSessionLog()).Select(o => (string)o["action"]));
		}
	}
}
