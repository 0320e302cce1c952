using System.Linq;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;
using Xunit;

namespace Fensanor.Tests
{
	public class EntitiesTests
	{
		private static ExpansionJointPathNode Node(double x, double y) => new ExpansionJointPathNode { Position = new Point2d(x, y) };

		[Fact]
		public void PositionsAreAddedReorderedAndRemoved()
		{
			var project = new FensanorProject();
			var first = new SlabToSlabPosition();
			var second = new SlabToWallPosition();
			var third = new WallToEndOfWallPosition();
			project.AddPosition(first);
			project.AddPosition(second);
			project.AddPosition(third);

			project.SwitchOrderOfPositions(first, third);
			Assert.Equal(new ProjectPosition[] { third, second, first }, project.Positions);

			Assert.True(project.RemovePosition(second));
			Assert.Equal(new ProjectPosition[] { third, first }, project.Positions);
			Assert.Throws<System.ArgumentException>(() => project.SwitchOrderOfPositions(first, second));
		}

		[Fact]
		public void PathNodesAreAddedInsertedAndRemovedWithTheirSections()
		{
			var joint = new ExpansionJoint();
			var a = Node(0, 0);
			var b = Node(3000, 0);
			var c = Node(3000, 2000);
			joint.AddPathNode(a);
			joint.AddPathNode(b);
			joint.AddPathNode(c);
			Assert.Equal(2, joint.Sections.Count);

			var m = Node(1500, 0);
			Assert.True(joint.CanInsertPathNode(1, m));
			joint.InsertPathNode(1, m);
			Assert.Equal(new[] { (a, m), (m, b), (b, c) }, joint.Sections.Select(o => (o.StartNode, o.EndNode)));

			Assert.True(joint.CanRemovePathNode(b));
			joint.RemovePathNode(b);
			Assert.Equal(new[] { (a, m), (m, c) }, joint.Sections.Select(o => (o.StartNode, o.EndNode)));
			Assert.Equal(1500, joint.Sections[0].Length);
		}

		[Fact]
		public void PathNodesMustKeepLengthAndDirection()
		{
			var joint = new ExpansionJoint();
			joint.AddPathNode(Node(0, 0));
			joint.AddPathNode(Node(3000, 0));

			Assert.False(joint.CanAddPathNode(Node(3100, 0)));    // segment shorter than 220
			Assert.False(joint.CanAddPathNode(Node(1000, 100)));  // turns back by more than a right angle
			Assert.False(joint.CanAddPathNode(Node(70000, 0)));   // longer than 60 m
			Assert.True(joint.CanAddPathNode(Node(4000, 1000)));
			Assert.False(joint.CanMovePathNode(joint.Path[1], new Point2d(100, 0)));
			Assert.False(joint.CanRemovePathNode(joint.Path[0]));
		}

		[Fact]
		public void LoadsAndConnectionSectionsAreAddedAndRemoved()
		{
			var joint = new ExpansionJoint();
			joint.AddPathNode(Node(0, 0));
			joint.AddPathNode(Node(3000, 0));
			var connection = new DowelConnection { ExpansionJointSection = joint.Sections[0] };
			Assert.Equal((0d, 3000d), (connection.Sections.Single().From, connection.Sections.Single().To));

			var load = new UniformLineLoad { DesignLoad = 40, EndPosition = 3000 };
			connection.AddLoad(load);
			connection.AddLoad(new PointLoad());
			Assert.True(connection.RemoveLoad(load));
			Assert.IsType<PointLoad>(connection.Loads.Single());

			connection.RemoveConnectionSection(connection.Sections.Single());
			connection.AddConnectionSection(1000);
			connection.AddConnectionSection(1000);
			connection.AddConnectionSection(1500);
			var sections = connection.Sections.ToList();
			Assert.Equal(new[] { (0d, 1000d), (1000d, 2000d), (2000d, 3000d) }, sections.Select(o => (o.From, o.To)));
			connection.AddConnectionSection(500);
			Assert.Equal(3, connection.Sections.Count);

			Assert.True(connection.RemoveConnectionSection(sections[1]));
			Assert.Same(sections[2], sections[0].NextSection);
			Assert.Same(sections[0], sections[2].PreviousSection);

			connection.ResetConnectionSections();
			Assert.Equal((0d, 3000d), (connection.Sections.Single().From, connection.Sections.Single().To));
		}

		[Fact]
		public void ClonedPositionIsIndependent()
		{
			var position = new SlabToWallPosition { WallHeight = 2800 };
			position.AddSupport(new Support { Position = 0 });
			position.ExpansionJoint.AddPathNode(Node(0, 0));
			position.ExpansionJoint.AddPathNode(Node(3000, 0));
			var connection = new DowelConnection { ExpansionJointSection = position.ExpansionJoint.Sections[0] };
			position.ExpansionJoint.Sections[0].DowelConnection = connection;
			var lineLoad = new LineLoad();
			lineLoad.AddWaypoint(new LineLoadWaypoint { Position = 0, DesignLoad = 10 });
			connection.AddLoad(lineLoad);
			connection.AddLoad(new PointLoad { Position = 500, DesignLoad = 30 });
			connection.AddLoad(new HorizontalLoad { DesignLoad = 5 });
			connection.AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 3000, DesignLoad = 20 });

			var clone = (SlabToWallPosition)position.Clone();
			clone.Supports[0].Position = 100;
			clone.AddSupport(new Support { Position = 2000 });
			var clonedConnection = clone.ExpansionJoint.Sections[0].DowelConnection;
			var clonedLoads = clonedConnection.Loads.ToList();
			((LineLoad)clonedLoads[0]).Waypoints.Single().DesignLoad = 99;
			((PointLoad)clonedLoads[1]).DesignLoad = 99;
			((HorizontalLoad)clonedLoads[2]).DesignLoad = 99;
			((UniformLineLoad)clonedLoads[3]).DesignLoad = 99;

			Assert.Equal(2800, clone.WallHeight);
			Assert.Equal(new[] { 0d }, position.Supports.Select(o => o.Position));
			Assert.NotSame(connection, clonedConnection);
			Assert.Same(clone.ExpansionJoint.Sections[0], clonedConnection.ExpansionJointSection);
			Assert.Equal(new[] { 10d, 30d, 5d, 20d }, new[] { ((LineLoad)connection.Loads.First()).Waypoints.Single().DesignLoad,
				((PointLoad)connection.Loads.ElementAt(1)).DesignLoad, ((HorizontalLoad)connection.Loads.ElementAt(2)).DesignLoad,
				((UniformLineLoad)connection.Loads.ElementAt(3)).DesignLoad });
			Assert.Equal(500, ((PointLoad)clonedLoads[1]).Position);
			Assert.Equal(3000, ((UniformLineLoad)clonedLoads[3]).EndPosition);
		}

		[Fact]
		public void EveryPositionKindClonesItsOwnValues()
		{
			Assert.Equal(40, ((SlabToSlabPosition)new SlabToSlabPosition { HeightOffset = 40 }.Clone()).HeightOffset);
			Assert.Equal(300, ((SlabToGirderPosition)new SlabToGirderPosition { GirderWidth = 300 }.Clone()).GirderWidth);
			Assert.Equal(15, ((WallToEndOfWallPosition)new WallToEndOfWallPosition { HorizontalOffset = 15 }.Clone()).HorizontalOffset);
			var wall = new WallToFaceOfWallPosition { WallLength = 5000, DowelSystemType = DowelSystemType.Sollabex };
			wall.AddSupport(new Support { Position = 1000 });
			var clone = (WallToFaceOfWallPosition)wall.Clone();
			Assert.Equal((5000d, DowelSystemType.Sollabex, 1000d), (clone.WallLength, clone.DowelSystemType, clone.Supports.Single().Position));
			Assert.NotSame(wall.Supports[0], clone.Supports[0]);
		}

		[Fact]
		public void BestSolutionIsTheCheapestValidElement()
		{
			ElementResult Result(decimal price, int dowels, ElementResultState state)
			{
				var result = new FensanorElementResult { State = state };
				result.Element.UnitPrice = price;
				for (var i = 0; i < dowels; i++)
					result.AddPosition(new ElementPosition(i * 500, 0, false));
				result.AddLoadCombinationResult(new EnLoadCombinationResult { ProofsLeft = new EnProofSet { SteelVertical = new SteelProof { Utilization = 0.8 } } });
				return result;
			}

			var connectionResult = new DowelConnectionResult();
			var expensive = Result(40m, 6, ElementResultState.Ok);
			var cheapest = Result(60m, 3, ElementResultState.Ok);
			connectionResult.AddElementResult(expensive);
			connectionResult.AddElementResult(Result(10m, 3, ElementResultState.ConcreteUtilizationTooHigh));
			connectionResult.AddElementResult(cheapest);

			connectionResult.SelectBestSolution();

			Assert.Same(cheapest, connectionResult.SelectedElementResult);
		}

		[Fact]
		public void BetaCoefficientsShareTheLoadBetweenNeighbouringSupports()
		{
			var position = new SlabToWallPosition();
			position.AddSupport(new Support { Position = 0 });
			position.AddSupport(new Support { Position = 3000 });
			position.AddSupport(new Support { Position = 1000 });

			var between = position.GetBetaCoefficients(2500);
			Assert.Equal((0.25, 0.75, false), (between.Beta1, between.Beta2, between.IsDirectlySupported));
			var atSupport = position.GetBetaCoefficients(0);
			Assert.Equal((1d, 0d, true), (atSupport.Beta1, atSupport.Beta2, atSupport.IsDirectlySupported));
			Assert.Equal((0d, 1d, false), (position.GetBetaCoefficients(3500).Beta1, position.GetBetaCoefficients(3500).Beta2, position.GetBetaCoefficients(3500).IsDirectlySupported));
		}
	}
}
