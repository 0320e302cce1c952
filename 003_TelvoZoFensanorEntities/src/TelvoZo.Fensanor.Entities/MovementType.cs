/*
 * Separates longitudinal-only movement, 0, from longitudinal and lateral movement, 1.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public enum MovementType
    {
        [EnumMember]
        Longitudinal = 0,

        [EnumMember]
        LongitudinalAndLateral = 1
    }
}
