/*
 * Registers a display name and symbol for mm²/m, cm²/m and in²/ft, the table handed to
 * AreaPerLength's shared string formatter for printing quantities.
 */
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
	/// <summary>Unit info for AreaPerLength</summary>
	public class AreaPerLengthUnitInfo : UnitInfo<AreaPerLengthUnit>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AreaPerLengthUnitInfo()
		{
			RegisterInfo(AreaPerLengthUnit.SqMillimetrePerMetre, "Square Millimetres per Metre", "mm²/m");
			RegisterInfo(AreaPerLengthUnit.SqCentimetrePerMetre, "Square Centimetres per Metre", "cm²/m");
			RegisterInfo(AreaPerLengthUnit.SqInchPerFoot, "Square Inches per Foot", "in²/ft");
		}
	}
}
