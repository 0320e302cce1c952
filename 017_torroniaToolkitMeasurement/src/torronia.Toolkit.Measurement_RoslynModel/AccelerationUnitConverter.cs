namespace torronia.Toolkit.Measurement
{
    /// <summary>
    ///     A <see cref="UnitConverter" /> for converting <see cref="Acceleration" /> units.
    /// </summary>
    public class AccelerationConverter : UnitConverter<AccelerationUnit> {
        public AccelerationConverter() : base(AccelerationUnit.MetresPerSqSecond) {
            RegisterConversion(AccelerationUnit.KilometresPerSqHour, o => o * 3.6e6, o => o / 3.6e6);
        }
    }
}
