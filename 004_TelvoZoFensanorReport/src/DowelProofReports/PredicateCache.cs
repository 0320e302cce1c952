using TelvoZo.Fensanor.Entities;

namespace DowelProofReports
{
    /// <summary>
    /// The predicates of the report data builder: the DND proofs with and without the dynamic load amplitude,
    /// the dowels with and without horizontal load.
    /// </summary>
    internal sealed class PredicateCache
    {
        public static readonly PredicateCache Instance = new PredicateCache();

        public bool EdgeProofHasDynamicAmplitude(IProof proof) { return proof is DndConcreteEdgeProof edge && edge.IsDynamicLoadAmplitude; }
        public bool EdgeProofIsDynamicAmplified(IProof proof) { return EdgeProofHasDynamicAmplitude(proof); }
        public bool EdgeProofLacksDynamicAmplitude(IProof proof) { return proof is DndConcreteEdgeProof edge && !edge.IsDynamicLoadAmplitude; }
        public bool EdgeProofMatchesAmplitude(IProof proof) { return EdgeProofHasDynamicAmplitude(proof); }
        public bool EdgeProofAmplitudeActive(IProof proof) { return EdgeProofHasDynamicAmplitude(proof); }
        public bool EdgeProofAmplitudeInactive(IProof proof) { return EdgeProofLacksDynamicAmplitude(proof); }

        public bool PunchingProofHasDynamicAmplitude(IProof proof) { return proof is DndConcretePunchingProof punching && punching.IsDynamicLoadAmplitude; }
        public bool PunchingProofIsDynamicAmplified(IProof proof) { return PunchingProofHasDynamicAmplitude(proof); }
        public bool PunchingProofLacksDynamicAmplitude(IProof proof) { return proof is DndConcretePunchingProof punching && !punching.IsDynamicLoadAmplitude; }
        public bool PunchingProofMatchesAmplitude(IProof proof) { return PunchingProofHasDynamicAmplitude(proof); }
        public bool PunchingProofAmplitudeActive(IProof proof) { return PunchingProofHasDynamicAmplitude(proof); }
        public bool PunchingProofAmplitudeInactive(IProof proof) { return PunchingProofLacksDynamicAmplitude(proof); }

        public bool LongReinfProofHasDynamicAmplitude(IProof proof) { return proof is DndConcreteLongReinfProof longReinf && longReinf.IsDynamicLoadAmplitude; }
        public bool LongReinfProofIsDynamicAmplified(IProof proof) { return LongReinfProofHasDynamicAmplitude(proof); }
        public bool LongReinfProofLacksDynamicAmplitude(IProof proof) { return proof is DndConcreteLongReinfProof longReinf && !longReinf.IsDynamicLoadAmplitude; }
        public bool LongReinfProofMatchesAmplitude(IProof proof) { return LongReinfProofHasDynamicAmplitude(proof); }
        public bool LongReinfProofAmplitudeActive(IProof proof) { return LongReinfProofHasDynamicAmplitude(proof); }
        public bool LongReinfProofAmplitudeInactive(IProof proof) { return LongReinfProofLacksDynamicAmplitude(proof); }

        public bool NoReinfProofHasDynamicAmplitude(IProof proof) { return proof is DndConcreteNoReinfProof noReinf && noReinf.IsDynamicLoadAmplitude; }
        public bool NoReinfProofIsDynamicAmplified(IProof proof) { return NoReinfProofHasDynamicAmplitude(proof); }
        public bool NoReinfProofLacksDynamicAmplitude(IProof proof) { return proof is DndConcreteNoReinfProof noReinf && !noReinf.IsDynamicLoadAmplitude; }
        public bool NoReinfProofMatchesAmplitude(IProof proof) { return NoReinfProofHasDynamicAmplitude(proof); }
        public bool NoReinfProofAmplitudeActive(IProof proof) { return NoReinfProofHasDynamicAmplitude(proof); }
        public bool NoReinfProofAmplitudeInactive(IProof proof) { return NoReinfProofLacksDynamicAmplitude(proof); }

        public bool IsHorizontalLoadDowel(ElementPosition position) { return position.IsHorizontalLoadDowel; }
        public bool IsNotHorizontalLoadDowel(ElementPosition position) { return !position.IsHorizontalLoadDowel; }
    }
}
