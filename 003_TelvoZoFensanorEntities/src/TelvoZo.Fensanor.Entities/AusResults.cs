/*
 * Holds a load combination result as two proof sets, left and right, and exposes their concrete
 * and steel proofs as one sequence. Each getter yields all left proofs before any right ones and
 * skips a side that is null. Because the getters are iterators, nothing runs until the caller
 * enumerates.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using torronia.Toolkit.Collections;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract()]
    public class AusLoadCombinationResult : LoadCombinationResult
    {
        /// <summary>
        /// Either side may be null; the getters below then yield nothing for that side.
        /// </summary>
        [DataMember(Order = 1, Name = nameof(ProofsLeft))]
        public AusProofSet ProofsLeft { get; set; }
        [DataMember(Order = 2, Name = nameof(ProofsRight))]
        public AusProofSet ProofsRight { get; set; }

        /// <summary>Returns the concrete reinforcement proofs</summary>
        public override IEnumerable<IProof> GetConcreteProofs()
        {
            // Null is checked when enumeration starts, not when the method is called.
            if (ProofsLeft != null)
                foreach (var p in ProofsLeft.GetConcreteProofs())
                    yield return p;
            if (ProofsRight != null)
                foreach (var p in ProofsRight.GetConcreteProofs())
                    yield return p;
        }

        /// <summary>Returns the concrete reinforcement proofs</summary>
        public override IEnumerable<IProof> GetConcreteProofs(ReinforcementResultType resultType)
        {
            // The result type is passed unchanged to each side's own overload.
            if (ProofsLeft != null)
                foreach (var p in ProofsLeft.GetConcreteProofs(resultType))
                    yield return p;
            if (ProofsRight != null)
                foreach (var p in ProofsRight.GetConcreteProofs(resultType))
                    yield return p;
        }

        /// <summary>Returns the steel proofs</summary>
        public override IEnumerable<IProof> GetSteelProofs()
        {
            // Same left-then-right order as the concrete proofs; the result is empty when both
            // sides are null.
            if (ProofsLeft != null)
                foreach (var p in ProofsLeft.GetSteelProofs())
                    yield return p;
            if (ProofsRight != null)
                foreach (var p in ProofsRight.GetSteelProofs())
                    yield return p;
        }

    }
}
