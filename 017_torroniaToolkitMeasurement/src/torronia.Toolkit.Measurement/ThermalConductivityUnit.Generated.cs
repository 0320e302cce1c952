namespace torronia.Toolkit.Measurement
{
/// <summary>
///  Units for Thermal Conductivity.
/// </summary>
	public class ThermalConductivityUnitInfo : UnitInfo<ThermalConductivityUnit>
	{
		/// <summary>
		///  Initializes a new instance of the ThermalConductivity <see cref="ThermalConductivityUnitInfo"/> class by registering
		///  various conversion information. 
		/// </summary>
		public ThermalConductivityUnitInfo()
		{
			// Same unit that ThermalConductivityConverter passes to its base as the base unit, so
			// the one registered unit is that base.
			RegisterInfo(ThermalConductivityUnit.WattsPerMetreKelvin, "Watts per Metre Kelvin", "W/mK");
		}
	}
}
