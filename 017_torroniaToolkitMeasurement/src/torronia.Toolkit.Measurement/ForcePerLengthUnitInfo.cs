/*
 * Builds a lookup of display names and symbols for force-per-length units by calling RegisterInfo
 * once per unit in the constructor. It covers the same eleven units the converter handles, with
 * N/m included.
 */
namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Represents a class that holds force per length (linear force density) unit info.
    /// </summary>
    public class ForcePerLengthUnitInfo : UnitInfo<ForcePerLengthUnit>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ForcePerLengthUnitInfo"/> class.
        /// </summary>
        public ForcePerLengthUnitInfo()
        {
            // Each call passes the unit, then a long name for display, then a short symbol.
            RegisterInfo(ForcePerLengthUnit.NewtonPerMetre, "Newton per Metre", "N/m");
            RegisterInfo(ForcePerLengthUnit.DekanewtonPerMetre, "Dekanewton per Metre", "daN/m");
            RegisterInfo(ForcePerLengthUnit.KilonewtonPerMetre, "Kilonewton per Metre", "kN/m");
            RegisterInfo(ForcePerLengthUnit.NewtonPerMillimetre, "Newton per Millimetre", "N/mm");
            RegisterInfo(ForcePerLengthUnit.KilonewtonPerMillimetre, "Kilonewton per Millimetre", "kN/mm");
            // The lineal-foot units use the symbols plf and kip/ft, while the inch-based units
            // below use kip/in and lb/in.
            RegisterInfo(ForcePerLengthUnit.PoundPerLinealFoot, "Pound per Lineal Foot", "plf");
            RegisterInfo(ForcePerLengthUnit.KilopoundPerLinealFoot, "Kilopound per Lineal Foot", "kip/ft");
            RegisterInfo(ForcePerLengthUnit.KilopoundPerInch, "Kilopound per Inch", "kip/in");
            RegisterInfo(ForcePerLengthUnit.PoundPerInch, "Pound Per Inch", "lb/in");
            // The two kilogram-force entries match the two kgf factors registered in the
            // converter.
            RegisterInfo(ForcePerLengthUnit.KilogramForcePerCentimetre, "Kilogram-force per Centimetre", "kgf/cm");
            RegisterInfo(ForcePerLengthUnit.KilogramForcePerMetre, "Kilogram-force per Metre", "kgf/m");
        }
    }
}
