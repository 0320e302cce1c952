namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Represents a class that holds force unit info.
    /// </summary>
    public class ForceUnitInfo : UnitInfo<ForceUnit>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ForceUnitInfo"/> class.
        /// </summary>
        public ForceUnitInfo()
        {
            RegisterInfo(ForceUnit.Newton, "Newton", "N");
            RegisterInfo(ForceUnit.Dekanewton, "Dekanewton", "daN");
            RegisterInfo(ForceUnit.Kilonewton, "Kilonewton", "kN");
            RegisterInfo(ForceUnit.Pound, "Pound", "lb");
            // "kip" is the engineering symbol for a kilopound, 1000 lb, matching the kip/ft and
            // kip/in symbols for force per length.
            RegisterInfo(ForceUnit.Kilopound, "Kilopound", "kip");
            RegisterInfo(ForceUnit.KilogramForce, "Kilogram-force", "kgf");
        }
    }
}
