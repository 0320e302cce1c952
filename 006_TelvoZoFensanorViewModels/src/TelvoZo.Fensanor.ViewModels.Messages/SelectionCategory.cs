namespace TelvoZo.Fensanor.ViewModels.Messages
{
    public enum SelectionCategory
    {
        View,
        ProjectPosition,
        Node,
        JointSection,
        Load,
        DowelConnectionResult,
        ElementResult,
        ElementPosition
    }
}
