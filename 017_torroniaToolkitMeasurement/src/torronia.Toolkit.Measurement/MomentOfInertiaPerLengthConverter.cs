/*
 * Builds the rescaling table for moments of inertia per length, handing
 * MillimetrePowerFourPerMetre to UnitConverter as the base unit. Each further unit is registered
 * once with a pair of lambdas: one multiplies by a factor, and the other undoes it with the
 * reciprocal or by dividing by the same factor.
 */
using torronia.Toolkit.Measurement;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
	public class MomentOfInertiaPerLengthConverter : UnitConverter<MomentOfInertiaPerLengthUnit>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MomentOfInertiaPerLengthConverter()
			: base(MomentOfInertiaPerLengthUnit.MillimetrePowerFourPerMetre)
		{
			// The two lambdas in each pair must stay exact inverses, or a round trip through the
			// base unit will drift.
			RegisterConversion(MomentOfInertiaPerLengthUnit.MillimetrePowerFourPerMillimetre, o => o * 1000.0, o => o * 0.001);
			RegisterConversion(MomentOfInertiaPerLengthUnit.CentimetrePowerFourPerMetre, o => o * 10000.0, o => o * 0.0001);
			RegisterConversion(MomentOfInertiaPerLengthUnit.MetrePowerFourPerMetre, o => o * 1000000000000.0, o => o * 1E-12);
			RegisterConversion(MomentOfInertiaPerLengthUnit.InchPowerFourPerFoot, o => o * 1365588.670011636, o => o / 1365588.670011636);
			RegisterConversion(MomentOfInertiaPerLengthUnit.FootPowerFourPerFoot, o => o * 28316846592.00085, o => o / 28316846592.00085);
			RegisterConversion(MomentOfInertiaPerLengthUnit.InchPowerFourPerInch, o => o * 16387064.05, o => o / 16387064.05);
		}
	}
}
