using System;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Type of a load combination
    /// </summary>
    [DataContract]
    public enum LoadType
    {
        /// <summary>
        /// Characteristic load
        /// </summary>
        [EnumMember]
        Characteristic,

        /// <summary>
        /// Design load
        /// </summary>
        [EnumMember]
        Design
    }
}
