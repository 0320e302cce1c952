/*
 * Registers display symbols for five moment-of-inertia units, from mm⁴ to ft⁴, giving the same
 * text for both string arguments of RegisterInfo.
 */
using torronia.Toolkit.Measurement;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
	public class MomentOfInertiaUnitInfo : UnitInfo<MomentOfInertiaUnit>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MomentOfInertiaUnitInfo()
		{
			RegisterInfo(MomentOfInertiaUnit.MillimetrePowerFour, "mm⁴", "mm⁴");
			RegisterInfo(MomentOfInertiaUnit.CentimetrePowerFour, "cm⁴", "cm⁴");
			RegisterInfo(MomentOfInertiaUnit.MetrePowerFour, "m⁴", "m⁴");
			RegisterInfo(MomentOfInertiaUnit.InchPowerFour, "in⁴", "in⁴");
			RegisterInfo(MomentOfInertiaUnit.FootPowerFour, "ft⁴", "ft⁴");
		}
	}
}
