namespace torronia.Toolkit.Measurement
{
/// <summary>
///  Conversion between units of Thermal Conductivity.
/// </summary>
	public class ThermalConductivityConverter : UnitConverter<ThermalConductivityUnit>
	{
		/// <summary>
		///  Initializes a new instance of the ThermalConductivity <see cref="ThermalConductivityConverter"/> class by
		///  setting the units corresponding to the baseunits and the corresponding operations to perform
		///  for each unit for conversion between those terms.
		/// </summary>
		public ThermalConductivityConverter() : base(ThermalConductivityUnit.WattsPerMetreKelvin)
		{
		}
	}
}
