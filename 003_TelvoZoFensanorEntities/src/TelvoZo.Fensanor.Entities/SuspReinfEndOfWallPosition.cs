/*
 * Numbers four positions, Pos1 to Pos4, as 1 to 4, so the default value 0 matches no member.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public enum SuspReinfEndOfWallPosition
    {
        [EnumMember]
        Pos1 = 1,

        [EnumMember]
        Pos2 = 2,

        [EnumMember]
        Pos3 = 3,

        [EnumMember]
        Pos4 = 4
    }
}
