namespace TelvoZo.Fensanor.ViewModels
{
    public enum Viewport3DActionType
    {
        Select,
        AddNode,
        InsertNode,
        MoveNode,
        AddConnection,
        AddPointLoad,
        AddUniformLineLoad,
        AddLineLoad,
        AddHorizontalLoad,
        MoveElement
    }
}
