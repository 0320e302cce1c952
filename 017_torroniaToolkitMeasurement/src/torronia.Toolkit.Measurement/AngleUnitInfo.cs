namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Defines the angle unit info class, which contains the general info on the different angle units.
    /// </summary>
    public class AngleUnitInfo : UnitInfo<AngleUnit>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AngleUnitInfo"/> class.
        /// </summary>
        public AngleUnitInfo()
        {
            // Each unit is registered with a display name followed by its symbol.
            RegisterInfo(AngleUnit.Degree, "Degree", "°");
            RegisterInfo(AngleUnit.Rad, "Rad", "rad");
        }
    }
}
