namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Represents an ThermalConductance unit converter
    /// </summary>
    public class ThermalConductanceConverter : UnitConverter<ThermalConductanceUnit>
    {
        /// <summary>
        /// Creates an instance of the ThermalConductance converter
        /// </summary>
        public ThermalConductanceConverter()
            : base(ThermalConductanceUnit.WattsPerKelvin)
        {
        }
    }
}
