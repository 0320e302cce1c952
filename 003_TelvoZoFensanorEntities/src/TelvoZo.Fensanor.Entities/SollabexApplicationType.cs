using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Application types of Sollabex
    /// </summary>
    [DataContract]
    public enum SollabexApplicationType
    {
        /// <summary>
        /// Supporting another element made from in-situ concrete
        /// </summary>
        [EnumMember]
        InSituConcrete = 0,

        /// <summary>
        /// Supporting another element made from pre cast concrete
        /// </summary>
        [EnumMember]
        PreCastElement = 1
    }
}
