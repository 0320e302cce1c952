using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Services.ScopeChecks;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Measurement;
using Xunit;

namespace Fensanor.Tests
{
	public class ServicesTests
	{
		// the repository as the program creates it, on the catalogue the build puts beside the program
		private readonly FensanorRepository repository = new FensanorRepository(
			Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fensanor.mdb"), null);

		private Country Country(string isoCode) => repository.GetAllCountries().Single(o => o.IsoCountryCode == isoCode);

		private static string TempPath(string name) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + name);

		[Fact]
		public void NewProjectTakesAPositionFromEachTemplateWithTheCountryDefaults()
		{
			var germany = Country("DE");
			var positions = new ProjectPosition[]
			{
				new SlabToSlabPositionFactory(repository, germany) { DefaultExpansionJointLength = 3000, DefaultExpansionJointWidth = 20, DefaultSlabThickness = 250 }.CreateProjectPosition(),
				new SlabToWallPositionFactory(repository, germany) { DefaultExpansionJointLength = 3000, DefaultExpansionJointWidth = 20, DefaultSlabThickness = 250 }.CreateProjectPosition(),
				new SlabToGirderPositionFactory(repository, germany) { DefaultExpansionJointLength = 3000, DefaultExpansionJointWidth = 20, DefaultSlabThickness = 250, DefaultGirderThickness = 400 }.CreateProjectPosition(),
				new WallToEndOfWallPositionFactory(repository, germany) { DefaultExpansionJointLength = 2500, DefaultExpansionJointWidth = 20, DefaultWallThickness = 300 }.CreateProjectPosition(),
				new WallToFaceOfWallPositionFactory(repository, germany) { DefaultExpansionJointLength = 2500, DefaultExpansionJointWidth = 20, DefaultWallThicknessLeft = 300, DefaultWallThicknessRight = 350, DefaultWallLength = 4000 }.CreateProjectPosition(),
			};

			Assert.Equal(new[] { InstallationType.PlateToPlate, InstallationType.PlateToWall, InstallationType.PlateToGirder, InstallationType.WallToEndOfWall, InstallationType.WallToFaceOfWall },
				positions.Select(o => o.InstallationType).ToArray());
			foreach (var position in positions)
			{
				Assert.Equal(DowelSystemType.Fensanor, position.DowelSystemType);
				Assert.Equal("C20/25", position.ConcreteClassElementLeft.Name);
				Assert.Equal(germany.DefaultSafetyFactorPermLoad, position.SafetyFactorPermLoad);
				Assert.True(position.DesignWithConcreteProofs);
				var section = position.ExpansionJoint.Sections.Single();
				Assert.Equal(20, section.Width, 6);
				Assert.Equal(MovementType.Longitudinal, section.DowelConnection.MovementType);
				Assert.Same(section, section.DowelConnection.ExpansionJointSection);
			}
			Assert.Equal(new[] { 250d, 400d }, new[] { positions[2].ExpansionJoint.Path[1].ThicknessConcreteElementLeft, positions[2].ExpansionJoint.Path[1].ThicknessConcreteElementRight });
			Assert.Equal(new[] { 0d, 4000d }, ((WallToFaceOfWallPosition)positions[4]).Supports.Select(o => o.Position));
			Assert.Equal(350, ((WallToFaceOfWallPosition)positions[4]).WallThickness);

			var project = new FensanorProjectFactory(repository).CreateProject(germany, new CompanyData(), "Car park", "P-17", positions[1]);
			Assert.Equal(("Car park", "P-17", 100), (project.ProjectName, project.ProjectNumber, project.MaxUtilization));
			Assert.Same(positions[1], project.Positions.Single());
		}

		[Fact]
		public void NoConcreteProofsAreDesignedInSwitzerlandAndAustraliaWhateverTheTemplate()
		{
			foreach (var isoCode in new[] { "CH", "AS" })
			{
				Assert.False(new SlabToSlabPositionFactory(repository, Country(isoCode)).CreateProjectPosition().DesignWithConcreteProofs);
				Assert.False(new WallToEndOfWallPositionFactory(repository, Country(isoCode)).CreateProjectPosition().DesignWithConcreteProofs);
			}
		}

		[Fact]
		public void DefaultProjectHoldsOneLoadedSlabToSlabPosition()
		{
			var project = new FensanorProjectFactory(repository).CreateDefaultProject(Country("AT"), new CompanyData());

			var position = (SlabToSlabPosition)project.Positions.Single();
			var section = position.ExpansionJoint.Sections.Single();
			Assert.Equal((4000d, 20d, 300d), (section.Length, section.Width, section.MinConcreteThicknessLeft));
			var load = (UniformLineLoad)section.DowelConnection.Loads.Single();
			Assert.Equal((0d, 4000d, 20d, 40d), (load.StartPosition, load.EndPosition, load.CharPermanentLoad, load.CharVariableLoad));
			Assert.Equal(1.0, project.ReductionFactorConcreteMaterial);

			var connection = new DowelConnectionFactory().CreateDowelConnection();
			Assert.Equal((25d, 30d, 25d), (connection.ConcreteCoverTop, connection.ConcreteCoverSide, connection.ConcreteCoverBottom));
			Assert.Equal(ConstantDowelElementSpacingType.SlabThicknessDependent, connection.ConstantDowelElementSpacingType);
		}

		// --- save and open ---

		private FensanorProjectSerializer Serializer() => new FensanorProjectSerializer(repository, repository, repository);

		private static string ProjectData(string fileName)
		{
			using (var zip = ZipFile.OpenRead(fileName))
			using (var reader = new StreamReader(zip.GetEntry("projectdata.json").Open()))
				return reader.ReadToEnd();
		}

		[Fact]
		public void SavedProjectOpensWithEqualContentAndItsResults()
		{
			var project = new FensanorProjectFactory(repository).CreateDefaultProject(Country("DE"), new CompanyData { CompanyName = "Plan & Bau" });
			project.ProjectName = "Car park";
			project.AddPosition(new SlabToWallPositionFactory(repository, Country("DE")) { DefaultExpansionJointLength = 3000, DefaultExpansionJointWidth = 30, DefaultSlabThickness = 250, DefaultJointPosition = 1200 }.CreateProjectPosition());
			var position = project.Positions.First();
			var connection = position.ExpansionJoint.Sections[0].DowelConnection;
			connection.AddLoad(new PointLoad { Position = 1500, CharVariableLoad = 35 });

			// a design result as the calculation leaves it: element results with positions, reinforcement and load combinations keyed by position
			var elementResult = new FensanorElementResult { Element = repository.GetFensanorElement(2), State = ElementResultState.Ok };
			var dowel = new ElementPosition(500, 150, false);
			elementResult.AddPosition(dowel);
			elementResult.AddPosition(new ElementPosition(1500, 150, false));
			var reinforcement = new ReinforcementResult { ReinforcementResultType = ReinforcementResultType.Normal };
			reinforcement.AddReinforcementDefinition(new ReinforcementDefinition { Diameter = 12, NumberOfBars = 4 });
			elementResult.AddReinforcementResultLeft(dowel, reinforcement);
			var combination = new EnLoadCombinationResult { LoadCombinationId = 3 };
			combination.AddElementPositionResult(dowel, new ElementPositionResult { VerticalLoad = 42 });
			elementResult.AddLoadCombinationResult(combination);
			var connectionResult = new DowelConnectionResult { DowelConnection = connection };
			connectionResult.AddElementResult(elementResult);
			connectionResult.SelectBestSolution();
			position.DesignResult = new DesignResult();
			position.DesignResult.AddDowelConnectionResult(connectionResult);

			var fileName = TempPath(".fensanor");
			var copyName = TempPath(".fensanor");
			try
			{
				Serializer().Serialize(project, fileName);
				var opened = Serializer().Deserialize(fileName);

				Assert.Same(repository.GetCountry(1), opened.Country);
				Assert.Equal(("Car park", "Plan & Bau"), (opened.ProjectName, opened.CompanyData.CompanyName));
				Assert.Equal(new[] { typeof(SlabToSlabPosition), typeof(SlabToWallPosition) }, opened.Positions.Select(o => o.GetType()));
				var openedPosition = opened.Positions.First();
				Assert.Same(repository.GetConcreteClass(position.ConcreteClassElementLeft.Id), openedPosition.ConcreteClassElementLeft);
				var openedSection = openedPosition.ExpansionJoint.Sections[0];
				Assert.Same(openedPosition.ExpansionJoint.Path[1], openedSection.EndNode);
				Assert.Equal(new Point2d(4000, 0), openedSection.EndNode.Position);
				Assert.Equal(new[] { typeof(UniformLineLoad), typeof(PointLoad) }, openedSection.DowelConnection.Loads.Select(o => o.GetType()));
				Assert.Equal(1200, ((SlabToWallPosition)opened.Positions.Last()).JointPosition);

				var openedConnectionResult = openedPosition.DesignResult.DowelConnectionResults.Single();
				Assert.Same(openedSection.DowelConnection, openedConnectionResult.DowelConnection);
				var openedElementResult = (FensanorElementResult)openedConnectionResult.SelectedElementResult;
				Assert.Same(openedElementResult, openedConnectionResult.ElementResults.Single());
				Assert.Same(repository.GetFensanorElement(2), openedElementResult.Element);
				var openedDowel = openedElementResult.Positions.First();
				Assert.Equal(12u, openedElementResult.GetReinforcementResultLeft(openedDowel, ReinforcementResultType.Normal).ReinforcementDefinitions.Single().Diameter);
				Assert.Equal(42, ((LoadCombinationResult)openedElementResult.LoadCombinationResults.Single()).GetElementPositionResult(openedDowel).VerticalLoad);

				// saved again, the opened project gives the same file content
				Serializer().Serialize(opened, copyName);
				Assert.Equal(ProjectData(fileName), ProjectData(copyName));
			}
			finally
			{
				File.Delete(fileName);
				File.Delete(copyName);
			}
		}

		[Fact]
		public void NewerDataVersionAndForeignFilesEachGiveTheirOwnError()
		{
			var newer = TempPath(".fensanor");
			var foreign = TempPath(".txt");
			var markerless = TempPath(".zip");
			try
			{
				using (var zip = ZipFile.Open(newer, ZipArchiveMode.Create))
				using (var writer = new StreamWriter(zip.CreateEntry(".fensanorproject").Open()))
					writer.WriteLine("2.0.0.0");
				File.WriteAllText(foreign, "not a project");
				using (var zip = ZipFile.Open(markerless, ZipArchiveMode.Create))
					zip.CreateEntry("projectdata.json");

				Assert.Throws<DataVersionException>(() => Serializer().Deserialize(newer));
				Assert.Throws<InvalidDataException>(() => Serializer().Deserialize(foreign));
				Assert.Throws<InvalidDataException>(() => Serializer().Deserialize(markerless));
			}
			finally
			{
				File.Delete(newer);
				File.Delete(foreign);
				File.Delete(markerless);
			}
		}

		// --- scope checks ---

		private static void Load(ExpansionJointSection section, params Load[] loads)
		{
			foreach (var load in loads)
				section.DowelConnection.AddLoad(load);
		}

		/// <summary>A good position of the kind the check is about, broken the way the check looks for.</summary>
		private (FensanorProject, ProjectPosition) Position(string check, Country country)
		{
			ProjectPosition position = check == "SupportPosition" || check == "SlabToWallBottomEdgeDistance" || check == "SlabToWall"
				? new SlabToWallPositionFactory(repository, country) { DefaultExpansionJointLength = 3000, DefaultExpansionJointWidth = 20, DefaultSlabThickness = 220, DefaultWallThickness = 300, DefaultJointPosition = 1000 }.CreateProjectPosition()
				: new SlabToSlabPositionFactory(repository, country).CreateProjectPosition();
			var project = new FensanorProjectFactory(repository).CreateProject(country, new CompanyData(), "P", "1", position);
			var joint = position.ExpansionJoint;
			var section = joint.Sections[0];
			var connection = section.DowelConnection;
			Load(section, new UniformLineLoad { StartPosition = 0, EndPosition = 3000, CharPermanentLoad = 10 });

			if (check.StartsWith("Angled") || check == "JointSectionAngle")
			{
				joint.AddPathNode(new ExpansionJointPathNode { Position = check == "JointSectionAngle" ? new Point2d(1000, 200) : new Point2d(3000, 2000), ThicknessConcreteElementLeft = 220, ThicknessConcreteElementRight = 220 });
				if (check != "JointSectionAngle")
				{
					joint.Sections[1].DowelConnection = new SlabToSlabPositionFactory(repository, country).CreateDefaultDowelConnection(joint.Sections[1]);
					Load(joint.Sections[1], new UniformLineLoad { StartPosition = 0, EndPosition = 2000, CharPermanentLoad = 10 });
				}
				if (check == "AngledJointElementCollision")
					joint.Sections[1].DowelConnection.MovementType = MovementType.LongitudinalAndLateral;
			}

			switch (check)
			{
				case "CharacteristicLoadsDnd": position.DowelSystemType = DowelSystemType.FensanorDnd; break;
				case "ConcreteCoverSide": connection.ConcreteCoverSide = 110; break;
				case "ConcreteCoverTopBottom": connection.ConcreteCoverTop = 195; break;
				case "CustomReinforcementDiameterRange": connection.UseCustomReinforcementDiameter = true; connection.CustomReinforcementDiameterX = 10; connection.CustomReinforcementDiameterY = 28; break;
				case "CustomReinforcementDiameterXy": connection.UseCustomReinforcementDiameter = true; connection.CustomReinforcementDiameterX = 12; connection.CustomReinforcementDiameterY = 10; break;
				case "FixedDowelSpacing": connection.ConstantDowelElementSpacingType = ConstantDowelElementSpacingType.CustomFixedValue; connection.CustomDowelElementSpacing = 3000; break;
				case "HeightOffset": ((SlabToSlabPosition)position).HeightOffset = -220; break;
				case "CombinedLoadJointMovement": Load(section, new HorizontalLoad { CharPermanentLoad = 5 }); break;
				case "LineLoadPosition": ((UniformLineLoad)connection.Loads.Single()).EndPosition = 3200; break;
				case "MaxJointWidth": connection.LongitudinalMovement = 25; section.Width = 40; break;
				case "NoLoadDefined": connection.ClearLoads(); break;
				case "PointLoadPosition": Load(section, new PointLoad { Position = 3100, CharVariableLoad = 10 }); break;
				case "SupportPosition": ((SlabToWallPosition)position).AddSupport(new Support { Position = 3100 }); break;
				case "SollabexJointMovement": position.DowelSystemType = DowelSystemType.Sollabex; connection.LongitudinalMovement = 10; break;
				case "SlabToWallBottomEdgeDistance": ((SlabToWallPosition)position).JointPosition = 600; break;
			}
			return (project, position);
		}

		[Theory]
		[InlineData("CharacteristicLoadsDnd")]
		[InlineData("ConcreteCoverSide")]
		[InlineData("ConcreteCoverTopBottom")]
		[InlineData("CustomReinforcementDiameterRange")]
		[InlineData("CustomReinforcementDiameterXy")]
		[InlineData("FixedDowelSpacing")]
		[InlineData("HeightOffset")]
		[InlineData("JointSectionAngle")]
		[InlineData("AngledJointMovement", "AngledJointElementCollision")]
		[InlineData("CombinedLoadJointMovement")]
		[InlineData("LineLoadPosition")]
		[InlineData("MaxJointWidth")]
		[InlineData("NoLoadDefined")]
		[InlineData("PointLoadPosition")]
		[InlineData("SupportPosition")]
		[InlineData("SollabexJointMovement")]
		[InlineData("SlabToWallBottomEdgeDistance")]
		[InlineData("AngledJointElementCollision")]
		public void EachScopeCheckFlagsItsCaseOnly(string check, string alsoFlagged = null)
		{
			var engine = ScopeCheckEngine.CreateStandardEngine(repository, repository);
			var (project, position) = Position(check, Country("DE"));

			var passed = engine.PerformScopeChecks(project, position, out var results);

			Assert.Equal(new[] { check, alsoFlagged }.Where(o => o != null).OrderBy(o => o), results.Select(o => o.ScopeCheckId).OrderBy(o => o));
			Assert.Same(position, results.First().GetParameterValue<ProjectPosition>("ProjectPosition"));
			Assert.Equal(check == "AngledJointElementCollision", passed);
		}

		[Fact]
		public void GoodPositionsPassEveryScopeCheck()
		{
			var engine = ScopeCheckEngine.CreateStandardEngine(repository, repository);
			Assert.Equal(18, engine.ScopeChecks.Select(o => o.ScopeCheckId).Distinct().Count());

			foreach (var (project, position) in new[] { Position("", Country("DE")), Position("SlabToWall", Country("AT")) })
			{
				Assert.True(engine.PerformScopeChecks(project, out var results));
				Assert.Empty(results);
			}
		}

		[Fact]
		public void MaxJointWidthIsTheCountrysLimitOfTheDowelSystem()
		{
			var check = new MaxJointWidthCheck(repository, repository);
			foreach (var (isoCode, width, flagged) in new[] { ("DE", 60d, false), ("DE", 61d, true), ("AT", 55d, true) })
			{
				var (project, position) = Position("", Country(isoCode));
				position.ExpansionJoint.Sections[0].Width = width;
				var result = check.PerformCheck(project, position).SingleOrDefault();
				Assert.Equal(flagged, result != null);
			}
			var (egcodubelProject, egcodubel) = Position("", Country("DE"));
			egcodubel.DowelSystemType = DowelSystemType.Egcodubel;
			egcodubel.ExpansionJoint.Sections[0].Width = 55;
			Assert.Equal(50d, check.PerformCheck(egcodubelProject, egcodubel).Single().GetParameterValue<double>("MaxJointWidth"));
		}

		// --- settings, units ---

		[Fact]
		public void AppSettingsAreSavedAndLoadedAgain()
		{
			var settings = new FensanorAppSettings(repository);
			Assert.Equal("DE", settings.DefaultCountry.IsoCountryCode);
			Assert.Equal((LengthUnit.Metre, ForceUnit.Kilonewton, StressUnit.NewtonPerSqMillimetre), (settings.LengthDisplayUnit, settings.ForceDisplayUnit, settings.StressDisplayUnit));
			Assert.Empty(settings.RecentlyUsedFiles);

			settings.DefaultCountry = Country("CH");
			settings.LengthDisplayUnit = LengthUnit.Millimetre;
			settings.MomentDisplayUnit = MomentUnit.KilonewtonMetre;
			settings.EnableDetailedReport = true;
			settings.LanguageUi = new System.Globalization.CultureInfo("de-DE");
			settings.DefaultCompanyData = new CompanyData { CompanyName = "Plan & Bau", Email = "info@plan.example" };
			settings.AddRecentlyUsedFile("a.fensanor");
			settings.AddRecentlyUsedFile("b.fensanor");
			settings.AddRecentlyUsedFile("a.fensanor");
			var fileName = TempPath(".xml");
			try
			{
				settings.SaveToFile(fileName);
				var loaded = new FensanorAppSettings(repository);
				loaded.LoadFromFile(fileName);

				Assert.Same(Country("CH"), loaded.DefaultCountry);
				Assert.Equal((LengthUnit.Millimetre, MomentUnit.KilonewtonMetre, true), (loaded.LengthDisplayUnit, loaded.MomentDisplayUnit, loaded.EnableDetailedReport));
				Assert.Equal("de-DE", loaded.LanguageUi.Name);
				Assert.Equal(("Plan & Bau", "info@plan.example"), (loaded.DefaultCompanyData.CompanyName, loaded.DefaultCompanyData.Email));
				Assert.Equal(new[] { "a.fensanor", "b.fensanor" }, loaded.RecentlyUsedFiles);

				// a language id this system has no culture for (a custom culture's) leaves the language to the system's, the rest loads
				File.WriteAllText(fileName, File.ReadAllText(fileName).Replace(">1031<", ">4096<"));
				loaded.LoadFromFile(fileName);
				Assert.Equal((System.Globalization.CultureInfo.CurrentCulture, LengthUnit.Millimetre), (loaded.LanguageUi, loaded.LengthDisplayUnit));
			}
			finally
			{
				File.Delete(fileName);
			}
		}

		[Fact]
		public void MeasureConverterConvertsFormatsAndParsesBack()
		{
			var converter = new MeasureConverter { DecimalSeparator = ".", LengthBaseUnit = LengthUnit.Millimetre, LengthDisplayUnit = LengthUnit.Metre, LengthPrecision = 2, ForceBaseUnit = ForceUnit.Kilonewton, ForceDisplayUnit = ForceUnit.Newton, ForcePrecision = 0 };

			Assert.StartsWith("2.50", converter.ConvertLength(2500));
			Assert.EndsWith("m", converter.ConvertLength(2500));
			Assert.Equal("2.50", converter.ConvertLength(2500, false));
			Assert.Equal(2500, converter.BackConvertLength("2.5 m"), 9);
			Assert.Equal(1.5, converter.BackConvertForce("1500 N"), 9);
			Assert.StartsWith("12.5", converter.ConvertShortLength(12.5));
			Assert.Equal(12.5, converter.BackConvertShortLength("12.5 mm"), 9);
			converter.DecimalSeparator = ",";
			Assert.Equal(1250, converter.BackConvertLength("1,25 m"), 9);
			Assert.Equal(7, converter.BackConvertLength("no number", 7));
			Assert.Throws<FormatException>(() => converter.BackConvertLength(""));
		}

		// --- registration, usage log, update ---

		[Fact]
		public void FreshInstallationIsInItsTrialWhichExpiresAndNoActivationCodeIsAccepted()
		{
			var folder = TempPath("");
			var programFolder = RegistrationService.StorageFolder;
			RegistrationService.StorageFolder = folder;
			try
			{
				Assert.True(RegistrationService.IsInTrialPeriod());
				Assert.False(RegistrationService.IsActivated());
				RegistrationService.RegisterTrialUsage();
				Assert.True(RegistrationService.IsInTrialPeriod());
				var code = RegistrationService.GetRegistrationCode();
				Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4}){3}$", code);
				Assert.Equal(code, RegistrationService.GetRegistrationCode());

				foreach (var activationCode in new[] { null, "", code, "0000-0000-0000-0000" })
				{
					Assert.False(RegistrationService.IsValidActivationCode(activationCode));
					Assert.Throws<ArgumentException>(() => RegistrationService.Register(activationCode));
				}
				Assert.False(RegistrationService.IsActivated());

				// the first use moved back beyond the trial period
				var file = Directory.GetFiles(folder).Single();
				var stored = File.ReadAllText(file);
				var firstUse = System.Text.RegularExpressions.Regex.Match(stored, "<FirstUse>([^<]*)</FirstUse>").Groups[1].Value;
				var aged = (DateTime.UtcNow - RegistrationService.TrialPeriod - TimeSpan.FromHours(1)).ToString("o");
				File.WriteAllText(file, stored.Replace(firstUse, aged));
				Assert.False(RegistrationService.IsInTrialPeriod());
				RegistrationService.RegisterTrialUsage();
				Assert.False(RegistrationService.IsInTrialPeriod());
			}
			finally
			{
				RegistrationService.StorageFolder = programFolder;
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void StartCalculationAndExitAreWrittenToTheSessionLog()
		{
			var logFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TelvoZo", "Fensanor", "logs", "SessionLog.dat");
			if (File.Exists(logFile)) File.Delete(logFile);
			var tracking = new TrackingService(null);

			// each entry is written in the background; wait for it before the next
			void Logged(Action log, string action)
			{
				log();
				for (int i = 0; i < 100 && !MainViewModelTests.ReadSessionLog().Contains($"\"{action}\""); i++)
					System.Threading.Thread.Sleep(50);
			}
			Logged(tracking.LogApplicationStartup, "start");
			Logged(tracking.LogCalculation, "calculation");
			Logged(tracking.LogApplicationExit, "exit");

			var entries = Newtonsoft.Json.Linq.JArray.Parse(MainViewModelTests.ReadSessionLog());
			Assert.Equal(new[] { "start", "calculation", "exit" }, entries.Select(o => (string)o["action"]));
			Assert.All(entries, o => DateTime.Parse((string)o["datetime"]));

			// without an activation key nothing is sent and the log stays
			tracking.SendLogs();
			Assert.True(File.Exists(logFile));
			File.Delete(logFile);
		}

		[Fact]
		public void UpdateCheckAsksTheUpdaterWhichHasNoUpdate()
		{
			var updater = Path.Combine(Path.GetDirectoryName(typeof(AutoUpdateService).Assembly.Location), "Updater.exe");
			Assert.True(File.Exists(updater));
			Assert.False(AutoUpdateService.IsUpdateAvailable());
			AutoUpdateService.StartAutoUpdate();
		}
	}
}
