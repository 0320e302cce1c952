using System;
using torronia.Nelin;
using torronia.Nelin.Intf;
using Xunit;

namespace Fensanor.Tests
{
	// Beam models built as NelinModelFactory (001) builds them: nodes along X, loads in Z, dowel nodes fixed in Z,
	// one rectangular section, elements with the local y axis along global Z (Ryz = 1).
	public class NelinTests
	{
		const double E = 30000, B = 200, H = 300, P = 10000;

		static NelinModel Beam(double[] xs, int[] supports)
		{
			var model = new NelinModel { MaxIterationSteps = 500, Tolerance = 10 };
			var section = new CrossSection("JointCS") { Area = B * H, MomentOfInertiaZ = B * H * H * H / 12, MomentOfInertiaY = H * B * B * B / 12, TorsionalConstant = B * H * (B * B + H * H) / 12 };
			model.AddCrossSection(section);
			model.AddMaterial(new Material("JointMT") { ModElasticityLinear = E, PoissonsRatio = 0.18 });
			for (int i = 0; i < xs.Length; i++)
			{
				var node = new Node("N" + i) { X = xs[i] };
				bool support = Array.IndexOf(supports, i) >= 0;
				node.SetBearingCondition(Direction.X, new BearingCondition(i == supports[0] ? BearingType.Fixed : BearingType.Free));
				node.SetBearingCondition(Direction.Y, new BearingCondition(BearingType.Fixed));
				node.SetBearingCondition(Direction.Z, new BearingCondition(support ? BearingType.Fixed : BearingType.Free));
				node.SetBearingCondition(Direction.RotationX, new BearingCondition(BearingType.Fixed));
				model.AddNode(node);
			}
			for (int i = 0; i < xs.Length - 1; i++)
			{
				model.AddElement(new Element((i + 1).ToString(), model.GetNode(i), model.GetNode(i + 1))
				{
					ElementType = ElementType.Bar, CrossSection = model.GetCrossSection(0), Material = model.GetMaterial(0), Ryz = 1
				});
			}
			return model;
		}

		static NelinResult Solve(NelinModel model)
		{
			var result = new NelinResult(model);
			Core.StartNelinCalc(model, result);
			return result;
		}

		[Fact]
		public void TwoSpanBeamReactionsMatchClosedForm()
		{
			// spans 2 x 1000, P at the middle of the first span: R = 13/32 P, 22/32 P, -3/32 P
			var model = Beam(new double[] { 0, 250, 500, 750, 1000, 1500, 2000 }, new[] { 0, 4, 6 });
			model.GetNode(2).ForceZ = -P;
			var result = Solve(model);
			Assert.Equal(NelinResultStatus.OK, result.Status);
			Assert.Equal(13.0 / 32 * P, result.GetNodeResult(0).ForceZ, 6);
			Assert.Equal(22.0 / 32 * P, result.GetNodeResult(4).ForceZ, 6);
			Assert.Equal(-3.0 / 32 * P, result.GetNodeResult(6).ForceZ, 6);
		}

		[Fact]
		public void CantileverDeflectionMatchesEiFormula()
		{
			const double L = 1500;
			var model = Beam(new double[] { 0, 500, 1000, L }, new[] { 0 });
			for (int d = 0; d < 6; d++)
				model.GetNode(0).SetBearingCondition(d, new BearingCondition(BearingType.Fixed));
			model.GetNode(3).ForceZ = -P;
			var result = Solve(model);
			double iz = B * H * H * H / 12;
			Assert.Equal(NelinResultStatus.OK, result.Status);
			Assert.Equal(-P * L * L * L / (3 * E * iz), result.GetNodeResult(3).TranslationZ, 9);
			Assert.Equal(P, result.GetNodeResult(0).ForceZ, 6);
			Assert.Equal(-P * L, result.GetNodeResult(0).MomentY, 4);
			Assert.Equal(P, result.GetElementResult(0).FyStart, 6);
			Assert.Equal(-P * (L - 500), result.GetElementResult(0).MzEnd, 4);
		}

		[Fact]
		public void HingeAtMiddleSupportGivesTwoSimpleSpans()
		{
			var model = Beam(new double[] { 0, 250, 500, 750, 1000, 1500, 2000 }, new[] { 0, 4, 6 });
			model.GetElement(3).SetEndJointCondition(Direction.RotationZ, JointCondition.Free);
			model.GetNode(2).ForceZ = -P;
			var result = Solve(model);
			Assert.Equal(NelinResultStatus.OK, result.Status);
			Assert.Equal(P / 2, result.GetNodeResult(0).ForceZ, 6);
			Assert.Equal(P / 2, result.GetNodeResult(4).ForceZ, 6);
			Assert.Equal(0, result.GetNodeResult(6).ForceZ, 6);
			Assert.Equal(0, result.GetElementResult(3).MzEnd, 6);
		}

		[Fact]
		public void BeamOnOneSupportIsMechanism()
		{
			var model = Beam(new double[] { 0, 500, 1000 }, new[] { 1 });
			model.GetNode(0).ForceZ = -P;
			var result = Solve(model);
			Assert.Equal(NelinResultStatus.MechanismProblem, result.Status);
			Assert.True(double.IsNaN(result.GetNodeResult(0).TranslationZ));
		}
	}
}
