namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Provides informtation about <see cref="TimeUnit"/> values.
    /// </summary>
    public class TimeUnitInfo : UnitInfo<TimeUnit>
    {
        /// <summary>
        /// Creates an instance of the informtion class.
        /// </summary>
        public TimeUnitInfo()
        {
            // Every unit, the base Second included, needs an entry, because abbreviation and name
            // lookups throw for unregistered units.
            RegisterInfo(TimeUnit.Nanosecond, "Nanosecond", "ns");
            RegisterInfo(TimeUnit.Microsecond, "Microsecond", "μs");
            RegisterInfo(TimeUnit.Millisecond, "Millisecond", "ms");
            RegisterInfo(TimeUnit.Second, "Second", "s");
            RegisterInfo(TimeUnit.Minute, "Minute", "min");
            RegisterInfo(TimeUnit.Hour, "Hour", "h");
            RegisterInfo(TimeUnit.Day, "Day", "d");
        }
    }
}
