/*
 * Marks the left or right side of an expansion joint, as 0 and 1.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public enum ExpansionJointSide
    {
        [EnumMember] 
        Left = 0,

        [EnumMember]
        Right = 1
    }
}
