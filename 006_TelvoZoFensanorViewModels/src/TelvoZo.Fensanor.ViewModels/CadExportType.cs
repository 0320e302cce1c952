namespace TelvoZo.Fensanor.ViewModels
{
    public enum CadExportType
    {
        DowelPositions,
        HorizontalLoadReinforcement,
        HorizontalLoadReinforcementSingle,
        VerticalLoadReinforcement,
        VerticalLoadReinforcementSingle
    }
}
