using System.Collections.Generic;
using System.Linq;
using torronia.InfluenceLines.Calc;
using Xunit;

namespace Fensanor.Tests
{
	public class InfluenceLineTests
	{
		private static Output Calculate(double end, double[] supports, params PointLoad[] loads)
		{
			var input = new Input { StartPoint = 0.0, EndPoint = end };
			foreach (var s in supports) input.AddConstraint(s);
			foreach (var l in loads) input.AddPointLoad(l);
			return new CalculationService().Calculate(input);
		}

		[Fact]
		public void ContinuousBeamReactionsMatchTheTextbook()
		{
			// two equal spans, load in the middle of the first: 13/32, 22/32, -3/32
			var two = Calculate(2000, new[] { 0.0, 1000, 2000 }, new PointLoad(500, 32));
			Assert.Equal(13.0, two.GetReaction(0), 9);
			Assert.Equal(22.0, two.GetReaction(1000), 9);
			Assert.Equal(-3.0, two.GetReaction(2000), 9);

			// three equal spans, load in the middle of the centre span: support moments -0.075 PL
			var three = Calculate(3000, new[] { 0.0, 1000, 2000, 3000 }, new PointLoad(1500, 40));
			Assert.Equal(new[] { -3.0, 23.0, 23.0, -3.0 }, new[] { 0.0, 1000, 2000, 3000 }.Select(p => System.Math.Round(three.GetReaction(p), 9)));

			// overhang beyond the last of two supports
			var cantilever = Calculate(1500, new[] { 0.0, 1000 }, new PointLoad(1500, 10));
			Assert.Equal(-5.0, cantilever.GetReaction(0), 9);
			Assert.Equal(15.0, cantilever.GetReaction(1000), 9);
		}

		[Fact]
		public void ReactionsBalanceLoadsOnOverhangingBeamWithLineLoad()
		{
			var supports = new List<double> { 300, 1250, 2500, 3400 };
			var input = new Input { StartPoint = 0.0, EndPoint = 3600 };
			supports.ForEach(input.AddConstraint);
			var points = new[] { new PointLoad(100, 12), new PointLoad(1250, 7), new PointLoad(2900, -4), new PointLoad(3550, 9) };
			foreach (var p in points) input.AddPointLoad(p);
			var lineLoad = new LineLoad(new List<PointLoad> { new PointLoad(500, 0.01), new PointLoad(3000, 0.02) });
			input.AddLineLoad(lineLoad);

			var output = new CalculationService().Calculate(input);

			var loads = points.Concat(lineLoad.SplitIntoPointLoads(supports, 3600)).ToList();
			Assert.Equal(loads.Sum(l => l.LoadValue), supports.Sum(s => output.GetReaction(s)), 9);
			Assert.Equal(loads.Sum(l => l.LoadValue * l.Position), supports.Sum(s => output.GetReaction(s) * s), 6);
		}
	}
}
