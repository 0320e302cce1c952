using System;
using System.IO;
using System.Linq;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Measurement;
using Xunit;

namespace Fensanor.Tests
{
	// the program writes its session log where the services' log test reads it: one at a time
	[Collection("Session log")]
	public class EditingViewModelTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		private readonly string programFolder = RegistrationService.StorageFolder;
		private readonly string programSettingsFile = MainViewModel.SettingsFile;

		// registration and settings in a folder of their own, as the program keeps them in %APPDATA%
		public EditingViewModelTests()
		{
			Directory.CreateDirectory(folder);
			RegistrationService.StorageFolder = folder;
			MainViewModel.SettingsFile = Path.Combine(folder, "FensanorSettings.xml");
		}

		public void Dispose()
		{
			RegistrationService.StorageFolder = programFolder;
			MainViewModel.SettingsFile = programSettingsFile;
			Directory.Delete(folder, true);
		}

		/// <summary>The program started on a new project, with a position of the given template added through the template editor.</summary>
		private sealed class Editor
		{
			public readonly MainViewModel Main = new MainViewModel();
			public readonly ProjectPosition Position;
			// values typed in the units the settings display, of the model's (mm, N)
			public readonly MeasureConverter Units;

			public Editor(ProjectPositionTemplateType type, Action<ProjectPositionTemplateEditorViewModel> edit = null)
			{
				Main.Initialize(null);
				var settings = Main.AppSettingsViewModel.AppSettings;
				Units = new MeasureConverter
				{
					LengthBaseUnit = LengthUnit.Millimetre,
					ForcePerLengthBaseUnit = ForcePerLengthUnit.NewtonPerMillimetre,
					LengthDisplayUnit = settings.LengthDisplayUnit,
					LengthPrecision = FensanorAppSettings.GetDefaultPrecision(settings.LengthDisplayUnit),
					ShortLengthDisplayUnit = settings.ShortLengthDisplayUnit,
					ForceDisplayUnit = settings.ForceDisplayUnit,
					ForcePrecision = FensanorAppSettings.GetDefaultPrecision(settings.ForceDisplayUnit),
					ForcePerLengthDisplayUnit = settings.ForcePerLengthDisplayUnit,
					ForcePerLengthPrecision = FensanorAppSettings.GetDefaultPrecision(settings.ForcePerLengthDisplayUnit)
				};
				Main.AddingPosition += (sender, e) =>
				{
					var template = (ProjectPositionTemplateEditorViewModel)e.ViewModel;
					template.TemplateType = type;
					edit?.Invoke(template);
					e.ApplyChanges = true;
				};
				Main.AddPositionCommand.Execute(null);
				Position = Main.SelectedProjectPosition.Entity;
			}

			public Viewport3DViewModel Viewport => Main.Viewport3DViewModel;

			public T Page<T>(string name) where T : ViewModelBase
			{
				Main.SelectedPageName = name;
				return (T)Main.CurrentPageViewModel;
			}

			public T Act<T>(Viewport3DActionType action, params Point3d[] points) where T : Viewport3DActionViewModel
			{
				Viewport.RequestAction(action);
				var actionViewModel = (T)Viewport.CurrentActionViewModel;
				foreach (var point in points.Take(points.Length - 1))
				{
					actionViewModel.CursorPosition = point;
					actionViewModel.AddIntermediateActionPoint();
				}
				actionViewModel.CursorPosition = points.Last();
				return actionViewModel;
			}
		}

		private static Point3d At(double x, double y) => new Point3d(x, y, 0);

		[Fact]
		public void TemplateEditorAddsEachPositionTypeWithItsGeometry()
		{
			var expected = new[]
			{
				(ProjectPositionTemplateType.SlabToSlabPosition, typeof(SlabToSlabPosition), typeof(SlabToSlabGeometryViewModel)),
				(ProjectPositionTemplateType.SlabToWallPosition, typeof(SlabToWallPosition), typeof(SlabToWallGeometryViewModel)),
				(ProjectPositionTemplateType.SlabToGirderPosition, typeof(SlabToGirderPosition), typeof(SlabToGirderGeometryViewModel)),
				(ProjectPositionTemplateType.WallToEndOfWallPosition, typeof(WallToEndOfWallPosition), typeof(WallToEndOfWallGeometryViewModel)),
				(ProjectPositionTemplateType.WallToFaceOfWallPosition, typeof(WallToFaceOfWallPosition), typeof(WallToFaceOfWallGeometryViewModel)),
				// girder to girder has no view-model of its own: the template makes a wall position of the girder's size
				(ProjectPositionTemplateType.GirderToGirderPosition, typeof(WallToEndOfWallPosition), typeof(WallToEndOfWallGeometryViewModel)),
			};
			foreach (var (template, positionType, geometryType) in expected)
			{
				// the joint widths offered are those the system's elements allow in the project's country
				var editor = new Editor(template, o => Assert.All(o.AvailableDowelSystemTypes.ToList(), type =>
				{
					o.SelectedDowelSystemType = type;
					Assert.NotEmpty(o.AvailableJointWidths);
				}));
				Assert.IsType(positionType, editor.Position);
				Assert.IsType(geometryType, editor.Page<ViewModelBase>("pageJointGeometry"));
				Assert.Equal(2, editor.Main.ProjectPositions.Count);
			}
		}

		[Fact]
		public void PositionsAreEditedClonedMovedAndRemoved()
		{
			var editor = new Editor(ProjectPositionTemplateType.SlabToWallPosition);
			var main = editor.Main;
			var page = editor.Page<ProjectPositionPageViewModel>("pageProjectPosition");
			page.Description = "Balcony";
			page.IdenticalPositionsCount = 5000;
			page.SafetyFactorPermLoad = "1.50";
			page.ConcreteClassSlab1 = page.AvailableConcreteClasses.Last();
			Assert.Equal("Balcony", editor.Position.Description);
			Assert.Equal(999u, editor.Position.IdenticalPositionsCount);
			Assert.Equal(1.5, editor.Position.SafetyFactorPermLoad);
			Assert.Same(page.AvailableConcreteClasses.Last().Entity, editor.Position.ConcreteClassElementLeft);

			main.ClonePositionCommand.Execute(null);
			var clone = main.SelectedProjectPosition.Entity;
			Assert.IsType<SlabToWallPosition>(clone);
			Assert.NotSame(editor.Position, clone);
			Assert.Equal("Balcony", clone.Description);
			Assert.Equal(new[] { editor.Position, clone }, main.Project.Positions.Skip(1));

			main.MovePositionUpCommand.Execute(null);
			Assert.Equal(new[] { clone, editor.Position }, main.Project.Positions.Skip(1));
			Assert.Same(clone, main.SelectedProjectPosition.Entity);

			main.RemovePositionCommand.Execute(null);
			Assert.DoesNotContain(clone, main.Project.Positions);
			Assert.Equal(2, main.ProjectPositions.Count);
		}

		[Fact]
		public void JointGeometryNodesAreAddedInsertedMovedAndRemoved()
		{
			var editor = new Editor(ProjectPositionTemplateType.SlabToSlabPosition);
			var joint = editor.Position.ExpansionJoint;
			var geometry = editor.Page<SlabToSlabGeometryViewModel>("pageJointGeometry");

			var add = editor.Act<AddNodeActionViewModel>(Viewport3DActionType.AddNode, At(3000, 1000));
			Assert.True(add.CanFinishAction);
			add.FinishAction();
			Assert.Equal(new[] { 0d, 2000, 3000 }, joint.Path.Select(o => o.Position.X));
			Assert.Equal(3, geometry.Nodes.Count);
			Assert.NotEmpty(geometry.AvailableJointWidths);

			var insert = editor.Act<InsertNodeActionViewModel>(Viewport3DActionType.InsertNode, At(1000, 0));
			insert.FinishAction();
			Assert.Equal(new[] { 0d, 1000, 2000, 3000 }, joint.Path.Select(o => o.Position.X));

			// a node closer than 220 mm to its neighbour is refused, as the joint's own check says
			var node = geometry.Nodes[1];
			node.X = editor.Units.ConvertLength(1900, true);
			Assert.Equal(1000, joint.Path[1].Position.X);
			node.X = editor.Units.ConvertLength(1200, true);
			Assert.Equal(1200, joint.Path[1].Position.X);

			var move = editor.Act<MoveNodeActionViewModel>(Viewport3DActionType.MoveNode, At(1200, 0), At(1000, 300));
			move.FinishAction();
			Assert.Equal(new Point2d(1000, 300), joint.Path[1].Position);

			editor.Viewport.RequestAction(Viewport3DActionType.Select);
			editor.Viewport.SetSelection(joint.Path[1]);
			Assert.True(editor.Viewport.RemoveNodeCommand.CanExecute(null));
			editor.Viewport.RemoveNodeCommand.Execute(null);
			Assert.Equal(3, joint.Path.Count);
			Assert.Equal(3, geometry.Nodes.Count);
		}

		[Fact]
		public void SupportsAreAddedAndRemoved()
		{
			var editor = new Editor(ProjectPositionTemplateType.SlabToWallPosition);
			var geometry = editor.Page<SlabToWallGeometryViewModel>("pageJointGeometry");
			var position = (SlabToWallPosition)editor.Position;
			var count = position.Supports.Count;

			geometry.AddSupportCommand.Execute(null);
			Assert.Equal(count + 1, position.Supports.Count);
			Assert.Equal(count + 1, geometry.Supports.Count);
			geometry.Supports.Last().Position = editor.Units.ConvertLength(1200, true);
			Assert.Equal(1200, position.Supports.Last().Position);

			geometry.SelectedSupport = geometry.Supports.First();
			geometry.RemoveSupportCommand.Execute(null);
			Assert.Equal(count, position.Supports.Count);
		}

		[Fact]
		public void ConnectionIsEditedRemovedAndAddedAgainFromItsNeighbour()
		{
			var editor = new Editor(ProjectPositionTemplateType.SlabToSlabPosition);
			editor.Page<SlabToSlabGeometryViewModel>("pageJointGeometry");
			editor.Act<AddNodeActionViewModel>(Viewport3DActionType.AddNode, At(3000, 1000)).FinishAction();
			var sections = editor.Position.ExpansionJoint.Sections;

			var page = editor.Page<ConnectionPageViewModel>("pageConnection");
			var connection = page.SelectedDowelConnection;
			connection.ConcreteCoverTop = editor.Units.ConvertShortLength(40);
			connection.ConstantDowelElementSpacingType = connection.AvailableConstantDowelElementSpacingTypes.Single(o => o.Entity == ConstantDowelElementSpacingType.CustomFixedValue);
			connection.UseCustomReinforcementDiameter = true;
			connection.CustomReinforcementDiameterX = connection.AvailableReinforcementDiameters.Last();
			page.DowelSystemType = page.AvailableDowelSystemTypes.Single(o => o.Entity == DowelSystemType.FensanorDnd);
			page.FensanorDndPunchingProofNorm = page.AvailableFensanorDndPunchingProofNorms.Single(o => o.Entity == FensanorDndPunchingProofNorm.Din1045_1);
			connection.WithUserDefinedSections = true;
			connection.Sections.Single().To = editor.Units.ConvertLength(800, true);
			connection.AddSectionCommand.Execute(null);
			var entity = sections[0].DowelConnection;
			Assert.Equal(new[] { 0d, 800, 800, 1800 }, entity.Sections.SelectMany(o => new[] { o.From, o.To }));
			Assert.Equal(2, connection.Sections.Count);
			Assert.Equal(40, entity.ConcreteCoverTop);
			Assert.Equal(ConstantDowelElementSpacingType.CustomFixedValue, entity.ConstantDowelElementSpacingType);
			Assert.True(connection.CanEditCustomDowelElementSpacing);
			Assert.Equal(editor.Main.Project.Country.GetAvailableReinforcementDiameters().Last(), entity.CustomReinforcementDiameterX);
			Assert.Equal(DowelSystemType.FensanorDnd, editor.Position.DowelSystemType);
			Assert.Equal(FensanorDndPunchingProofNorm.Din1045_1, editor.Position.FensanorDndPunchingProofNorm);

			// the new section takes a copy of its neighbour's connection, without loads
			Assert.Null(sections[1].DowelConnection);
			var add = editor.Act<AddConnectionActionViewModel>(Viewport3DActionType.AddConnection, At(2500, 500));
			Assert.True(add.CanFinishAction);
			add.FinishAction();
			Assert.NotSame(entity, sections[1].DowelConnection);
			Assert.Same(sections[1], sections[1].DowelConnection.ExpansionJointSection);
			Assert.Equal(40, sections[1].DowelConnection.ConcreteCoverTop);
			Assert.Empty(sections[1].DowelConnection.Loads);

			editor.Viewport.RequestAction(Viewport3DActionType.Select);
			Assert.True(editor.Viewport.RemoveConnectionCommand.CanExecute(null));
			editor.Viewport.RemoveConnectionCommand.Execute(null);
			Assert.Null(sections[0].DowelConnection);
			Assert.False(editor.Viewport.RemoveConnectionCommand.CanExecute(null));
		}

		[Fact]
		public void LoadsAreAddedEditedAndRemovedThroughTheirActions()
		{
			var editor = new Editor(ProjectPositionTemplateType.SlabToSlabPosition);
			var connection = editor.Position.ExpansionJoint.Sections[0].DowelConnection;
			var page = editor.Page<LoadsPageViewModel>("pageLoads");

			editor.Act<AddPointLoadActionViewModel>(Viewport3DActionType.AddPointLoad, At(1000, 50)).FinishAction();
			editor.Act<AddLineLoadActionViewModel>(Viewport3DActionType.AddLineLoad, At(400, 0), At(1200, 0), At(1800, 0)).FinishAction();
			editor.Act<AddUniformLineLoadActionViewModel>(Viewport3DActionType.AddUniformLineLoad, At(300, 0), At(1700, 0)).FinishAction();
			editor.Act<AddHorizontalLoadActionViewModel>(Viewport3DActionType.AddHorizontalLoad, At(500, 0)).FinishAction();

			var loads = page.Loads;
			Assert.Equal(new[] { typeof(PointLoadViewModel), typeof(LineLoadViewModel), typeof(UniformLineLoadViewModel), typeof(HorizontalLoadViewModel) }, loads.Select(o => o.GetType()));
			Assert.Equal(1000, ((PointLoad)loads[0].Entity).Position);
			var line = (LineLoadViewModel)loads[1];
			Assert.Equal(new[] { 400d, 1200, 1800 }, line.LineLoad.Waypoints.Select(o => o.Position));
			line.AddWaypointCommand.Execute(null);
			Assert.Equal(1900, line.LineLoad.Waypoints.Last().Position);
			line.Waypoints.Last().Position = editor.Units.ConvertLength(1950, true);
			Assert.Equal(1950, line.LineLoad.Waypoints.Last().Position, 6);
			var uniform = (UniformLineLoadViewModel)loads[2];
			Assert.Equal(1700, uniform.UniformLineLoad.EndPosition);
			((PointLoadViewModel)loads[0]).CharVariableLoad = editor.Units.ConvertForce(25000, true);
			Assert.Equal(25000, ((PointLoad)loads[0].Entity).CharVariableLoad, 6);

			// design loads for a Fensanor position, dynamic ones for Fensanor DND
			Assert.True(((PointLoadViewModel)loads[0]).CanEditCharacteristicLoad);
			page.IsLoadTypeDesign = true;
			page.IsLoadTypeCharacteristic = false; // the other option button unchecked
			Assert.Equal(LoadType.Design, editor.Position.LoadType);
			Assert.True(((PointLoadViewModel)loads[0]).CanEditDesignLoad);
			editor.Position.DowelSystemType = DowelSystemType.FensanorDnd;
			Assert.True(((HorizontalLoadViewModel)loads[3]).CanEditDynamicLoad);

			page.SelectedLoad = loads[3];
			editor.Viewport.RemoveLoadCommand.Execute(null);
			Assert.Equal(3, connection.Loads.Count);
			Assert.Equal(3, page.Loads.Count);
		}

		[Fact]
		public void ResultsAreBrowsedAndElementPositionsMovedAndReset()
		{
			var editor = new Editor(ProjectPositionTemplateType.SlabToSlabPosition);
			editor.Position.ExpansionJoint.Sections[0].DowelConnection.AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 2000, CharPermanentLoad = 5, CharVariableLoad = 3 });
			var page = editor.Page<CalculationPageViewModel>("pageCalculation");
			editor.Main.CalculatePositionCommand.Execute(null);

			var result = page.SelectedDowelConnectionResult;
			Assert.NotNull(result);
			Assert.Equal("OK", result.StatusMessage);
			var other = result.Elements.Skip(1).First();
			result.SelectedElement = other;
			Assert.Same(other.Entity, editor.Viewport.SelectedElementResult);

			var element = other.Entity;
			var utilization = element.MaxUtilization;
			var first = element.Positions.OrderBy(o => o.X).First();
			var original = first.X;
			var positionViewModel = result.ElementPositions.Single(o => o.Entity == first);
			var move = editor.Act<MoveElementActionViewModel>(Viewport3DActionType.MoveElement, At(original, 0), At(original + 50, 0));
			Assert.True(move.CanFinishAction);
			move.FinishAction();
			Assert.Equal(original + 50, first.X, 6);
			Assert.Equal(editor.Units.ConvertLength(original + 50, true), positionViewModel.X);
			Assert.NotEqual(utilization, element.MaxUtilization);
			positionViewModel.X = editor.Units.ConvertLength(original + 60, true);
			Assert.Equal(original + 60, first.X, 6);
			Assert.True(element.HasSavedOriginalPositions());

			Assert.True(editor.Viewport.ResetElementPositionsCommand.CanExecute(null));
			editor.Viewport.ResetElementPositionsCommand.Execute(null);
			Assert.Equal(original, element.Positions.Min(o => o.X), 6);
			Assert.False(element.HasSavedOriginalPositions());
			Assert.Equal(utilization, element.MaxUtilization, 6);
			Assert.Equal(element.Positions, result.ElementPositions.Select(o => o.Entity));
		}

		[Fact]
		public void ViewportSwitchesViewsAndActionsOnTheSelectedPosition()
		{
			var editor = new Editor(ProjectPositionTemplateType.SlabToSlabPosition);
			var views = new[] { ("pageProjectPosition", Viewport3DViewType.ProjectPosition), ("pageJointGeometry", Viewport3DViewType.JointGeometry), ("pageConnection", Viewport3DViewType.Connection), ("pageLoads", Viewport3DViewType.Load), ("pageCalculation", Viewport3DViewType.Result) };
			foreach (var (page, view) in views)
			{
				editor.Main.SelectedPageName = page;
				Assert.Equal(view, editor.Viewport.CurrentView);
				Assert.NotEmpty(editor.Viewport.BuildScene().GetEntities());
			}
			editor.Main.SelectedPageName = "pageJointGeometry";
			editor.Viewport.RequestAction(Viewport3DActionType.AddNode);
			Assert.IsType<AddNodeActionViewModel>(editor.Viewport.CurrentActionViewModel);
			editor.Main.SelectedPageName = "pageLoads";
			Assert.Equal(Viewport3DActionType.Select, editor.Viewport.CurrentAction);
			Assert.Null(editor.Viewport.CurrentActionViewModel);

			var wall = new Editor(ProjectPositionTemplateType.WallToEndOfWallPosition).Viewport;
			Assert.False(wall.CanAddNode);
			Assert.True(wall.IsVerticalJointPosition);
			Assert.True(wall.CanAddJointParallelLoad);
			Assert.False(wall.CanAddJointPerpendicularLoad);
		}

		[Fact]
		public void RegistrationShowsTheCodeRefusesActivationCodesAndOffersTheTrial()
		{
			var registration = new RegistrationDialogViewModel();
			Assert.False(string.IsNullOrEmpty(registration.RegistrationCode));
			registration.ActivationCode = "ABCD-EFGH-1234-5678";
			Assert.False(registration.IsValidActivationCode);
			Assert.False(registration.FinishRegistrationCommand.CanExecute(null));

			var info = new RegistrationInfoDialogViewModel();
			Assert.False(info.IsActivated);
			Assert.True(info.IsInTrialPeriod);
			Assert.True(info.UseAsTrialVersionCommand.CanExecute(null));
			info.UseAsTrialVersionCommand.Execute(null);
			Assert.False(new RegistrationInfoDialogViewModel().IsActivated);
			Assert.False(new UpdateInfoDialogViewModel().StartAutoUpdateCommand.CanExecute(null));
		}
	}
}
