/*
 * Holds a load combination's proofs split into a left and a right set, kept under data contract
 * serialization, and offers them as single combined sequences. Each getter yields the left set's
 * proofs first, then the right set's, and skips any side that is null. The methods are iterators,
 * so both properties are read only when the result is enumerated, not when the method is called.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class EnLoadCombinationResult : LoadCombinationResult
    {
        #region Table proofs

        private EnProofSet proofsLeftTable;


        /// <summary>
        /// The explicit Name and Order fix the serialized member name and place this set before the
        /// right one.
        /// </summary>
        [DataMember(Name = "ProofsLeft", Order = 1)]
        public EnProofSet ProofsLeft
        {
            get { return this.proofsLeftTable; }
            set { this.proofsLeftTable = value; }
        }
        private EnProofSet proofsRightTable;


        [DataMember(Name = "ProofsRight", Order = 2)]
        public EnProofSet ProofsRight
        {
            get { return this.proofsRightTable; }
            set { this.proofsRightTable = value; }
        }

        /// <summary>
        /// With two left proofs and a null right set, the sequence holds just those two.
        /// </summary>
        public override IEnumerable<IProof> GetConcreteProofs()
        {

            if (ProofsLeft != null)
            {

                foreach (var item in ProofsLeft.GetConcreteProofs())
                {
                    yield return item;
                }
            }

            if (ProofsRight != null)
            {
                foreach (var item in ProofsRight.GetConcreteProofs())
                {
                    yield return item;
                }
            }


        }

        #region Get proofs
        /// <summary>
        /// Filtering by resultType is left to each set's own method.
        /// </summary>
        public override IEnumerable<IProof> GetConcreteProofs(ReinforcementResultType resultType)
        {
             
           if(ProofsLeft != null)
            {
                foreach (var item in ProofsLeft.GetConcreteProofs(resultType))
                {
                    yield return item;
                }
            }

            if (ProofsRight != null)
            {
                foreach (var item in ProofsRight.GetConcreteProofs(resultType))
                {
                    yield return item;
                }
            }

           
        }

        /// <summary>
        /// Steel proofs follow the same left-then-right order.
        /// </summary>
        public override IEnumerable<IProof> GetSteelProofs()
        {
            if (ProofsLeft != null)
            {

                foreach (var item in ProofsLeft.GetSteelProofs())
                {
                    yield return item;
                }
            }

            if (ProofsRight != null)
            {
                foreach (var item in ProofsRight.GetSteelProofs())
                {
                    yield return item;
                }
            }
        }
        #endregion
        #endregion
    }
}
