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
			RegisterConversion(AreaPerLengthUnit.SqCentimetrePerMetre, o => o * 1e-6, o => o * 1e+3);
			RegisterConversion(AreaPerLengthUnit.SqInchPerFoot, o => o * 0.0001, o => o * 100);
		}
	}
}
