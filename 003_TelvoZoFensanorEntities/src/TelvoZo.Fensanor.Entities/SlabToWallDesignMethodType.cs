/*
 * Chooses between the two slab-to-wall design methods, with Approval as 0 and the default.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public enum SlabToWallDesignMethodType
    {
        [EnumMember]
        Approval,
        [EnumMember]
        TelvoZoApproach
    }
}
