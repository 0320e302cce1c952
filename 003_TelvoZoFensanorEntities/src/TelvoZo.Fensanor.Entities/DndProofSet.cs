using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Spannungsnachweise der Stahlbetonbemessung
    /// </summary>
    [DataContract]
    public class DndProofSet
    {
        /// <summary>
        /// Spannungsnachweis Biegung für Betonrandspannungen
        /// </summary>
        [DataMember(Order = 1, Name = "ConcreteEdge")]
        public DndConcreteEdgeProof ConcreteEdge { get; set; }

        /// <summary>
        /// Spannungsnachweis Biegung für Betonrandspannungen
        /// </summary>
        [DataMember(Order = 2, Name = "ConcreteEdgeFatigue")]
        public DndConcreteEdgeProof ConcreteEdgeFatigue { get; set; }

        /// <summary>
        /// Spannungsnachweis Biegung für Betonrandspannungen bei ausschließlicher Verwendung von 
        /// Längsbewehrung
        /// </summary>
        [DataMember(Order = 7, Name = "ConcreteLongReinf")]
        public DndConcreteLongReinfProof ConcreteLongReinf { get; set; }

        /// <summary>
        /// Spannungsnachweis Biegung für Betonrandspannungen bei ausschließlicher Verwendung von 
        /// Längsbewehrung
        /// </summary>
        [DataMember(Order = 8, Name = "ConcreteLongReinfFatigue")]
        public DndConcreteLongReinfProof ConcreteLongReinfFatigue { get; set; }

        /// <summary>
        /// Spannungsnachweis Biegung für Betonrandspannungen bei Bauteilen, die
        /// keine Biegebewehrung benötigen
        /// </summary>
        [DataMember(Order = 9, Name = "ConcreteNoReinf")]
        public DndConcreteNoReinfProof ConcreteNoReinf { get; set; }

        /// <summary>
        /// Spannungsnachweis Biegung für Betonrandspannungen bei Bauteilen, die
        /// keine Biegebewehrung benötigen
        /// </summary>
        [DataMember(Order = 10, Name = "ConcreteNoReinfFatigue")]
        public DndConcreteNoReinfProof ConcreteNoReinfFatigue { get; set; }

        /// <summary>
        /// Nachweis Durchstanzen für Betonrandspannungen
        /// </summary>
        [DataMember(Order = 3, Name = "ConcretePunching")]
        public DndConcretePunchingProof ConcretePunching { get; set; }

        /// <summary>
        /// Nachweis Durchstanzen für Betonrandspannungen
        /// </summary>
        [DataMember(Order = 4, Name = "ConcretePunchingFatigue")]
        public DndConcretePunchingProof ConcretePunchingFatigue { get; set; }

        /// <summary>
        /// Spannungsnachweis Biegung für die Stahlspannungen im Betonstahl
        /// </summary>
        [DataMember(Order = 5, Name = "Steel")]
        public DndSteelProof Steel { get; set; }

        /// <summary>
        /// Spannungsnachweis Biegung für die Stahlspannungen im Betonstahl
        /// </summary>
        [DataMember(Order = 6, Name = "SteelFatigue")]
        public DndSteelProof SteelFatigue { get; set; }

        /// <summary>
        /// Gibt eine Aufzählung der Spannnungsnachweise von Betonrandspannungen zurück
        /// </summary>
        /// <returns>Aufzählung der Spannnungsnachweise von Betonrandspannungen</returns>
        public IEnumerable<IProof> GetConcreteProofs()
        {
            // Each fatigue proof comes before its non-fatigue counterpart, and callers see that
            // order. It differs from the DataMember Order, which only fixes the serialized layout.
            // Unset (null) proofs are skipped, so the result may be empty but never contains null.
            // The properties are read lazily, so changes made before enumeration starts are
            // reflected.
            foreach (IProof proof in new IProof[] {
                ConcreteEdgeFatigue,
                ConcreteEdge,
                ConcreteNoReinfFatigue,
                ConcreteNoReinf,
                ConcreteLongReinfFatigue,
                ConcreteLongReinf,
                ConcretePunchingFatigue,
                ConcretePunching
            })
                if (proof != null)
                    yield return proof;
        }

        /// <summary>
        /// Gibt eine Aufzählung der Spannnungsnachweise von Betonrandspannungen zurück
        /// </summary>
        /// <param name="resultType"><see cref="ReinforcementResultType"/></param>
        /// <returns>Aufzählung der Spannnungsnachweise von Betonrandspannungen</returns>
        public IEnumerable<IProof> GetConcreteProofs(ReinforcementResultType resultType)
        {
            // Shear yields an empty sequence. Every other result type yields exactly what the
            // parameterless overload yields. Because this is an iterator, the check runs on the
            // first MoveNext, not when the method is called.
            if (resultType != ReinforcementResultType.Shear)
                foreach (IProof proof in GetConcreteProofs())
                    yield return proof;
        }

        /// <summary>
        /// Gibt eine Aufzählung der Spannnungsnachweise von Betonstahlspannungen zurück
        /// </summary>
        /// <returns>Aufzählung der Spannnungsnachweise von Betonstahlspannungen</returns>
        public IEnumerable<IProof> GetSteelProofs()
        {
            // As with the concrete proofs, the fatigue proof comes first and null entries are
            // skipped. With both unset, nothing is yielded.
            foreach (IProof proof in new IProof[] {
                SteelFatigue,
                Steel
            })
                if (proof != null)
                    yield return proof;
        }
    }
}
