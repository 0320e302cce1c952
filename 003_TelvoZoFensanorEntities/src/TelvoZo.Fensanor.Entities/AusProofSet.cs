/*
 * Holds one set of proof results, each under a fixed serialized name and position, so the set can
 * be written and read through a data contract. The three methods hand back the proofs that are set
 * as plain IProof sequences: one covers every proof except the two steel proofs, one adds a filter
 * by result type, and one covers only the two steel proofs. All three are lazy iterators, so
 * properties are read during enumeration, not when the method is called. Proofs left null are
 * skipped.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Only members marked DataMember are serialized, so the three methods below never affect the
    /// stored form.
    /// </summary>
    [DataContract]
    public class AusProofSet
    {
        /// <summary>
        /// The Name and Order values fix the stored element names and their order, so renaming a
        /// property leaves the stored format unchanged, but changing these values alters it.
        /// </summary>
        [DataMember(Name = "ConcreteEdge", Order = 1)]
        public ConcreteEdgeProof ConcreteEdge { get; set; }

        [DataMember(Name = "ConcreteLongReinf", Order = 2)]
        public AusConcreteLongReinfProof ConcreteLongReinf { get; set; }

        [DataMember(Name = "ConcreteLoopReinf", Order = 3)]
        public ConcreteLoopReinfProof ConcreteLoopReinf { get; set; }

        [DataMember(Name = "ConcreteNoReinf", Order = 4)]
        public AusConcreteWebCrushingProof ConcreteNoReinf { get; set; }

        [DataMember(Name = "ConcretePunching", Order = 5)]
        public AusConcretePunchingProof ConcretePunching { get; set; }

        [DataMember(Name = "ConcreteStrutEndOfWall", Order = 6)]
        public ConcreteStrutEndOfWallProof ConcreteStrutEndOfWall { get; set; }

        [DataMember(Name = "ConcreteStrutFaceOfWall", Order = 7)]
        public FaceOfWallProof ConcreteStrutFaceOfWall { get; set; }

        /// <summary>
        /// This horizontal strut result reuses the end-of-wall strut proof type.
        /// </summary>
        [DataMember(Name = "ConcreteStrutHorizontal", Order = 8)]
        public ConcreteStrutEndOfWallProof ConcreteStrutHorizontal { get; set; }

        [DataMember(Name = "HorizontalReinfFaceOfWall", Order = 9)]
        public FaceOfWallProof HorizontalReinfFaceOfWall { get; set; }

        [DataMember(Name = "SteelHorizontal", Order = 10)]
        public SteelProof SteelHorizontal { get; set; }

        [DataMember(Name = "SteelVertical", Order = 11)]
        public SteelProof SteelVertical { get; set; }

        [DataMember(Name = "StructSafetyFaceOfWall", Order = 12)]
        public FaceOfWallProof StructSafetyFaceOfWall { get; set; }

        [DataMember(Name = "SuspReinfEndOfWallPos1", Order = 13)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos1 { get; set; }

        [DataMember(Name = "SuspReinfEndOfWallPos2", Order = 14)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos2 { get; set; }

        [DataMember(Name = "SuspReinfEndOfWallPos3", Order = 15)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos3 { get; set; }

        [DataMember(Name = "SuspReinfEndOfWallPos4", Order = 16)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos4 { get; set; }

        [DataMember(Name = "SuspReinfHorizontalPos1", Order = 17)]
        public SuspReinfSteelProof SuspReinfHorizontalPos1 { get; set; }

        [DataMember(Name = "SuspReinfHorizontalPos2", Order = 18)]
        public SuspReinfSteelProof SuspReinfHorizontalPos2 { get; set; }

        [DataMember(Name = "SuspReinfHorizontalPos3", Order = 19)]
        public SuspReinfSteelProof SuspReinfHorizontalPos3 { get; set; }

        [DataMember(Name = "SuspReinfHorizontalPos4", Order = 20)]
        public SuspReinfSteelProof SuspReinfHorizontalPos4 { get; set; }

        [DataMember(Name = "VerticalReinfFaceOfWall", Order = 21)]
        public FaceOfWallProof VerticalReinfFaceOfWall { get; set; }

        [DataMember(Name = "LongReinfGirder", Order = 22)]
        public LongReinfGirderProof LongReinfGirder { get; set; }

        [DataMember(Name = "SuspReinfGirder", Order = 23)]
        public SuspReinfSteelProof SuspReinfGirder { get; set; }


        /// <summary>
        /// Returns the 21 non-steel proofs in the order of this array, which is not the
        /// serialization order. For example, if only ConcreteEdge and SuspReinfGirder are set, it
        /// yields those two, in that order.
        /// </summary>
        public IEnumerable<IProof> GetConcreteProofs()
        {
            foreach (IProof proof in new IProof[]
            {
                ConcreteEdge,
                ConcreteLongReinf,
                ConcreteLoopReinf,
                ConcreteNoReinf,
                ConcretePunching,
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
            })
            {
                // Unset proofs are left out rather than yielded as null, so a fresh instance
                // yields an empty sequence.
                if (proof != null)
                {
                    yield return proof;
                }
            }
        }

        /// <summary>
        /// For Shear this yields nothing. Any other result type yields exactly what the
        /// parameterless overload yields. Because this is an iterator, the check runs only when
        /// enumeration starts.
        /// </summary>
        public IEnumerable<IProof> GetConcreteProofs(ReinforcementResultType resultType)
        {
            if (resultType == ReinforcementResultType.Shear)
            {
                yield break;
            }
            foreach (IProof proof in GetConcreteProofs())
            {
                yield return proof;
            }
        }
        /// <summary>
        /// Covers only the horizontal and vertical steel proofs, horizontal first, again skipping
        /// any that are null.
        /// </summary>
        public IEnumerable<IProof> GetSteelProofs()
        {
            foreach (IProof proof in new IProof[]
            {
                SteelHorizontal,
                SteelVertical,
            })
            {
                if (proof != null)
                {
                    yield return proof;
                }
            }
        }
    }
}
