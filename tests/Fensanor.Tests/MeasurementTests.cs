using System.Globalization;
using torronia.Toolkit.Measurement;
using Xunit;

namespace Fensanor.Tests
{
	public class MeasurementTests
	{
		[Fact]
		public void ConvertsAndFormatsAsTheMeasureConverterAsks()
		{
			// MeasureConverterBase: "F" + precision with unit, "SF" without space, "VF" value only; BackConvert via Convert
			Assert.Equal(1.25.ToString("F2") + " m", Measure.ConvertAndFormat(1250.0, LengthUnit.Millimetre, LengthUnit.Metre, "F2"));
			Assert.Equal(2.5.ToString("F1") + "kN", Measure.ConvertAndFormat(2500.0, ForceUnit.Newton, ForceUnit.Kilonewton, "SF1"));
			Assert.Equal(12.0.ToString("F0"), Measure.ConvertAndFormat(0.3048 * 12, LengthUnit.Metre, LengthUnit.Foot, "VF0"));
			Assert.Equal(2500.0, Measure.Convert(2.5, ForceUnit.Kilonewton, ForceUnit.Newton), 9);
			Assert.Equal("kN", Measure.GetAbbreviation(ForceUnit.Kilonewton));
		}

		[Fact]
		public void DerivedUnitFactors()
		{
			Assert.Equal(4448.22, Measure.Convert(1.0, MomentPerLengthUnit.FootKilopoundPerFoot, MomentPerLengthUnit.NewtonMillimetrePerMillimetre), 6);
			Assert.Equal(100.0, Measure.Convert(1.0, AreaPerLengthUnit.SqCentimetrePerMetre, AreaPerLengthUnit.SqMillimetrePerMetre), 9);
			Assert.Equal(2116.6667, Measure.Convert(1.0, AreaPerLengthUnit.SqInchPerFoot, AreaPerLengthUnit.SqMillimetrePerMetre), 3);
			Assert.Equal(1.0, Measure.Convert(1.0, AreaPerLengthUnit.SqInchPerFoot, AreaPerLengthUnit.SqCentimetrePerMetre) / 21.166667, 6);
			Assert.Equal(1.0, Measure.Convert(12960.0, AccelerationUnit.KilometresPerSqHour, AccelerationUnit.MetresPerSqSecond), 9);
		}

		[Fact]
		public void StringConverterFormatsAndParsesByItsRule()
		{
			var converter = MeasureStringConverter<string>.CreateDefaultConverter();
			converter.Culture = CultureInfo.InvariantCulture;
			converter.SetDefaultConversionRule(new ConversionRule<LengthUnit> { BaseUnit = LengthUnit.Millimetre, DisplayUnit = LengthUnit.Metre, Precision = 2 });

			Assert.Equal("1.25 m", converter.Convert<LengthUnit>(1250.0));
			Assert.Equal(1500.0, converter.BackConvert<LengthUnit>("about 1.5 m"), 9);
			Assert.Equal(-1.0, converter.BackConvert<LengthUnit>("none", -1.0));
		}
	}
}
