using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;
using Xunit;

namespace Fensanor.Tests
{
	// The design of a position as the program runs it: CalculationService over the repository on the catalogue beside the
	// program, positions built as 005's position factories build them. Lengths in mm, forces in N (line loads in N/mm).
	public class CalculationTests
	{
		private static Country Country(string isoCode) => DesignTests.Country(isoCode);

		private static CalculationService Service(string isoCode) => DesignTests.Service(isoCode);

		private static T Position<T>(T position, string isoCode, double length, double thickness) where T : ProjectPosition
		{
			var country = Country(isoCode);
			position.ConcreteClassElementLeft = country.GetAvailableConcreteClasses().Skip(2).First();
			position.ConcreteClassElementRight = country.GetAvailableConcreteClasses().Skip(2).First();
			position.DesignWithConcreteProofs = isoCode == "AS" || isoCode == "CH";
			position.LoadType = LoadType.Characteristic;
			position.MaterialSafetyFactorConcrete = country.DefaultMaterialSafetyFactorConcrete;
			position.MaterialSafetyFactorReinforcement = country.DefaultMaterialSafetyFactorReinforcement;
			position.MaterialSafetyFactorSteel = country.DefaultMaterialSafetyFactorSteel;
			position.ReductionFactorPermLoad = country.DefaultReductionFactorPermLoad;
			position.ReductionFactorVarLoad = country.DefaultReductionFactorVarLoad;
			position.SafetyFactorPermLoad = country.DefaultSafetyFactorPermLoad;
			position.SafetyFactorVarLoad = country.DefaultSafetyFactorVarLoad;
			var joint = new ExpansionJoint();
			joint.AddPathNode(new ExpansionJointPathNode { Position = new Point2d(0, 0), ThicknessConcreteElementLeft = thickness, ThicknessConcreteElementRight = thickness });
			joint.AddPathNode(new ExpansionJointPathNode { Position = new Point2d(length, 0), ThicknessConcreteElementLeft = thickness, ThicknessConcreteElementRight = thickness });
			joint.Sections[0].Width = 20;
			joint.Sections[0].DowelConnection = new DowelConnection
			{
				ExpansionJointSection = joint.Sections[0],
				ConcreteCoverBottom = 25,
				ConcreteCoverSide = 30,
				ConcreteCoverTop = 25,
				ConstantDowelElementSpacingType = ConstantDowelElementSpacingType.SlabThicknessDependent,
				DowelElementRows = 1,
				MovementType = MovementType.Longitudinal
			};
			position.ExpansionJoint = joint;
			if (position is SlabToWallPosition slabToWall)
			{
				slabToWall.AddSupport(new Support { Position = 0 });
				slabToWall.AddSupport(new Support { Position = length });
			}
			if (position is WallToFaceOfWallPosition wallToFace)
			{
				wallToFace.AddSupport(new Support { Position = 0 });
				wallToFace.AddSupport(new Support { Position = wallToFace.WallLength });
			}
			return position;
		}

		private static ProjectPosition Position(string kind) => kind switch
		{
			"SlabToSlab" => Position(new SlabToSlabPosition(), "DE", 4000, 300),
			"SlabToWall" => Position(new SlabToWallPosition { WallHeight = 3000, WallThickness = 350, JointPosition = 1500, DesignMethod = SlabToWallDesignMethodType.TelvoZoApproach }, "DE", 4000, 250),
			"SlabToGirder" => Position(new SlabToGirderPosition { GirderWidth = 400 }, "DE", 4000, 250),
			"WallToEndOfWall" => Position(new WallToEndOfWallPosition(), "DE", 3000, 300),
			_ => Position(new WallToFaceOfWallPosition { WallLength = 5000, WallThickness = 350, JointPosition = 2500 }, "DE", 3000, 300),
		};

		// characteristic permanent and variable parts; the first load combination takes 1.35 and 1.5 (DE). Each vertical load
		// takes two F 20 at a wall or girder: a single dowel there leaves the plate's reinforcement no spacing to fit in.
		private static Load Load(string kind) => kind switch
		{
			"Point" => new PointLoad { Position = 1000, CharPermanentLoad = 30000, CharVariableLoad = 18000 },
			"Uniform" => new UniformLineLoad { StartPosition = 0, EndPosition = 3000, CharPermanentLoad = 15, CharVariableLoad = 9 },
			"Line" => LineLoad((0, 6, 6), (3000, 18, 6)),
			_ => new HorizontalLoad { CharPermanentLoad = 15000, CharVariableLoad = 9000 },
		};

		private static LineLoad LineLoad(params (double position, double permanent, double variable)[] waypoints)
		{
			var load = new LineLoad();
			foreach (var w in waypoints)
				load.AddWaypoint(new LineLoadWaypoint { Position = w.position, CharPermanentLoad = w.permanent, CharVariableLoad = w.variable });
			return load;
		}

		private static DowelConnection Connection(ProjectPosition position) => position.ExpansionJoint.Sections[0].DowelConnection;

		// sum of the loads the dowels of a result take in the load combination with the given id
		private static double CarriedLoad(IElementResult result, int loadCombinationId)
		{
			var combination = result.LoadCombinationResults.Single(o => o.LoadCombinationId == loadCombinationId);
			return result.Positions.Sum(p => combination.GetElementPositionResult(p).VerticalLoad + combination.GetElementPositionResult(p).HorizontalLoad);
		}

		private static List<double> VerticalDowels(IElementResult result) => result.Positions.Where(o => !o.IsHorizontalLoadDowel).Select(o => o.X).ToList();

		[Fact]
		public void SlabToSlabPositionIsDesignedWithTheCheapestElementThatCarriesTheLoad()
		{
			var position = Position("SlabToSlab");
			Connection(position).AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 4000, CharPermanentLoad = 5, CharVariableLoad = 3 });

			var result = Service("DE").Calculate(position);

			var connectionResult = Assert.Single(result.DowelConnectionResults);
			Assert.Same(Connection(position), connectionResult.DowelConnection);
			// the elements for slab to slab without lateral movement: F 20 Q allows lateral movement and is left out
			Assert.Equal(new[] { "F 20", "F 30" }, connectionResult.ElementResults.Select(o => o.DowelSystemElement.Name).OrderBy(o => o));
			foreach (var elementResult in connectionResult.ElementResults)
			{
				Assert.Equal(ElementResultState.Ok, elementResult.State);
				Assert.All(elementResult.LoadCombinationResults, o => Assert.IsType<EnLoadCombinationResult>(o));
				// the dowels take the load of each combination: (1.35 g + 1.5 q), (g + 1.5 q), 1.35 g over 4 m
				Assert.Equal(45000, CarriedLoad(elementResult, 1), 3);
				Assert.Equal(38000, CarriedLoad(elementResult, 2), 3);
				Assert.Equal(27000, CarriedLoad(elementResult, 3), 3);
				Assert.True(elementResult.MaxUtilizationSteel <= 100);
				Assert.NotNull(((ElementResult)elementResult).DowelSpacingsLeft);
				Assert.NotNull(((ElementResult)elementResult).DowelSpacingsRight);
			}
			var cheapest = connectionResult.ElementResults.OrderBy(o => o.DowelSystemElement.UnitPrice * o.Positions.Count()).First();
			Assert.Same(cheapest, connectionResult.SelectedElementResult);
			Assert.True(connectionResult.SelectedElementResult.Positions.Count() >= 2);
		}

		[Theory]
		[InlineData("AT", DowelSystemType.Fensanor, typeof(EnLoadCombinationResult))]
		[InlineData("CH", DowelSystemType.Fensanor, typeof(SiaLoadCombinationResult))]
		[InlineData("AS", DowelSystemType.Fensanor, typeof(AusLoadCombinationResult))]
		[InlineData("DE", DowelSystemType.FensanorDnd, typeof(DndLoadCombinationResult))]
		public void NormFollowsTheCountryAndTheDndElements(string isoCode, DowelSystemType dowelSystem, Type loadCombinationResultType)
		{
			var position = Position(new SlabToSlabPosition(), isoCode, 4000, 250);
			position.DowelSystemType = dowelSystem;
			if (dowelSystem == DowelSystemType.FensanorDnd)
			{
				position.LoadType = LoadType.Design;
				Connection(position).AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 4000, DesignLoad = 10, DynamicLoad = 8, DynamicLoadAmplitude = 3 });
			}
			else
				Connection(position).AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 4000, CharPermanentLoad = 5, CharVariableLoad = 3 });

			var selected = Service(isoCode).Calculate(position).DowelConnectionResults.Single().SelectedElementResult;

			Assert.NotNull(selected);
			Assert.All(selected.LoadCombinationResults, o => Assert.IsType(loadCombinationResultType, o));
			Assert.NotEmpty(selected.LoadCombinationResults.SelectMany(o => o.GetSteelProofs()));
		}

		[Theory]
		[InlineData("SlabToSlab", "Point")]
		[InlineData("SlabToSlab", "Line")]
		[InlineData("SlabToSlab", "Horizontal")]
		[InlineData("SlabToSlab", "Uniform+Horizontal")]
		[InlineData("SlabToWall", "Point")]
		[InlineData("SlabToWall", "Uniform")]
		[InlineData("SlabToGirder", "Uniform")]
		[InlineData("SlabToGirder", "Line")]
		[InlineData("WallToEndOfWall", "Horizontal")]
		[InlineData("WallToFaceOfWall", "Horizontal")]
		public void EveryPositionTypeIsDesignedForItsLoads(string positionKind, string loadKind)
		{
			var position = Position(positionKind);
			double total = 0;
			foreach (var load in loadKind.Split('+').Select(Load))
			{
				Connection(position).AddLoad(load);
				total += load is PointLoad point ? 1.35 * point.CharPermanentLoad + 1.5 * point.CharVariableLoad
					: load is HorizontalLoad horizontal ? 1.35 * horizontal.CharPermanentLoad + 1.5 * horizontal.CharVariableLoad
					: load is UniformLineLoad ? (1.35 * 15 + 1.5 * 9) * 3000
					: (1.35 * 12 + 1.5 * 6) * 3000;
			}

			var connectionResult = Service("DE").Calculate(position).DowelConnectionResults.Single();

			var selected = connectionResult.SelectedElementResult;
			Assert.NotNull(selected);
			Assert.Equal(ElementResultState.Ok, selected.State);
			Assert.Equal(total, CarriedLoad(selected, 1), 3);
			Assert.All(selected.Positions, o => Assert.InRange(o.X, 0, position.ExpansionJoint.Sections[0].Length));
			Assert.True(selected.HasReinforcementResultLeft(ReinforcementResultType.Normal) || selected.HasReinforcementResultRight(ReinforcementResultType.Normal));
		}

		[Fact]
		public void PositionsThatNoElementFitsOrCarriesAreRejectedWithTheirState()
		{
			var withoutLoad = Position("SlabToSlab");
			var overloaded = Position("SlabToSlab");
			Connection(overloaded).AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 4000, CharPermanentLoad = 200, CharVariableLoad = 100 });
			var tooThin = Position(new SlabToSlabPosition(), "DE", 4000, 150);
			Connection(tooThin).AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 4000, CharPermanentLoad = 5, CharVariableLoad = 3 });

			foreach (var (position, state) in new[] { (withoutLoad, ElementResultState.NoLoadDefined), (overloaded, ElementResultState.DowelPlacementFailed), (tooThin, ElementResultState.ElemDoesntFit) })
			{
				var connectionResult = Service("DE").Calculate(position).DowelConnectionResults.Single();

				Assert.Empty(connectionResult.ElementResults);
				Assert.Null(connectionResult.SelectedElementResult);
				Assert.Equal(state, Assert.Single(connectionResult.GetAllFailedResultStates()));
			}
		}

		[Fact]
		public void CalculateElementResultKeepsCustomPositions()
		{
			var position = Position("SlabToSlab");
			Connection(position).AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 4000, CharPermanentLoad = 5, CharVariableLoad = 3 });
			var service = Service("DE");
			var elementResult = (ElementResult)service.Calculate(position).DowelConnectionResults.Single().SelectedElementResult;
			var moved = elementResult.Positions.First();
			moved.X += 50;
			var custom = VerticalDowels(elementResult);

			var result = service.CalculateElementResult(position, elementResult, position.ExpansionJoint.Sections[0]);

			Assert.Equal(ElementResultState.Ok, result.State);
			Assert.Equal(custom, VerticalDowels(result));
			Assert.Equal(45000, CarriedLoad(result, 1), 3);
			Assert.Equal(Math.Min(custom.First(), 4000 - custom.Last()), result.DowelSpacingsLeft.SideEdgeDistance);
		}

		[Theory]
		[InlineData(ConstantDowelElementSpacingType.SlabThicknessDependent, 0)]
		[InlineData(ConstantDowelElementSpacingType.CustomMaximumValue, 600)]
		[InlineData(ConstantDowelElementSpacingType.CustomFixedValue, 500)]
		[InlineData(ConstantDowelElementSpacingType.Unlimited, 0)]
		public void DowelLayoutKeepsEdgeDistancesAndSpacings(ConstantDowelElementSpacingType spacingType, double spacing)
		{
			var position = Position("SlabToSlab");
			Connection(position).ConstantDowelElementSpacingType = spacingType;
			Connection(position).CustomDowelElementSpacing = spacing;
			Connection(position).AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 4000, CharPermanentLoad = 1, CharVariableLoad = 1 });

			var f20 = (ElementResult)Service("DE").Calculate(position).DowelConnectionResults.Single().ElementResults.Single(o => o.DowelSystemElement.Name == "F 20");

			var dowels = VerticalDowels(f20);
			var spacings = dowels.Zip(dowels.Skip(1), (a, b) => b - a).ToList();
			double minSideEdgeDistance = DesignTests.Repository.GetFensanorElement(1).MinEdgeDistanceOrthogonal;
			Assert.True(dowels.First() >= minSideEdgeDistance && 4000 - dowels.Last() >= minSideEdgeDistance);
			Assert.Equal(Math.Min(dowels.First(), 4000 - dowels.Last()), f20.DowelSpacingsLeft.SideEdgeDistance);
			Assert.Equal(spacings.Min(), f20.DowelSpacingsLeft.Spacing, 6);
			Assert.All(spacings, o => Assert.True(o >= f20.DowelSpacingsLeft.MinSpacing));
			switch (spacingType)
			{
				case ConstantDowelElementSpacingType.SlabThicknessDependent:
					Assert.Equal(5 * 300, f20.DowelSpacingsLeft.MaxDowelSpacingInJoint);
					Assert.All(spacings, o => Assert.True(o <= 5 * 300));
					break;
				case ConstantDowelElementSpacingType.CustomMaximumValue:
					Assert.All(spacings, o => Assert.True(o <= spacing));
					break;
				case ConstantDowelElementSpacingType.CustomFixedValue:
					Assert.All(spacings, o => Assert.Equal(spacing, o, 6));
					break;
				default:
					Assert.Equal(double.PositiveInfinity, f20.DowelSpacingsLeft.MaxDowelSpacingInJoint);
					Assert.Equal(2, dowels.Count);
					break;
			}
		}

		[Fact]
		public void NelinModelOfTheLayoutCarriesTheLoadsAsTheInfluenceLinesDo()
		{
			// the check DowelSpacingFactory makes on an equal dowel layout: beam model (Nelin) against influence lines
			var loads = new List<LoadCombination> { new UniformLoadCombination(new KeyLoadPoint(0, 10), new KeyLoadPoint(3000, 10)), new PointLoadCombination(new KeyLoadPoint(3500, 8000)) };
			var dowels = new List<double> { 400, 1400, 2400, 3400 };
			var factory = new NelinModelFactory(loads, 250, 250, 33000, 0.18, 0.0, 4000);
			var model = factory.CreateNelinModelForPositions(dowels);
			var nelinResult = new torronia.Nelin.Intf.NelinResult(model);
			torronia.Nelin.Core.StartNelinCalc(model, nelinResult);
			var input = new torronia.InfluenceLines.Calc.Input { StartPoint = 0, EndPoint = 4000 };
			input.AddLineLoad(new torronia.InfluenceLines.Calc.LineLoad(new List<torronia.InfluenceLines.Calc.PointLoad> { new torronia.InfluenceLines.Calc.PointLoad(0, 10), new torronia.InfluenceLines.Calc.PointLoad(3000, 10) }));
			input.AddPointLoad(new torronia.InfluenceLines.Calc.PointLoad(3500, 8000));
			dowels.ForEach(o => input.AddConstraint(o));
			var output = new torronia.InfluenceLines.Calc.CalculationService().Calculate(input);

			var loadsAtDowels = factory.GetResultLoadsAtDowels(nelinResult);

			Assert.Equal(4, loadsAtDowels.Count);
			Assert.Equal(38000, loadsAtDowels.Sum(), 3);
			Assert.Equal(38000, dowels.Sum(o => output.GetReaction(o)), 3);
			Assert.Equal(loadsAtDowels.Average(), dowels.Average(o => output.GetReaction(o)), 3);
		}
	}
}
