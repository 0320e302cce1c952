/*
 * Holds one optional proof result per check type as a data contract, serialized under fixed names
 * in order 1 to 24. Callers set the properties that apply and leave the others null. The three
 * methods read them back as IProof sequences: GetConcreteProofs returns the non-null members of a
 * fixed list of twenty-two properties, its overload narrows that list by result type, and
 * GetSteelProofs returns the non-null members of the two steel properties. All three are lazy
 * iterators, so property values are read when enumeration starts, not when the method is called.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Only members marked DataMember are serialized, and their Order values fix the element
    /// sequence in the output.
    /// </summary>
    [DataContract]
    public class EnProofSet
    {
        #region Konstruktor

        /// <summary>
        /// No property is set here, so every proof starts as null and is treated as absent by the
        /// getters below.
        /// </summary>
        public EnProofSet()
        {
        }
        #endregion

        #region Properties

        [DataMember(Name = "ConcreteEdge", Order = 1)]
        public ConcreteEdgeProof ConcreteEdge { get; set; }

        [DataMember(Name = "ConcreteLongReinf", Order = 2)]
        public EnConcreteLongReinfProof ConcreteLongReinf { get; set; }

        [DataMember(Name = "ConcreteLoopReinf", Order = 3)]
        public ConcreteLoopReinfProof ConcreteLoopReinf { get; set; }

        [DataMember(Name = "ConcreteNoReinf", Order = 4)]
        public EnConcreteNoReinfProof ConcreteNoReinf { get; set; }

        [DataMember(Name = "ConcretePunching", Order = 5)]
        public EnConcretePunchingProof ConcretePunching { get; set; }

        [DataMember(Name = "ConcreteShearReinf", Order = 6)]
        public EnConcreteShearReinfProof ConcreteShearReinf { get; set; }

        [DataMember(Name = "ConcreteStrutEndOfWall", Order = 7)]
        public ConcreteStrutEndOfWallProof ConcreteStrutEndOfWall { get; set; }

        [DataMember(Name = "ConcreteStrutFaceOfWall", Order = 8)]
        public FaceOfWallProof ConcreteStrutFaceOfWall { get; set; }

        /// <summary>
        /// This reuses the end-of-wall proof type and differs from ConcreteStrutEndOfWall only by
        /// its property and member name.
        /// </summary>
        [DataMember(Name = "ConcreteStrutHorizontal", Order = 9)]
        public ConcreteStrutEndOfWallProof ConcreteStrutHorizontal { get; set; }

        [DataMember(Name = "HorizontalReinfFaceOfWall", Order = 10)]
        public FaceOfWallProof HorizontalReinfFaceOfWall { get; set; }

        [DataMember(Name = "SteelHorizontal", Order = 11)]
        public SteelProof SteelHorizontal { get; set; }

        [DataMember(Name = "SteelVertical", Order = 12)]
        public SteelProof SteelVertical { get; set; }

        [DataMember(Name = "StructSafetyFaceOfWall", Order = 13)]
        public FaceOfWallProof StructSafetyFaceOfWall { get; set; }

        /// <summary>
        /// Each of the four positions is a separate slot and is serialized and enumerated on its
        /// own.
        /// </summary>
        [DataMember(Name = "SuspReinfEndOfWallPos1", Order = 14)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos1 { get; set; }

        [DataMember(Name = "SuspReinfEndOfWallPos2", Order = 15)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos2 { get; set; }

        [DataMember(Name = "SuspReinfEndOfWallPos3", Order = 16)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos3 { get; set; }

        [DataMember(Name = "SuspReinfEndOfWallPos4", Order = 17)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos4 { get; set; }

        [DataMember(Name = "SuspReinfHorizontalPos1", Order = 18)]
        public SuspReinfSteelProof SuspReinfHorizontalPos1 { get; set; }

        [DataMember(Name = "SuspReinfHorizontalPos2", Order = 19)]
        public SuspReinfSteelProof SuspReinfHorizontalPos2 { get; set; }

        [DataMember(Name = "SuspReinfHorizontalPos3", Order = 20)]
        public SuspReinfSteelProof SuspReinfHorizontalPos3 { get; set; }

        [DataMember(Name = "SuspReinfHorizontalPos4", Order = 21)]
        public SuspReinfSteelProof SuspReinfHorizontalPos4 { get; set; }

        [DataMember(Name = "VerticalReinfFaceOfWall", Order = 22)]
        public FaceOfWallProof VerticalReinfFaceOfWall { get; set; }

        [DataMember(Name = "LongReinfGirder", Order = 23)]
        public LongReinfGirderProof LongReinfGirder { get; set; }
        [DataMember(Name = "SuspReinfGirder", Order = 24)]
        public SuspReinfSteelProof SuspReinfGirder { get; set; }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<IProof> GetConcreteProofs()
        {
            // The array is built on the first MoveNext, so it captures the property values at that
            // moment. The steel properties are not in this list.
            IProof[] proofs = new IProof[]
            {
                ConcreteEdge,
                ConcreteLongReinf,
                ConcreteLoopReinf,
                ConcreteNoReinf,
                ConcretePunching,
                ConcreteShearReinf,
                ConcreteStrutEndOfWall,
                ConcreteStrutFaceOfWall,
                ConcreteStrutHorizontal,
                HorizontalReinfFaceOfWall,
                StructSafetyFaceOfWall,
                SuspReinfEndOfWallPos1,
                SuspReinfEndOfWallPos2,
                SuspReinfEndOfWallPos3,
                SuspReinfEndOfWallPos4,
                SuspReinfHorizontalPos1,
                SuspReinfHorizontalPos2,
                SuspReinfHorizontalPos3,
                SuspReinfHorizontalPos4,
                VerticalReinfFaceOfWall,
                LongReinfGirder,
                SuspReinfGirder
            };

            // Null slots are skipped, so the sequence is empty when no concrete proof has been
            // set.
            foreach (IProof proof in proofs)
                if (proof != null)
                    yield return proof;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<IProof> GetConcreteProofs(ReinforcementResultType resultType)
        {
            // For Shear the result has at most one element: the shear reinforcement proof if it is
            // set, otherwise nothing.
            if (resultType == ReinforcementResultType.Shear)
            {
                if (ConcreteShearReinf != null)
                    yield return ConcreteShearReinf;
                yield break;
            }

            // Every other result type gets the full concrete list minus the shear proof. The
            // comparison is by reference, so if the same instance is assigned to another property
            // as well, it is removed there too. When ConcreteShearReinf is null, nothing extra is
            // removed, because nulls are already filtered out.
            foreach (IProof proof in GetConcreteProofs().Where(o=>o !=ConcreteShearReinf))
                yield return proof;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<IProof> GetSteelProofs()
        {
            // This uses the same null-skipping pattern as the concrete list, so it returns zero,
            // one or two proofs.
            IProof[] proofs = new IProof[] { SteelHorizontal, SteelVertical };

            foreach (IProof proof in proofs)
                if (proof != null)
                    yield return proof;
        }
    }
}
