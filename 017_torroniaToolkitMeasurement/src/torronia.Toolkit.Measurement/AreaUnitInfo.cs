/*
 * Registers a full name and symbol for six Area units, from square millimetres to square
 * kilometres, in the same way AreaPerLengthUnitInfo does for AreaPerLength.
 */
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
	/// <summary>Unit info for Area</summary>
	public class AreaUnitInfo : UnitInfo<AreaUnit>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AreaUnitInfo()
		{
			RegisterInfo(AreaUnit.SqMillimetre, "Square Millimetre", "mm²");
			RegisterInfo(AreaUnit.SqCentimetre, "Square Centimetre", "cm²");
			RegisterInfo(AreaUnit.SqMetre, "Square Metre", "m²");
			RegisterInfo(AreaUnit.SqInch, "Square Inch", "in²");
			RegisterInfo(AreaUnit.SqFoot, "Square Foot", "ft²");
			RegisterInfo(AreaUnit.SqKilometre, "Square Kilometre", "km²");
		}
	}
}
