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
	public class DesignTests
	{
		internal static readonly FensanorRepository Repository = new FensanorRepository(
			Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fensanor.mdb"), null);

		internal static Country Country(string isoCode) => Repository.GetAllCountries().Single(o => o.IsoCountryCode == isoCode);

		internal static CalculationService Service(string isoCode) => new CalculationService(Repository)
		{
			Country = Country(isoCode),
			ReductionFactorConcreteMaterial = Country(isoCode).ReductionFactorConcreteMaterial
		};

		// design loads on a 3 m joint with a dowel every 500 mm, so that the load alone changes what the dowels take
		internal static T Position<T>(T position, string isoCode, DowelSystemType dowelSystem, double lineLoad, double thickness = 250) where T : ProjectPosition
		{
			var country = Country(isoCode);
			position.ConcreteClassElementLeft = country.GetAvailableConcreteClasses().First();
			position.ConcreteClassElementRight = country.GetAvailableConcreteClasses().First();
			position.DesignWithConcreteProofs = true;
			position.DowelSystemType = dowelSystem;
			position.LoadType = LoadType.Design;
			position.MaterialSafetyFactorConcrete = country.DefaultMaterialSafetyFactorConcrete;
			position.MaterialSafetyFactorReinforcement = country.DefaultMaterialSafetyFactorReinforcement;
			position.MaterialSafetyFactorSteel = country.DefaultMaterialSafetyFactorSteel;
			var joint = new ExpansionJoint();
			joint.AddPathNode(new ExpansionJointPathNode { Position = new Point2d(0, 0), ThicknessConcreteElementLeft = thickness, ThicknessConcreteElementRight = thickness });
			joint.AddPathNode(new ExpansionJointPathNode { Position = new Point2d(3000, 0), ThicknessConcreteElementLeft = thickness, ThicknessConcreteElementRight = thickness });
			joint.Sections[0].Width = 20;
			joint.Sections[0].DowelConnection = new DowelConnection
			{
				ExpansionJointSection = joint.Sections[0],
				ConcreteCoverBottom = 25,
				ConcreteCoverSide = 30,
				ConcreteCoverTop = 25,
				ConstantDowelElementSpacingType = ConstantDowelElementSpacingType.CustomFixedValue,
				CustomDowelElementSpacing = 500,
				DowelElementRows = 1
			};
			if (lineLoad > 0)
				joint.Sections[0].DowelConnection.AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 3000, DesignLoad = lineLoad, DynamicLoad = lineLoad, DynamicLoadAmplitude = lineLoad / 4 });
			position.ExpansionJoint = joint;
			return position;
		}

		private static DowelConnectionResult Design(ProjectPosition position, string isoCode) =>
			Service(isoCode).Calculate(position).DowelConnectionResults.Single();

		private static IEnumerable<object> ProofSets(ILoadCombinationResult result) =>
			new[] { "ProofsLeft", "ProofsRight" }.Select(o => result.GetType().GetProperty(o).GetValue(result));

		private static IEnumerable<Proof> Proofs(IElementResult result) =>
			result.LoadCombinationResults.SelectMany(o => o.GetSteelProofs().Concat(o.GetConcreteProofs())).Cast<Proof>();

		[Theory]
		[InlineData("DE", DowelSystemType.Fensanor, typeof(EnProofSet))]
		[InlineData("CH", DowelSystemType.Fensanor, typeof(SiaProofSet))]
		[InlineData("AS", DowelSystemType.Fensanor, typeof(AusProofSet))]
		[InlineData("DE", DowelSystemType.FensanorDnd, typeof(DndProofSet))]
		public void SlabToSlabElementsCarryTheProofsOfTheirNormOnBothSides(string isoCode, DowelSystemType dowelSystem, Type proofSetType)
		{
			var light = Design(Position(new SlabToSlabPosition(), isoCode, dowelSystem, 5), isoCode).SelectedElementResult;
			var heavy = Design(Position(new SlabToSlabPosition(), isoCode, dowelSystem, 10), isoCode).ElementResults
				.Single(o => o.DowelSystemElement.Name == light.DowelSystemElement.Name);

			Assert.Equal(ElementResultState.Ok, light.State);
			foreach (var combination in light.LoadCombinationResults)
			{
				Assert.All(ProofSets(combination), o => Assert.IsType(proofSetType, o));
				Assert.NotEmpty(combination.GetSteelProofs());
				Assert.NotEmpty(combination.GetConcreteProofs());
			}
			Assert.All(Proofs(light), proof =>
			{
				Assert.True(proof.Action > 0 && proof.Resistance > 0);
				Assert.Equal(Math.Ceiling(100 * proof.Action / proof.Resistance), proof.Utilization);
				Assert.Contains(proof.ProofState, new[] { ProofState.Ok, ProofState.NotRelevant });
			});
			// twice the load on the same dowels: twice the action on each proof
			Assert.Equal(2 * Proofs(light).Max(o => o.Action), Proofs(heavy).Max(o => o.Action), 6);
			Assert.True(heavy.MaxUtilizationSteel > light.MaxUtilizationSteel);
			Assert.True(heavy.MaxUtilizationConcrete > light.MaxUtilizationConcrete);
		}

		[Fact]
		public void LoadPastTheConcreteCapacityFailsTheProofAndTheElement()
		{
			// the steel of the DND elements carries the load; with the reinforcement held at 8 mm the concrete at the slab edge does not
			var position = Position(new SlabToSlabPosition(), "DE", DowelSystemType.FensanorDnd, 100);
			var connection = position.ExpansionJoint.Sections[0].DowelConnection;
			connection.UseCustomReinforcementDiameter = true;
			connection.CustomReinforcementDiameterX = 8;
			connection.CustomReinforcementDiameterY = 8;

			var connectionResult = Design(position, "DE");
			var elementResult = Service("DE").CalculateElementResult(position, new FensanorDndElementResult { Element = Repository.GetFensanorDndElement(1) }, position.ExpansionJoint.Sections[0]);

			Assert.Empty(connectionResult.ElementResults);
			Assert.Equal(ElementResultState.ConcreteUtilizationTooHigh, Assert.Single(connectionResult.GetAllFailedResultStates().Distinct()));
			Assert.True(elementResult.MaxUtilizationSteel <= 100);
			Assert.True(elementResult.MaxUtilizationConcrete > 100);
			Assert.Contains(Proofs(elementResult).OfType<DndConcreteEdgeProof>(), o => o.Utilization > 100 && o.ProofState == ProofState.NotOk);
		}

		[Fact]
		public void ShearReinforcementIsDesignedForTheAllowedUtilization()
		{
			// the project allows 45 %: its slab's shear reinforcement is designed for that, and the design ends
			var position = Position(new SlabToGirderPosition { GirderWidth = 600 }, "DE", DowelSystemType.Fensanor, 60);
			var service = Service("DE");
			service.MaxAllowedUtilization = 45;

			var design = System.Threading.Tasks.Task.Run(() => service.Calculate(position).DowelConnectionResults.Single().SelectedElementResult);

			Assert.True(design.Wait(TimeSpan.FromSeconds(60)));
			Assert.True(design.Result.GetMaxUtilization(ReinforcementResultType.Shear) <= 45);
		}

		[Fact]
		public void WallAndGirderSidesCarryTheirOwnProofs()
		{
			var wall = Position(new WallToFaceOfWallPosition { WallLength = 5000, WallThickness = 350, JointPosition = 2500 }, "DE", DowelSystemType.Fensanor, 0, 300);
			wall.AddSupport(new Support { Position = 0 });
			wall.AddSupport(new Support { Position = 5000 });
			wall.ExpansionJoint.Sections[0].DowelConnection.ConstantDowelElementSpacingType = ConstantDowelElementSpacingType.SlabThicknessDependent;
			wall.ExpansionJoint.Sections[0].DowelConnection.AddLoad(new HorizontalLoad { DesignLoad = 20000 });
			var girder = Position(new SlabToGirderPosition { GirderWidth = 400 }, "AS", DowelSystemType.Fensanor, 10);

			var wallProofs = (EnLoadCombinationResult)Design(wall, "DE").SelectedElementResult.LoadCombinationResults.First();
			var girderProofs = (AusLoadCombinationResult)Design(girder, "AS").SelectedElementResult.LoadCombinationResults.First();

			// left: end of wall, the suspension reinforcement at its four positions and the concrete strut
			var endOfWall = wallProofs.ProofsLeft;
			var suspension = new[] { endOfWall.SuspReinfEndOfWallPos1, endOfWall.SuspReinfEndOfWallPos2, endOfWall.SuspReinfEndOfWallPos3, endOfWall.SuspReinfEndOfWallPos4 };
			Assert.Equal(new[] { SuspReinfEndOfWallPosition.Pos1, SuspReinfEndOfWallPosition.Pos2, SuspReinfEndOfWallPosition.Pos3, SuspReinfEndOfWallPosition.Pos4 }, suspension.Select(o => o.ReinfPosition).ToArray());
			Assert.All(suspension, o =>
			{
				Assert.Equal(500 / 1.15, o.F_yd, 6);
				Assert.Equal(o.N * o.N_legs * Math.PI / 4 * o.D * o.D, o.A_sw_tot, 6);
				Assert.Equal(o.A_sw_tot * o.F_yd, o.Resistance, 6);
			});
			Assert.Equal(20000, endOfWall.SuspReinfEndOfWallPos1.Action, 6);
			Assert.True(endOfWall.ConcreteStrutEndOfWall.Resistance > endOfWall.ConcreteStrutEndOfWall.Action);
			// right: face of wall, the horizontal reinforcement, the structural safety and the concrete strut
			var faceOfWall = wallProofs.ProofsRight;
			Assert.Equal(FaceOfWallProofType.HorizontalReinf, faceOfWall.HorizontalReinfFaceOfWall.ProofType);
			Assert.Equal(FaceOfWallProofType.StructSafety, faceOfWall.StructSafetyFaceOfWall.ProofType);
			Assert.Equal(FaceOfWallProofType.ConcreteStrut, faceOfWall.ConcreteStrutFaceOfWall.ProofType);
			var safety = faceOfWall.StructSafetyFaceOfWall;
			Assert.Equal(safety.V_Ed * (safety.T + safety.E) / 2, safety.Action, 6);
			Assert.All(new[] { faceOfWall.HorizontalReinfFaceOfWall, safety, faceOfWall.ConcreteStrutFaceOfWall }, o => Assert.Equal(ProofState.Ok, o.ProofState));
			// girder side: its longitudinal reinforcement takes the horizontal part of the suspended load
			var longitudinal = girderProofs.ProofsRight.LongReinfGirder;
			Assert.Equal(girderProofs.ProofsRight.SuspReinfGirder.Action / 2 * longitudinal.X / longitudinal.Y, longitudinal.Action, 6);
			Assert.Equal(longitudinal.A_sw_tot * longitudinal.F_yd, longitudinal.Resistance, 6);
			Assert.Equal(ProofState.Ok, longitudinal.ProofState);
			Assert.IsType<AusConcretePunchingProof>(girderProofs.ProofsLeft.ConcretePunching);
		}

		[Fact]
		public void BondStrengthAndShearLeverArmFollowTheirRules()
		{
			var normal = DesignService.CalculateBondStrength(200, 30, 38, 1.5);
			var thickHighStrength = DesignService.CalculateBondStrength(300, 60, 68, 1.5);
			EnDesignService.CalcShearReinfLeverArm("DE", 25, 200, 10, out double cviGermany, out double zGermany);
			EnDesignService.CalcShearReinfLeverArm("AT", 25, 200, 10, out double cviAustria, out double zAustria);

			Assert.Equal((1.0, 1.0), (normal.EtaOne, normal.EtaTwo));
			Assert.Equal(0.3 * Math.Pow(30, 2.0 / 3.0), normal.FactorCtm, 9);
			Assert.Equal(2.25 * 0.7 * normal.FactorCtm / 1.5, normal.FactorBd, 9);
			Assert.Equal(0.7, thickHighStrength.EtaOne);
			Assert.Equal(2.12 * Math.Log(1 + 6.8), thickHighStrength.FactorCtm, 9);
			Assert.Equal(Math.Min(0.7 * thickHighStrength.FactorCtm, 3.048), thickHighStrength.FactorCtk, 9);
			Assert.Equal((35, 135), (cviGermany, zGermany));
			Assert.True(double.IsNaN(cviAustria));
			Assert.Equal(180, zAustria, 9);
		}
	}
}
