/*
 * Describes a Fensanor dowel element through its dimensions, slab and wall limits, reinforcement
 * requirements and materials, and reports its system name as "Fensanor".
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class FensanorElement : DowelSystemElement
    {
        /// <summary>
        /// Lateral movement is allowed unless a caller sets this to false; the initializer runs
        /// before the constructor body.
        /// </summary>
        public bool AllowsLateralMovement { get; set; } = true;

        public AnchorBody AnchorBody { get; set; }

        public double AnchorBodyHeight { get; set; }

        public double CapReinfDiameter { get; set; }

        public Material CoatingMaterial { get; set; }

        public Material CoreMaterial { get; set; }

        public double DowelCoreDiameter { get; set; }

        public double DowelDiameter { get; set; }

        public double DowelEmbedmentLength { get; set; }

        public double LoopMaxOuterSpacing { get; set; }

        public double MaxSlabThickness { get; set; }

        public double MinEdgeDistance { get; set; }

        public double MinEdgeDistanceOrthogonal { get; set; }

        public double MinSlabThickness { get; set; }

        public double MinSlabThicknessOmitCapReinf { get; set; }

        public double MinWallThickness { get; set; }

        public double SleeveEmbedmentLength { get; set; }

        public double SuspendedReinforcementMaxDistance { get; set; }

        public uint SuspendedReinforcementMinCount { get; set; }

        public double SuspendedReinforcementMinDiameter { get; set; }

        public override string SystemName => "Fensanor";

        /// <summary>
        /// Creates the anchor body and both materials up front, so a new element does not start
        /// with these references null and callers can set their fields directly.
        /// </summary>
        public FensanorElement()
        {
            this.AnchorBody = new AnchorBody();
            this.CoatingMaterial = new Material();
            this.CoreMaterial = new Material();
        }
    }
}
