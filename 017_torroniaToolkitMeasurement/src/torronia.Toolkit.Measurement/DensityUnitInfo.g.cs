namespace torronia.Toolkit.Measurement 
{
    public class DensityUnitInfo : UnitInfo<DensityUnit> 
    {
        public DensityUnitInfo() 
        {
            RegisterInfo(DensityUnit.KilogramsPerCubicMetre, "Kilograms per Cubic Metre", "kg/m³");
        }
    }
}
