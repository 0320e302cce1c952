namespace TelvoZo.Fensanor.Calculation
{
    /// <summary>
    /// Typ montáže panelu
    /// </summary>
    public enum ElemSideInstallType
    {
        /// <summary>
        /// Explicit numbers fix each member's int value; renumbering changes what casts and stored
        /// ints mean.
        /// </summary>
        Plate = 0,
        FaceOfWall = 1,
        EndOfWall = 2,
        Girder = 3,
    }
    
}
