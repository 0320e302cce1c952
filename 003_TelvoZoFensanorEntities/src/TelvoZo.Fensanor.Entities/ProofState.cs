using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// State of proof
    /// </summary>
    [DataContract]
    public enum ProofState
    {
        /// <summary>
        /// Proof is ok
        /// </summary>
        [EnumMember]
        Ok,

        /// <summary>
        /// Proof is not ok
        /// </summary>
        [EnumMember]
        NotOk,

        /// <summary>
        /// Proof is not relevant
        /// </summary>
        [EnumMember]
        NotRelevant
    }
}
