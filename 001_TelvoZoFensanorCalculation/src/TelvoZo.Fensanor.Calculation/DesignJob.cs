using TelvoZo.Fensanor.Entities;
using System.Collections.Generic;
using torronia.Nelin.Intf;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Calculation
{
    /// <summary>
    /// Shared inputs and results for one design run: material factors, joint geometry, movement
    /// data and the results for each dowel strip. The class is abstract and its only constructor is
    /// protected, so it can be created only through a derived job type. ElementPositionResults is a
    /// Dictionary, so each ElementPosition holds at most one result, and calling Add with a key
    /// already present throws.
    /// </summary>
    public abstract class DesignJob
    {
        /// <summary>
        /// Aktive Seite links/rechts/Ungültig
        /// </summary>
        public ElementSide ActiveSide { get; set; }

        /// <summary>
        /// Betonklasse C??/??
        /// </summary>
        public ConcreteClass ConcreteClassElem { get; set; }
        
        /// <summary>
        /// Minderungsfaktor für Materialfestigkeit
        /// </summary>
        public double ConcreteMaterialReductionFactor { get; set; }

        /// <summary>
        /// Teilsicherheitsfaktor für Materialfestigkeit
        /// </summary>
        public double ConcreteMaterialSafetyFactor { get; set; }

        /// <summary>
        /// 2 Buchstabiges Länderkürzel nach ISO (EN, DE, AT, BR...)
        /// </summary>
        public string IsoCountryCode { get; set; }

        /// <summary>
        /// Ergebnisse der Dübelstreifen
        /// </summary>
        public Dictionary<ElementPosition, ElementPositionResult> ElementPositionResults { get; set; }

        /// <summary>
        /// Das Dübelsystem
        /// </summary>
        public DowelSystemElement DowelSystemElement { get; set; }

        /// <summary>
        /// Liste der Dübelstreifen
        /// </summary>
        public List<ElementPosition> ElementPositions { get; set; }

        /// <summary>
        /// Streckgrenze des Bewehrungsmaterials
        /// </summary>
        public double YieldStrength { get; set; }
        
        /// <summary>
        /// Quer-Reibwert zwischen Plattenoberseite und Ortbetonschicht
        /// </summary>
        public double FricFactorLat { get; set; }

        /// <summary>
        /// Längs-Reibwert zwischen Plattenoberseite und Ortbetonschicht
        /// </summary>
        public double FricFactorLong { get; set; }

        /// <summary>
        /// Variable hat die Werte ja/nein. Gibt an, ob die optionale Einbaubügelbewehrung vorhanden ist
        /// </summary>
        public bool HasOptionalLoopReinforcement { get; set; }

        /// <summary>
        /// Die Einbauart
        /// </summary>
        public InstallationType InstallationType { get; set; }

        /// <summary>
        /// Gibt an, ob es sich um eine Akustikbox handelt
        /// </summary>
        public bool IsAcousticBox { get; set; }

        /// <summary>
        /// Längliche Bewegung des Dübelstreifens in der Fuge
        /// </summary>
        public double LongitudinalMovement { get; set; }

        /// <summary>
        /// JointLength
        /// </summary>
        public double JointLength { get; set; }

        /// <summary>
        /// JointWidth
        /// </summary>
        public double JointWidth { get; set; }

        /// <summary>
        /// Bewegungsart der angrenzenden Bauteile
        /// </summary>
        public MovementType MovType { get; set; }

        /// <summary>
        /// Teilsicherheitsfaktor für Bewehrungsmaterial
        /// </summary>
        public double ReinforcementMaterialSafetyFactor { get; set; }

        /// <summary>
        /// Teilsicherheitsfaktor für Material des Dübelsystems
        /// </summary>
        public double DowelMaterialSafetyFactor { get; set; }

        /// <summary>
        /// Nothing is initialized here. The lists, the dictionary, DowelSystemElement and
        /// IsoCountryCode start as null, and all factors, strengths and dimensions start at 0, so
        /// they must be set before any calculation reads them.
        /// </summary>
        protected DesignJob()
        {
        }
    }
}
