namespace TelvoZo.Fensanor.ViewModels
{
    public enum Viewport3DResultViewType
    {
        Overview,
        DowelPositionsLeft,
        DowelPositionsRight,
        VerticalLoadNormalReinforcement,
        VerticalLoadShearReinforcement,
        HorizontalLoadNormalReinforcement
    }
}
