namespace torronia.Toolkit.Measurement
{
    /// <summary>
    ///     A <see cref="UnitInfo" /> for <see cref="AccelerationUnit" />
    /// </summary>
    public class AccelerationUnitInfo : UnitInfo<AccelerationUnit> {
        // Metres per Square Second
        // Kilometres per Square Hour
        public AccelerationUnitInfo() {
            // Each unit gets a display name and a symbol; symbols use the superscript ² character,
            // not a plain 2.
            RegisterInfo(AccelerationUnit.MetresPerSqSecond, "Metres per Square Second", "m/s²");
            RegisterInfo(AccelerationUnit.KilometresPerSqHour, "Kilometres per Square Hour", "km/h²");
        }
    }
}
