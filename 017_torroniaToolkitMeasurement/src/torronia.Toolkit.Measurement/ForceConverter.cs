/*
 * Registers a pair of scale factors for each listed force unit against the newton base unit given
 * to the base converter.
 */
using System;

namespace torronia.Toolkit.Measurement
{
	/// <summary>
	/// Converter for Force
	/// </summary>
	public class ForceConverter : UnitConverter<ForceUnit>
	{
		/// <summary>
		/// Converter for Force
		/// </summary>
		public ForceConverter() : base (ForceUnit.Newton)
		{
			// Each pair's two lambdas are inverses: 3 daN gives 3 × 10 = 30, and 30 × 0.1 gives
			// back 3.
			RegisterConversion(ForceUnit.Dekanewton, o => o * 10, o => o * 0.1);
			RegisterConversion(ForceUnit.Kilonewton, o => o * 1000, o => o * 0.001);
			// Dividing by the same factor undoes the multiply, apart from floating-point rounding.
			RegisterConversion(ForceUnit.Pound, o => o * 4.44822, o => o / 4.44822);
			RegisterConversion(ForceUnit.Kilopound, o => o * 4448.22, o => o / 4448.22);
			RegisterConversion(ForceUnit.KilogramForce, o => o * 9.80665, o => o / 9.80665);
		}
	}
}
