/*
 * Sets up AreaPerLength conversions with mm²/m as the base unit, registering a factor and its
 * inverse for each other unit.
 */
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
	/// <summary>
	/// Converter for AreaPerLength
	/// </summary>
	public class AreaPerLengthConverter : UnitConverter<AreaPerLengthUnit>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AreaPerLengthConverter() : base(AreaPerLengthUnit.SqMillimetrePerMetre)
		{
			RegisterConversion(AreaPerLengthUnit.SqCentimetrePerMetre, o => o * 100, o => o * 0.01);
			// 645.16 mm² per in² over 0.3048 m per ft makes 1 in²/ft about 2116.67 mm²/m.
			RegisterConversion(AreaPerLengthUnit.SqInchPerFoot, o => o * 645.16 / 0.3048, o => o * 0.3048 / 645.16);
		}
	}
}
