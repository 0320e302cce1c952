namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Represents an unit information.
    /// </summary>
    public class TemperatureUnitInfo : UnitInfo<TemperatureUnit>
    {
        /// <summary>
        /// Initializes a new instance of the TemperatureUnitInfo class.
        /// </summary>
        public TemperatureUnitInfo()
        {
            RegisterInfo(TemperatureUnit.Fahrenheit, "Degrees Fahrenheit", "°F");
            // Kelvin takes no "Degrees" in its name and no degree sign in its symbol, unlike
            // Fahrenheit and Celsius.
            RegisterInfo(TemperatureUnit.Kelvin, "Kelvin", "K");
            RegisterInfo(TemperatureUnit.Celsius, "Degrees Celsius", "°C");
        }
    }
}
