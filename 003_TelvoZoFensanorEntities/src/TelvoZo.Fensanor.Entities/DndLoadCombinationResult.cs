/*
 * Holds a load-combination result as two proof sets, one for the left and one for the right, and
 * exposes their proofs as single sequences. Each of the three overridden queries walks the left
 * set first and then the right, skipping any side that is null, so callers always get left proofs
 * before right proofs. The sets are assigned through the properties, which are also the
 * data-contract members, with left serialized before right by their Order values.
 */
namespace TelvoZo.Fensanor.Entities
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines class DndLoadCombinationResult
    /// </summary>
    [DataContract]
    public class DndLoadCombinationResult : LoadCombinationResult
    {
        /// <summary>
        /// Defines the _dndProofsLeft
        /// </summary>
        private DndProofSet _dndProofsLeft;

        /// <summary>
        /// Defines the _dndProofsRight
        /// </summary>
        private DndProofSet _dndProofsRight;

        /// <summary>
        /// Gets or sets the ProofsLeft
        /// </summary>
        [DataMember(Order = 1, Name = "ProofsLeft")]
        public DndProofSet ProofsLeft
        {
            get { return this._dndProofsLeft; }
            set { this._dndProofsLeft = value; }
        }

        /// <summary>
        /// Gets or sets the ProofsRight
        /// </summary>
        [DataMember(Order = 2, Name = "ProofsRight")]
        public DndProofSet ProofsRight
        {
            get { return this._dndProofsRight; }
            set { this._dndProofsRight = value; }
        }

        /// <summary>
        /// The GetConcreteProofs
        /// </summary>
        /// <returns>The <see cref="IEnumerable{IProof}"/></returns>
        public override IEnumerable<IProof> GetConcreteProofs()
        {
            // Because this is an iterator, ProofsLeft and ProofsRight are read only when
            // enumeration reaches each check, not when the method is called. A null side is
            // skipped rather than raising an error, and if both sides are null the sequence is
            // empty.
            if (this.ProofsLeft != null)
            {
                foreach (IProof proof in this.ProofsLeft.GetConcreteProofs())
                {
                    yield return proof;
                }
            }

            if (this.ProofsRight != null)
            {
                foreach (IProof proof in this.ProofsRight.GetConcreteProofs())
                {
                    yield return proof;
                }
            }

            yield break;
        }

        /// <summary>
        /// The GetConcreteProofs
        /// </summary>
        /// <param name="resultType">The <see cref="ReinforcementResultType"/></param>
        /// <returns>The <see cref="IEnumerable{IProof}"/></returns>
        public override IEnumerable<IProof> GetConcreteProofs(ReinforcementResultType resultType)
        {
            // The resultType is passed unchanged to each side and nothing is filtered here, so
            // which proofs come back depends on DndProofSet.
            if (this.ProofsLeft != null)
            {
                foreach (IProof proof in this.ProofsLeft.GetConcreteProofs(resultType))
                {
                    yield return proof;
                }
            }

            if (this.ProofsRight != null)
            {
                foreach (IProof proof in this.ProofsRight.GetConcreteProofs(resultType))
                {
                    yield return proof;
                }
            }

            yield break;
        }

        /// <summary>
        /// The GetSteelProofs
        /// </summary>
        /// <returns>The <see cref="IEnumerable{IProof}"/></returns>
        public override IEnumerable<IProof> GetSteelProofs()
        {
            // Steel proofs follow the same left-then-right order and null skipping as the concrete
            // queries.
            if (this.ProofsLeft != null)
            {
                foreach (IProof proof in this.ProofsLeft.GetSteelProofs())
                {
                    yield return proof;
                }
            }

            if (this.ProofsRight != null)
            {
                foreach (IProof proof in this.ProofsRight.GetSteelProofs())
                {
                    yield return proof;
                }
            }

            yield break;
        }
    }
}
