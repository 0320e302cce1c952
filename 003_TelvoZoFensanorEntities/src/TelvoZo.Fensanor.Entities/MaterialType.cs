/*
 * Names the material of a part, with fixed integer values 0 to 2.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public enum MaterialType
    {
        [EnumMember]
        NormalSteel = 0,

        [EnumMember]
        StainlessSteel = 1,

        [EnumMember]
        Plastic = 2
    }
}
