/*
 * Registers display symbols for seven moment-of-inertia-per-length units, passing the same text as
 * both string arguments of RegisterInfo. MomentOfInertiaPerLength gives this table to its
 * UnitStringFormatter, so these symbols are what its ToString overloads print.
 */
using torronia.Toolkit.Measurement;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
	public class MomentOfInertiaPerLengthUnitInfo : UnitInfo<MomentOfInertiaPerLengthUnit>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MomentOfInertiaPerLengthUnitInfo()
		{
			RegisterInfo(MomentOfInertiaPerLengthUnit.MillimetrePowerFourPerMetre, "mm⁴/m", "mm⁴/m");
			RegisterInfo(MomentOfInertiaPerLengthUnit.MillimetrePowerFourPerMillimetre, "mm⁴/mm", "mm⁴/mm");
			RegisterInfo(MomentOfInertiaPerLengthUnit.CentimetrePowerFourPerMetre, "cm⁴/m", "cm⁴/m");
			RegisterInfo(MomentOfInertiaPerLengthUnit.MetrePowerFourPerMetre, "m⁴/m", "m⁴/m");
			RegisterInfo(MomentOfInertiaPerLengthUnit.InchPowerFourPerFoot, "in⁴/ft", "in⁴/ft");
			RegisterInfo(MomentOfInertiaPerLengthUnit.FootPowerFourPerFoot, "ft⁴/ft", "ft⁴/ft");
			RegisterInfo(MomentOfInertiaPerLengthUnit.InchPowerFourPerInch, "in⁴/in", "in⁴/in");
		}
	}
}
