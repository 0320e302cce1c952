/*
 * Holds a load combination's proofs as a left and a right SiaProofSet and exposes them through the
 * base class's enumeration overrides. Each override lazily yields the left proofs first, then the
 * right ones, skipping a null side.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class SiaLoadCombinationResult : LoadCombinationResult
    {
        /// <summary>
        /// Either side may be null; the methods below skip it rather than throw.
        /// </summary>
        [DataMember(Name = "ProofsLeft", Order = 1)]
        public SiaProofSet ProofsLeft { get; set; }

        [DataMember(Name = "ProofsRight", Order = 2)]
        public SiaProofSet ProofsRight { get; set; }

        /// <summary>
        /// Deferred iterator: the sides are read only when enumeration starts, not when this is
        /// called.
        /// </summary>
        public override IEnumerable<IProof> GetConcreteProofs()
        {
            if (ProofsLeft != null)
                foreach(var p in ProofsLeft.GetConcreteProofs())
                    yield return p;
            
            if (ProofsRight != null)
                foreach (var p in ProofsRight.GetConcreteProofs())
                    yield return p;
        }

        /// <summary>
        /// Passes the filter unchanged to each side's own overload.
        /// </summary>
        public override IEnumerable<IProof> GetConcreteProofs(ReinforcementResultType resultType)
        {
            if (ProofsLeft != null)
                foreach (var p in ProofsLeft.GetConcreteProofs(resultType))
                    yield return p;

            if (ProofsRight != null)
                foreach (var p in ProofsRight.GetConcreteProofs(resultType))
                    yield return p;
        }

        public override IEnumerable<IProof> GetSteelProofs()
        {
            if (ProofsLeft != null)
                foreach (var p in ProofsLeft.GetSteelProofs())
                    yield return p;

            if (ProofsRight != null)
                foreach (var p in ProofsRight.GetSteelProofs())
                    yield return p;
        }



    }
}
