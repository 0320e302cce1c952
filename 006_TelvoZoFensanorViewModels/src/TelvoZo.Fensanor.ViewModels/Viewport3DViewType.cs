namespace TelvoZo.Fensanor.ViewModels
{
    public enum Viewport3DViewType
    {
        ProjectPosition,
        JointGeometry,
        Connection,
        Load,
        Result
    }
}
