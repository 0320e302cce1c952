/*
 * Registers a long name and a short symbol for each stress unit; Stress gives an instance to its
 * static UnitStringFormatter, which every ToString overload uses to print a value together with
 * its unit.
 */
namespace torronia.Toolkit.Measurement
{
	/// <summary>
	/// Represents Stress Units
	/// </summary>
	public class StressUnitInfo : UnitInfo<StressUnit>
	{
		public StressUnitInfo()
		{
			// The ten units listed here match the base unit plus the nine registered in
			// StressConverter; a unit added to one list without the other leaves them out of step.
			RegisterInfo(StressUnit.NewtonPerSqMetre, @"Newton per Square Metre", @"N/m²");
			RegisterInfo(StressUnit.NewtonPerSqMillimetre, @"Newton per Square Millimetre", @"N/mm²");
			RegisterInfo(StressUnit.MegaPascal, @"Megapascal", @"MPa");
			RegisterInfo(StressUnit.KilonewtonPerSqMetre, @"Kilonewton per Square Metre", @"kN/m²");
			RegisterInfo(StressUnit.PoundPerSqInch, @"Pound per Square Inch", @"psi");
			RegisterInfo(StressUnit.KilopoundPerSqInch, @"Kilopound per Square Inch", @"ksi");
			RegisterInfo(StressUnit.PoundPerSqFoot, @"Pound per Square Foot", @"psf");
			RegisterInfo(StressUnit.KilopoundPerSqFoot, @"Kilopound per Square Foot", @"ksf");
			RegisterInfo(StressUnit.KilonewtonPerSqMillimetre, @"Kilonewton per Square Millimetre", @"kN/mm²");
			RegisterInfo(StressUnit.KilogramForcePerSqCentimetre, @"Kilogram-force per Square Centimetre", @"kgf/cm²");
		}
	}
}
