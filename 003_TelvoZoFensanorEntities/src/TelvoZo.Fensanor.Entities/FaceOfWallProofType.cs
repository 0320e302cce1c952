/*
 * Names the kinds of face-of-wall proof. Numbering starts at 1, so the default value 0 matches no
 * member.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public enum FaceOfWallProofType
    {
        [EnumMember]
        VerticalReinf = 1,

        [EnumMember]
        HorizontalReinf = 2,

        [EnumMember]
        ConcreteStrut = 3,

        [EnumMember]
        StructSafety = 4
    }
}
