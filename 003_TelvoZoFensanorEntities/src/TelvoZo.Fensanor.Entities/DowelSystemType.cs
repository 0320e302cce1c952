/*
 * Identifies the dowel system with explicit integers 0 to 4; data-contract serialization writes
 * the member names rather than these numbers.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public enum DowelSystemType
    {
        [EnumMember]
        Fensanor = 0,
        [EnumMember]
        FensanorDnd = 1,
        [EnumMember] 
        Egcodubel = 2,
        [EnumMember]
        Sollabex = 3,
        [EnumMember]
        SollabexLight = 4
    }
}
