namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Represents temperature unit converter.
    /// </summary>
    public class TemperatureConverter : UnitConverter<TemperatureUnit>
    {
        /// <summary>
        /// Initializes a new instance of the TemperatureConverter class.
        /// </summary>
        public TemperatureConverter()
            : base(TemperatureUnit.Kelvin)
        {
            // Each conversion maps the unit to Kelvin first, then back from Kelvin, e.g. 212 °F →
            // (180 * 5 / 9) + 273.15 = 373.15 K.
            RegisterConversion(TemperatureUnit.Celsius, o => o + 273.15, o => o - 273.15);
            RegisterConversion(TemperatureUnit.Fahrenheit, o => ((o - 32) * 5 / 9) + 273.15, o => ((o - 273.15) * 9 / 5) + 32);
        }
    }
}
