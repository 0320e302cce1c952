/*
 * Lists the ways two connected parts meet, from plate-to-plate to girder-to-girder; without
 * explicit values, each member's integer is its index.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public enum InstallationType
    {
        [EnumMember]
        PlateToPlate,
        [EnumMember]
        PlateToWall,
        [EnumMember]
        WallToEndOfWall,
        [EnumMember]
        WallToFaceOfWall,
        [EnumMember]
        PlateToGirder,
        [EnumMember]
        GirderToGirder
    }
}
