namespace torronia.Toolkit.Measurement
{
/// <summary>
///  Units for Thermal Conductance.
/// </summary>
	public class ThermalConductanceUnitInfo : UnitInfo<ThermalConductanceUnit>
	{
		/// <summary>
		///  Initializes a new instance of the ThermalConductance <see cref="ThermalConductanceUnitInfo"/> class by registering
		///  various conversion information. 
		/// </summary>
		public ThermalConductanceUnitInfo()
		{
			// The only unit this constructor registers. The full name comes first, then the short
			// symbol.
			RegisterInfo(ThermalConductanceUnit.WattsPerKelvin, "Watts per Kelvin", "W/K");
		}
	}
}
