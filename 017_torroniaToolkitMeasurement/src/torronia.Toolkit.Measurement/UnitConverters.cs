/*
 * Supplies the specific-weight conversions and display names in the same shape as the speed ones.
 * Newton per cubic millimetre is the base unit, and each other unit has a pair of mutually inverse
 * lambdas plus a registered name and symbol.
 */
namespace torronia.Toolkit.Measurement
{
	public class SpecificWeightConverter : UnitConverter<SpecificWeightUnit>
	{
		public SpecificWeightConverter()
			: base(SpecificWeightUnit.NewtonPerCubicMillimetre)
		{
			// Scaling by 1e-8 maps 1e8 daN/m³ to 1 N/mm³; the second lambda scales by 1e8 to undo
			// it.
			RegisterConversion(SpecificWeightUnit.DekanewtonPerCubicMetre, o => o*1e-8, o => o*1e8);
			RegisterConversion(SpecificWeightUnit.KilonewtonPerCubicMetre, o => o * 1e-6, o => o * 1e6);
			// Each pair multiplies and divides by the same factor, so a value sent to the base
			// unit and back returns to its start up to floating-point rounding.
			RegisterConversion(SpecificWeightUnit.PoundForcePerCubicInch, o => o * 2.71447137526283E-4, o=>o/2.71447137526283E-4);
			RegisterConversion(SpecificWeightUnit.PoundForcePerCubicFoot, o => o * 1.57087463846E-7, o => o / 1.57087463846E-7);
		}
	}

	public class SpecificWeightUnitInfo : UnitInfo<SpecificWeightUnit>
	{
		public SpecificWeightUnitInfo()
		{
			RegisterInfo(SpecificWeightUnit.DekanewtonPerCubicMetre, "Dekanewton per Cubic Metre", "daN/m³");
			RegisterInfo(SpecificWeightUnit.KilonewtonPerCubicMetre, "Kilonewton per Cubic Metre", "kN/m³");
		    RegisterInfo(SpecificWeightUnit.PoundForcePerCubicFoot, "Pount-force per Cubic Foot", "lbf/ft³");
		    RegisterInfo(SpecificWeightUnit.PoundForcePerCubicInch, "Pound-force per Cubic Inch", "lbf/in³");
		    RegisterInfo(SpecificWeightUnit.NewtonPerCubicMillimetre, "Newton per Cubic Millimetre", "N/mm³");
		}
	}
}
