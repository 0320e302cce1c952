/*
 * Holds one set of SIA proof results as a data contract and hands them out as IProof sequences.
 * GetConcreteProofs gathers every property except the two steel ones and skips any that are null.
 * Its overload filters that sequence further by result type. GetSteelProofs does the same for the
 * horizontal and vertical steel proofs. All three methods are iterators, so properties are read
 * only when the caller starts enumerating, not when the method is called.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class SiaProofSet
    {
        /// <summary>
        /// Name and Order fix the serialized member names and sequence (1 to 21), so renaming a
        /// property leaves the wire format unchanged, but editing Name or Order changes it.
        /// </summary>
        [DataMember(Name = "ConcreteEdge", Order = 1)]
        public ConcreteEdgeProof ConcreteEdge { get; set; }
        [DataMember(Name = "ConcreteLongReinf", Order = 2)]
        public SiaConcreteLongReinfProof ConcreteLongReinf { get; set; }
        [DataMember(Name = "ConcreteLoopReinf", Order = 3)]
        public ConcreteLoopReinfProof ConcreteLoopReinf { get; set; }
        [DataMember(Name = "ConcreteStrutEndOfWall", Order = 4)]
        public ConcreteStrutEndOfWallProof ConcreteStrutEndOfWall { get; set; }
        [DataMember(Name = "ConcreteStrutFaceOfWall", Order = 5)]        
        public FaceOfWallProof ConcreteStrutFaceOfWall { get; set; }
        /// <summary>
        /// This property has the same type as ConcreteStrutEndOfWall, so a type check on a yielded
        /// proof cannot tell these two apart.
        /// </summary>
        [DataMember(Name = "ConcreteStrutHorizontal", Order = 6)]
        public ConcreteStrutEndOfWallProof ConcreteStrutHorizontal { get; set; }        
        [DataMember(Name = "HorizontalReinfFaceOfWall", Order = 7)]
        public FaceOfWallProof HorizontalReinfFaceOfWall { get; set; }
        [DataMember(Name = "SteelHorizontal", Order = 8)]
        public SteelProof SteelHorizontal { get; set; }
        [DataMember(Name = "SteelVertical", Order = 9)]
        public SteelProof SteelVertical { get; set; }
        [DataMember(Name = "StructSafetyFaceOfWall", Order = 10)]
        public FaceOfWallProof StructSafetyFaceOfWall { get; set; }
        [DataMember(Name = "SuspReinfEndOfWallPos1", Order = 11)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos1 { get; set; }
        [DataMember(Name = "SuspReinfEndOfWallPos2", Order = 12)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos2 { get; set; }
        [DataMember(Name= "SuspReinfEndOfWallPos3", Order = 13)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos3 { get; set; }
        [DataMember(Name = "SuspReinfEndOfWallPos4", Order = 14)]
        public SuspReinfSteelProof SuspReinfEndOfWallPos4 { get; set; }
        [DataMember(Name = "SuspReinfHorizontalPos1", Order = 15)]
        public SuspReinfSteelProof SuspReinfHorizontalPos1 { get; set; }
        [DataMember(Name = "SuspReinfHorizontalPos2", Order = 16)]
        public SuspReinfSteelProof SuspReinfHorizontalPos2 { get; set; }
        [DataMember(Name = "SuspReinfHorizontalPos3", Order = 17)]
        public SuspReinfSteelProof SuspReinfHorizontalPos3 { get; set; }
        [DataMember(Name = "SuspReinfHorizontalPos4", Order = 18)]
        public SuspReinfSteelProof SuspReinfHorizontalPos4 { get; set; }
        [DataMember(Name = "VerticalReinfFaceOfWall", Order = 19)]
        public FaceOfWallProof VerticalReinfFaceOfWall { get; set; }
        [DataMember(Name = "LongReinfGirder", Order = 20)]
        public LongReinfGirderProof LongReinfGirder { get; set; }
        [DataMember(Name = "SuspReinfGirder", Order = 21)]
        public SuspReinfSteelProof SuspReinfGirder { get; set; }

        /// <summary>
        /// Returns the set concrete proofs in the order of the array below, one per property that
        /// is not null.
        /// </summary>
        public IEnumerable<IProof> GetConcreteProofs()
        {
            // The array holds 19 properties and leaves out SteelHorizontal and SteelVertical,
            // which only GetSteelProofs returns. A new property must be added here or in that
            // method, or neither will yield it.
            var arr = new IProof[] {
                this.ConcreteEdge,
                this.ConcreteLongReinf,
                this.ConcreteLoopReinf,
                this.ConcreteStrutEndOfWall,
                this.ConcreteStrutFaceOfWall,
                this.ConcreteStrutHorizontal,
                this.HorizontalReinfFaceOfWall,                
                this.StructSafetyFaceOfWall,
                this.SuspReinfEndOfWallPos1,
                this.SuspReinfEndOfWallPos2,
                this.SuspReinfEndOfWallPos3,
                this.SuspReinfEndOfWallPos4,
                this.SuspReinfHorizontalPos1,
                this.SuspReinfHorizontalPos2,
                this.SuspReinfHorizontalPos3,
                this.SuspReinfHorizontalPos4,
                this.VerticalReinfFaceOfWall,
                this.LongReinfGirder, 
                this.SuspReinfGirder,
            };
            for (int i = 0; i < arr.Length; i++)
            {
                // Unset proofs are skipped. For example, with only ConcreteEdge and
                // SuspReinfGirder set, exactly those two are yielded, in that order.
                if (arr[i] != null)
                    yield return arr[i];
            }
        }

        /// <summary>
        /// Reuses the unfiltered sequence, so null proofs are already gone and the order is kept.
        /// </summary>
        public IEnumerable<IProof> GetConcreteProofs(ReinforcementResultType resultType)
        {
            foreach (var item in this.GetConcreteProofs())
            {
                // For Shear, longitudinal and loop reinforcement proofs are dropped; "is" also
                // matches any subclasses of those types. Other result types pass every proof
                // through.
                if (resultType == ReinforcementResultType.Shear && (item is SiaConcreteLongReinfProof || item is ConcreteLoopReinfProof))
                {
                    continue;
                }

                yield return item;
            }
        }

        /// <summary>
        /// Yields SteelHorizontal, then SteelVertical, skipping either if it is null, so the
        /// sequence has zero to two items.
        /// </summary>
        public IEnumerable<IProof> GetSteelProofs()
        {
            var arr = new IProof[] {
                this.SteelHorizontal,
                this.SteelVertical
            };
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] != null)
                    yield return arr[i];
            }
        }
    }
}
