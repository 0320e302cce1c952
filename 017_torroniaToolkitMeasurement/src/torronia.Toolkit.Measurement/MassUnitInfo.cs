/*
 * Registers a name and abbreviation for six MassUnit members; as a non-abstract direct
 * UnitInfo<MassUnit> subclass, Measure's reflection scan can instantiate it.
 */
namespace torronia.Toolkit.Measurement
{
	public class MassUnitInfo : UnitInfo<MassUnit>
	{
		public MassUnitInfo()
		{
			RegisterInfo(MassUnit.Milligram, "Milligram", "mg");
			RegisterInfo(MassUnit.Gram, "Gram", "g");
			RegisterInfo(MassUnit.Kilogram, "Kilogram", "kg");
			RegisterInfo(MassUnit.Pound, "Pound", "lb");
			RegisterInfo(MassUnit.Kilopound, "Kilopound", "kip");
			RegisterInfo(MassUnit.MetricTon, "Ton (Metric)", "t");
		}
	}
}
