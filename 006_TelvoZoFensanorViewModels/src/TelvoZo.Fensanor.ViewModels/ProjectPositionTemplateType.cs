namespace TelvoZo.Fensanor.ViewModels
{
    public enum ProjectPositionTemplateType
    {
        SlabToSlabPosition,
        WallToEndOfWallPosition,
        WallToFaceOfWallPosition,
        SlabToWallPosition,
        SlabToGirderPosition,
        GirderToGirderPosition
    }
}
