using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Norm for proof of punching shear
    /// </summary>
    [DataContract]
    public enum FensanorDndPunchingProofNorm
    {
        /// <summary>
        /// Norm DIN 1045-1
        /// </summary>
        [EnumMember]
        Din1045_1 = 1,
        /// <summary>
        /// Norm Eurocode 2
        /// </summary>
        [EnumMember]
        EC2 = 2
    }
}
