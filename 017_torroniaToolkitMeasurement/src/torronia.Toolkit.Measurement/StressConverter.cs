/*
 * Supplies the conversion factors that Stress reaches through its static converter in ValueAs,
 * ToUnit and every mixed-unit comparison or arithmetic operator, with Newton per square metre
 * passed to the base constructor as the base unit.
 */
namespace torronia.Toolkit.Measurement
{
	public class StressConverter : UnitConverter<StressUnit>
	{
		public StressConverter()
			: base(StressUnit.NewtonPerSqMetre)
		{
			// Each registration pairs a factor into N/m² with its inverse; for example, 2 N/mm² ×
			// 1e+6 gives 2,000,000 N/m², and ×1e-6 brings it back.
			RegisterConversion(StressUnit.NewtonPerSqMillimetre, o => o * 1e+6,o=>o*1e-6);
			RegisterConversion(StressUnit.MegaPascal, o => o * 1e+6,o=>o*1e-6);
			RegisterConversion(StressUnit.KilonewtonPerSqMetre, o => o * 1000,o=>o*.001);
			RegisterConversion(StressUnit.PoundPerSqInch, o => o * 6894.7548,o=>o/6894.7548);
			RegisterConversion(StressUnit.KilopoundPerSqInch, o => o * 6894754.8, o => o / 6894754.8);
			RegisterConversion(StressUnit.PoundPerSqFoot, o => o * 47.88, o => o / 47.88);
			RegisterConversion(StressUnit.KilopoundPerSqFoot, o => o * 47880, o => o / 47880);
			// aka kN/mm2
			RegisterConversion(StressUnit.KilonewtonPerSqMillimetre, o => o * 1e+9, o => o * 1e-9);
			// aka kg f/cm2
			RegisterConversion(StressUnit.KilogramForcePerSqCentimetre, o => o * 98066.5002863890, o => o / 98066.5002863890);
		}
	}
}
