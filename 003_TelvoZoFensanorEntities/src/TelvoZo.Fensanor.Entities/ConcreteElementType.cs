/*
 * Names four kinds of concrete element, with fixed integer values 0 to 3.
 */
namespace TelvoZo.Fensanor.Entities
{
    public enum ConcreteElementType
    {
        Slab = 0,
        EndOfWall = 1,
        FaceOfWall = 2,
        Girder = 3
    }
}
