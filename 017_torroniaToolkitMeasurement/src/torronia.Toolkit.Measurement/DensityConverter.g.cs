namespace torronia.Toolkit.Measurement 
{
    public class DensityConverter : UnitConverter<DensityUnit> 
    {
        public DensityConverter() : 
            base(DensityUnit.KilogramsPerCubicMetre) 
        { 
        }
    }
}
