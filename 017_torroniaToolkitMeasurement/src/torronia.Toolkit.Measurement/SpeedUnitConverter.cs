/*
 * Supplies the speed conversions and display names that Speed builds into its static converter and
 * formatter. Metres per second is the base unit, and each other unit is registered with a pair of
 * lambdas.
 */
namespace torronia.Toolkit.Measurement
{
	public class SpeedConverter : UnitConverter<SpeedUnit>
	{
		public SpeedConverter()
			: base(SpeedUnit.MetresPerSecond)
		{
			// The first lambda turns 36 km/h into 10 m/s, and the second turns 10 m/s back into 36
			// km/h.
			RegisterConversion(SpeedUnit.KilometresPerHour, o => o/3.6, o => o*3.6);
			RegisterConversion(SpeedUnit.FootPerSecond, o => o*0.3048, o => o/0.3048);
			RegisterConversion(SpeedUnit.FootPerMinute, o => o * 0.00508, o => o / 0.00508);
		    RegisterConversion(SpeedUnit.MilesPerHour, o => o*0.44704, o => o/0.44704);
		}
	}

	public class SpeedUnitInfo : UnitInfo<SpeedUnit>
	{
		public SpeedUnitInfo()
		{
			RegisterInfo(SpeedUnit.MetresPerSecond, "Metres per Second", "m/s");
			RegisterInfo(SpeedUnit.KilometresPerHour, "Kilometres per Hour", "km/h");
			RegisterInfo(SpeedUnit.FootPerSecond, "Foots per Second", "ft/s");
			RegisterInfo(SpeedUnit.FootPerMinute, "Foots per Minute", "ft/min");
			RegisterInfo(SpeedUnit.MilesPerHour, "Miles per Hour", "mi/h");
		}
	}
}
