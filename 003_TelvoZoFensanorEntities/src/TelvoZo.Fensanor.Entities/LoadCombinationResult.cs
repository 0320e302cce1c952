/*
 * Collects the per-position results of one load combination and reduces the concrete and steel
 * proofs that derived classes supply into maximum utilization values. Subclasses provide the proof
 * sequences through the three abstract methods. The utilization members query those sequences
 * again on every read, so nothing is cached and later changes to the proofs show up at once.
 * Concrete maxima skip proofs whose ProofState is NotRelevant, while steel maxima take every steel
 * proof. When there is nothing to compare, the result is NaN rather than an exception.
 */
using torronia.Toolkit.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelvoZo.Fensanor.Entities
{
    using DataContractAttribute = System.Runtime.Serialization.DataContractAttribute;
    using DataMemberAttribute = System.Runtime.Serialization.DataMemberAttribute;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A class to hold the relevant numerical (UI-free) proofs, 
    /// these results can be used in charts, graphs, and calculations.
    /// </summary>
    [DataContract]
    public abstract class LoadCombinationResult : ILoadCombinationResult
    {
        [DataMember(Name = "LoadCombinationId", Order = 1)]
        public int LoadCombinationId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Stays null until the first AddElementPositionResult call. Because it is private, it is
        /// serialized only through this DataMember attribute, under the name "PositionResults".
        /// </summary>
        [DataMember(Name = "PositionResults", Order = 2)]
        private Dictionary<ElementPosition, ElementPositionResult> m_elementPosResult;

        public virtual double MaxUtilization
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                // Every branch below overwrites this starting value. The later check therefore
                // only fires when a component utilization is itself negative infinity, and that
                // value is then reported as NaN.
                double max_utilization = double.NegativeInfinity;

                double concrete_utilization = MaxUtilizationConcrete;
                double steel_utilization = MaxUtilizationSteel;

                // NaN means that side has no relevant proofs, so the other side is returned
                // unchanged. For example, concrete NaN and steel 0.8 gives 0.8, concrete 0.9 and
                // steel 1.1 gives 1.1, and both NaN gives NaN through this first branch.
                if (double.IsNaN(concrete_utilization))
                {
                    max_utilization = steel_utilization;
                }
                else
                {
                    if (double.IsNaN(steel_utilization))
                    {
                        max_utilization = concrete_utilization;
                    }
                    else
                    {
                        max_utilization = Math.Max(concrete_utilization, steel_utilization);
                    }
                }

                if (double.IsNegativeInfinity(max_utilization))
                {
                    max_utilization = double.NaN;
                }

                return max_utilization;
            }
        }

        public double MaxUtilizationConcrete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                // The Any check is needed because Enumerable.Max over doubles throws
                // InvalidOperationException on an empty sequence. As a result, GetConcreteProofs
                // is called and filtered twice.
                if (GetConcreteProofs().Where(o => o.ProofState != ProofState.NotRelevant).Any())
                {
                    return GetConcreteProofs().Where(o => o.ProofState != ProofState.NotRelevant).Max(o => o.Utilization);
                }
                else
                {
                    return double.NaN;
                }
            }
        }

        public double MaxUtilizationSteel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                // Unlike the concrete side, no ProofState filter is applied here, so steel proofs
                // marked NotRelevant still count toward the maximum.
                if (GetSteelProofs().Any())
                {
                    return GetSteelProofs().Max(o => o.Utilization);
                }
                else
                {
                    return double.NaN;
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddElementPositionResult(ElementPosition pos, ElementPositionResult posResult)
        {
            if (m_elementPosResult == null)
            {
                m_elementPosResult = new Dictionary<ElementPosition, ElementPositionResult>();
            }

            // Dictionary.Add throws ArgumentException if the position already has a result, so a
            // position cannot be overwritten without clearing first.
            m_elementPosResult.Add(pos, posResult);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearPositionResults()
        {
            // Keeps the existing dictionary instance and only empties it. It does nothing if no
            // result was ever added.
            if (m_elementPosResult != null)
            {
                m_elementPosResult.Clear();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementPositionResult GetElementPositionResult(ElementPosition pos)
        {
            // The indexer throws KeyNotFoundException for an unknown position, and
            // NullReferenceException if no result has been added yet.
            return m_elementPosResult[pos];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetMaxUtilization(ReinforcementResultType resultType)
        {
            // Combines the values in the same way as MaxUtilization, but only the concrete side is
            // narrowed by resultType. The steel side always uses all steel proofs.
            double max_utilization = double.NegativeInfinity;

            double concrete_utilization = GetMaxUtilizationConcrete(resultType);
            double steel_utilization = MaxUtilizationSteel;

            if (double.IsNaN(concrete_utilization))
            {
                max_utilization = steel_utilization;
            }
            else
            {
                if (double.IsNaN(steel_utilization))
                {
                    max_utilization = concrete_utilization;
                }
                else
                {
                    max_utilization = Math.Max(concrete_utilization, steel_utilization);
                }
            }

            if (double.IsNegativeInfinity(max_utilization))
            {
                max_utilization = double.NaN;
            }

            return max_utilization;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetMaxUtilizationConcrete(ReinforcementResultType resultType)
        {
            // Like MaxUtilizationConcrete, this guards Max against an empty filtered sequence and
            // returns NaN in that case.
            if (GetConcreteProofs(resultType).Where(o => o.ProofState != ProofState.NotRelevant).Any())
            {
                return GetConcreteProofs(resultType).Where(o => o.ProofState != ProofState.NotRelevant).Max(o => o.Utilization);
            }
            else
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Derived classes must return the proofs used by the maximum calculations. Enumerating
        /// them more than once must be valid, because the callers above enumerate them twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract IEnumerable<IProof> GetConcreteProofs();
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract IEnumerable<IProof> GetConcreteProofs(ReinforcementResultType resultType);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract IEnumerable<IProof> GetSteelProofs();
    }
}
