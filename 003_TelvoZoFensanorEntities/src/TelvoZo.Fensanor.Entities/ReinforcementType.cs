/*
 * Lists the kinds of reinforcement, including several suspended variants. No values are given, so
 * each integer is the declaration index, and inserting a member shifts every later one.
 * Data-contract serialization goes by member name.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public enum ReinforcementType
    {
        [EnumMember]
        Horizontal,
        [EnumMember]
        HorizontalApprovalSlabToWall,
        [EnumMember]
        HorizontalApprovalWallToWall,
        [EnumMember]
        Longitudinal,
        [EnumMember]
        Shear,
        [EnumMember]
        Suspended,
        [EnumMember]
        SuspendedShearReinforcement,
        [EnumMember]
        SuspendedGirder,
        [EnumMember]
        SuspendedLocal,
        /// <summary>
        /// SuspendedPos1 has the integer 9, while SuspReinfEndOfWallPosition.Pos1 is 1, so casting
        /// between these two enums does not match the positions.
        /// </summary>
        [EnumMember]
        SuspendedPos1,
        [EnumMember]
        SuspendedPos2,
        [EnumMember]
        SuspendedPos3,
        [EnumMember]
        SuspendedPos4,
        [EnumMember]
        Vertical,
        [EnumMember]
        Cap,
        [EnumMember]
        Loop
    }
}
