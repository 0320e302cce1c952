namespace torronia.Toolkit.Measurement
{
    /// <summary>
    ///    Converter for HeatLossCoefficient units.
    /// </summary>
    public class HeatLossCoefficientConverter : UnitConverter<HeatLossCoefficientUnit>
    {
        /// <summary>
        ///    Initializes a new instance of the <see cref="HeatLossCoefficientConverter" /> class.
        /// </summary>
        public HeatLossCoefficientConverter()
            : base(HeatLossCoefficientUnit.WattsPerSqMetreKelvin)
        {
        }
    }

    /// <summary>
    ///    HeatLossCoefficientUnit unit information.
    /// </summary>
    public class HeatLossCoefficientUnitInfo : UnitInfo<HeatLossCoefficientUnit>
    {
        /// <summary>
        ///    Initializes a new instance of the <see cref="HeatLossCoefficientUnitInfo" /> class.
        /// </summary>
        public HeatLossCoefficientUnitInfo()
        {
            // This is the only unit registered here, and it is the same unit
            // HeatLossCoefficientConverter passes to its base constructor, so the two classes
            // cover the same single unit.
            RegisterInfo(HeatLossCoefficientUnit.WattsPerSqMetreKelvin, "Watts per Square Metre Kelvin", "W/m²K");
        }
    }
}
