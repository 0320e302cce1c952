using System;
using System.IO;
using System.Linq;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Geometry;
using Xunit;

namespace Fensanor.Tests
{
	public class EditingViewModelTests
	{
		private static readonly FensanorRepository Repository = new FensanorRepository(
			Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fensanor.mdb"), null);

		private static readonly MeasureConverter Converter = new MeasureConverter();

		private static Country Germany => Repository.GetAllCountries().Single(o => o.IsoCountryCode == "DE");

		/// <summary>The pages and the viewport of one position, as the main view-model builds them when the position is selected.</summary>
		private sealed class Editor
		{
			public readonly FensanorProject Project;
			public readonly ProjectPosition Position;
			public readonly Viewport3DViewModel Viewport;
			public readonly ProjectPositionPageViewModel PositionPage;
			public readonly ConnectionPageViewModel ConnectionPage;
			public readonly LoadsPageViewModel LoadsPage;
			public readonly CalculationPageViewModel CalculationPage;

			public Editor(ProjectPositionTemplateType type)
			{
				Project = new FensanorProjectFactory(Repository).CreateDefaultProject(Germany, new CompanyData());
				var editor = new ProjectPositionTemplateEditorViewModel(Project.Country, Repository, Repository, Converter) { TemplateType = type };
				Position = editor.CreateProjectPosition();
				Project.AddPosition(Position);
				Viewport = new Viewport3DViewModel(Position, Project, Repository, Converter);
				PositionPage = new ProjectPositionPageViewModel(Position, Project, Converter);
				ConnectionPage = new ConnectionPageViewModel(Position, Project, Repository, Converter);
				LoadsPage = new LoadsPageViewModel(Position, Converter);
				CalculationPage = new CalculationPageViewModel(Position, Project, Repository, Converter);
				Viewport.SelectedJointSection = Position.ExpansionJoint.Sections.First();
			}

			public T Geometry<T>() where T : GeometryViewModelBase => (T)ConnectionPage.JointGeometry;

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

			public void Calculate()
			{
				var service = new CalculationService(Repository) { Country = Project.Country, MaxAllowedUtilization = Project.GetMaxAllowedUtilizationValue(), ReductionFactorConcreteMaterial = Project.ReductionFactorConcreteMaterial };
				Position.DesignResult = service.Calculate(Position);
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
				(ProjectPositionTemplateType.GirderToGirderPosition, typeof(WallToEndOfWallPosition), typeof(WallToEndOfWallGeometryViewModel)),
			};
			foreach (var (template, positionType, geometryType) in expected)
			{
				var editor = new Editor(template);
				Assert.IsType(positionType, editor.Position);
				Assert.IsType(geometryType, editor.ConnectionPage.JointGeometry);
				Assert.Equal(2, editor.Project.Positions.Count());
			}
		}

		[Fact]
		public void JointGeometryNodesAreAddedInsertedMovedAndRemoved()
		{
			var editor = new Editor(ProjectPositionTemplateType.SlabToSlabPosition);
			var joint = editor.Position.ExpansionJoint;
			var geometry = editor.Geometry<SlabToSlabGeometryViewModel>();
			editor.Viewport.ChangeViewType(Viewport3DViewType.JointGeometry);

			var add = editor.Act<AddNodeActionViewModel>(Viewport3DActionType.AddNode, At(3000, 1000));
			Assert.True(add.CanFinishAction);
			add.FinishAction();
			Assert.Equal(new[] { 0d, 2000, 3000 }, joint.Path.Select(o => o.Position.X));
			Assert.Equal(3, geometry.Nodes.Count);

			var insert = editor.Act<InsertNodeActionViewModel>(Viewport3DActionType.InsertNode, At(1000, 0));
			insert.FinishAction();
			Assert.Equal(new[] { 0d, 1000, 2000, 3000 }, joint.Path.Select(o => o.Position.X));

			// a node closer than 220 mm to its neighbour is refused, as the joint's own check says
			var node = geometry.Nodes[1];
			node.X = Converter.ConvertLength(1900, true);
			Assert.Equal(1000, joint.Path[1].Position.X);
			node.X = Converter.ConvertLength(1200, true);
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
			var geometry = editor.Geometry<SlabToWallGeometryViewModel>();
			var position = (SlabToWallPosition)editor.Position;
			var count = position.Supports.Count;

			geometry.AddSupportCommand.Execute(null);
			Assert.Equal(count + 1, position.Supports.Count);
			Assert.Equal(count + 1, geometry.Supports.Count);
			geometry.Supports.Last().Position = Converter.ConvertLength(1200, true);
			Assert.Equal(1200, position.Supports.Last().Position);

			geometry.SelectedSupport = geometry.Supports.First();
			geometry.RemoveSupportCommand.Execute(null);
			Assert.Equal(count, position.Supports.Count);
		}

		[Fact]
		public void ConnectionIsEditedRemovedAndAddedAgainFromItsNeighbour()
		{
			var editor = new Editor(ProjectPositionTemplateType.SlabToSlabPosition);
			editor.Viewport.ChangeViewType(Viewport3DViewType.JointGeometry);
			editor.Act<AddNodeActionViewModel>(Viewport3DActionType.AddNode, At(3000, 1000)).FinishAction();
			var sections = editor.Position.ExpansionJoint.Sections;

			editor.Viewport.ChangeViewType(Viewport3DViewType.Connection);
			var connection = editor.ConnectionPage.SelectedDowelConnection;
			connection.ConcreteCoverTop = Converter.ConvertShortLength(40);
			connection.ConstantDowelElementSpacingType = connection.AvailableConstantDowelElementSpacingTypes.Single(o => o.Entity == ConstantDowelElementSpacingType.CustomFixedValue);
			connection.UseCustomReinforcementDiameter = true;
			connection.CustomReinforcementDiameterX = connection.AvailableReinforcementDiameters.Last();
			editor.ConnectionPage.DowelSystemType = editor.ConnectionPage.AvailableDowelSystemTypes.Single(o => o.Entity == DowelSystemType.FensanorDnd);
			editor.ConnectionPage.FensanorDndPunchingProofNorm = editor.ConnectionPage.AvailableFensanorDndPunchingProofNorms.Single(o => o.Entity == FensanorDndPunchingProofNorm.Din1045_1);
			var entity = sections[0].DowelConnection;
			Assert.Equal(40, entity.ConcreteCoverTop);
			Assert.Equal(ConstantDowelElementSpacingType.CustomFixedValue, entity.ConstantDowelElementSpacingType);
			Assert.True(connection.CanEditCustomDowelElementSpacing);
			Assert.Equal(Germany.GetAvailableReinforcementDiameters().Last(), entity.CustomReinforcementDiameterX);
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
			editor.Viewport.ChangeViewType(Viewport3DViewType.Load);
			connection.ClearLoads();

			editor.Act<AddPointLoadActionViewModel>(Viewport3DActionType.AddPointLoad, At(1000, 50)).FinishAction();
			editor.Act<AddLineLoadActionViewModel>(Viewport3DActionType.AddLineLoad, At(400, 0), At(1200, 0), At(1800, 0)).FinishAction();
			editor.Act<AddUniformLineLoadActionViewModel>(Viewport3DActionType.AddUniformLineLoad, At(300, 0), At(1700, 0)).FinishAction();
			editor.Act<AddHorizontalLoadActionViewModel>(Viewport3DActionType.AddHorizontalLoad, At(500, 0)).FinishAction();

			var loads = editor.LoadsPage.Loads;
			Assert.Equal(new[] { typeof(PointLoadViewModel), typeof(LineLoadViewModel), typeof(UniformLineLoadViewModel), typeof(HorizontalLoadViewModel) }, loads.Select(o => o.GetType()));
			Assert.Equal(1000, ((PointLoad)loads[0].Entity).Position);
			var line = (LineLoadViewModel)loads[1];
			Assert.Equal(new[] { 400d, 1200, 1800 }, line.LineLoad.Waypoints.Select(o => o.Position));
			line.AddWaypointCommand.Execute(null);
			Assert.Equal(1900, line.LineLoad.Waypoints.Last().Position);
			line.Waypoints.Last().CharPermanentLoad = Converter.ConvertForcePerLength(12, true);
			Assert.Equal(12, line.LineLoad.Waypoints.Last().CharPermanentLoad, 6);
			var uniform = (UniformLineLoadViewModel)loads[2];
			Assert.Equal(1700, uniform.UniformLineLoad.EndPosition);
			((PointLoadViewModel)loads[0]).CharVariableLoad = Converter.ConvertForce(25000, true);
			Assert.Equal(25000, ((PointLoad)loads[0].Entity).CharVariableLoad, 6);

			editor.LoadsPage.SelectedLoad = loads[3];
			editor.Viewport.RemoveLoadCommand.Execute(null);
			Assert.Equal(3, connection.Loads.Count);
			Assert.Equal(3, editor.LoadsPage.Loads.Count);
		}

		[Fact]
		public void ResultsAreBrowsedAndElementPositionsMovedAndReset()
		{
			var editor = new Editor(ProjectPositionTemplateType.SlabToSlabPosition);
			editor.Position.ExpansionJoint.Sections[0].DowelConnection.AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 2000, CharPermanentLoad = 5, CharVariableLoad = 3 });
			editor.Calculate();
			editor.Viewport.ChangeViewType(Viewport3DViewType.Result);

			var result = editor.CalculationPage.SelectedDowelConnectionResult;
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
			positionViewModel.X = Converter.ConvertLength(original + 50, true);
			Assert.Equal(original + 50, first.X, 6);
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
			foreach (Viewport3DViewType view in Enum.GetValues(typeof(Viewport3DViewType)))
			{
				editor.Viewport.ChangeViewType(view);
				Assert.Equal(view, editor.Viewport.CurrentView);
				Assert.NotEmpty(editor.Viewport.BuildScene().GetEntities());
			}
			editor.Viewport.RequestAction(Viewport3DActionType.AddNode);
			Assert.IsType<AddNodeActionViewModel>(editor.Viewport.CurrentActionViewModel);
			editor.Viewport.ChangeViewType(Viewport3DViewType.Load);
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
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			var programFolder = RegistrationService.StorageFolder;
			RegistrationService.StorageFolder = folder;
			try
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
			}
			finally
			{
				RegistrationService.StorageFolder = programFolder;
				if (Directory.Exists(folder)) Directory.Delete(folder, true);
			}
		}
	}
}
