/*
 * Splits reinforcement results into normal and shear; the result interfaces take it as a filter.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public enum ReinforcementResultType
    {
        [EnumMember]
        Normal,

        [EnumMember]
        Shear
    }
}
