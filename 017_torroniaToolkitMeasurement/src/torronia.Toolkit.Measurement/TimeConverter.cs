/*
 * Registers two lambdas for each time unit except the base unit, seconds: the first turns a value
 * in that unit into seconds, and the second turns seconds back, so every conversion passes through
 * seconds.
 */
namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Converts <see cref="TimeUnit"/> values.
    /// </summary>
    public class TimeConverter : UnitConverter<TimeUnit>
    {
        /// <summary>
        /// Creates an instance of the converter class.
        /// </summary>
        public TimeConverter()
            : base(TimeUnit.Second)
        {
            RegisterConversion(TimeUnit.Nanosecond, o => o * 0.000000001, o => o * 1000000000);
            RegisterConversion(TimeUnit.Microsecond, o => o * 0.000001, o => o * 1000000);
            RegisterConversion(TimeUnit.Millisecond, o => o * 0.001, o => o * 1000);
            // For example, 2 minutes to hours: 2 * 60 gives 120 seconds, then 120 / 3600 gives
            // about 0.033.
            RegisterConversion(TimeUnit.Minute, o => o * 60, o => o / 60);
            RegisterConversion(TimeUnit.Hour, o => o * 3600, o => o / 3600);
            RegisterConversion(TimeUnit.Day, o => o * 86400, o => o / 86400);
        }
    }
}
