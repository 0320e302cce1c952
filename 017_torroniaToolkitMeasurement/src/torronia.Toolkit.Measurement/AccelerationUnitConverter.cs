namespace torronia.Toolkit.Measurement
{
    /// <summary>
    ///     A <see cref="UnitConverter" /> for converting <see cref="Acceleration" /> units.
    /// </summary>
    public class AccelerationConverter : UnitConverter<AccelerationUnit> {
        public AccelerationConverter() : base(AccelerationUnit.MetresPerSqSecond) {
            RegisterConversion(AccelerationUnit.KilometresPerSqHour, o => o / 12960, o => o * 12960);
        }
    }
}
