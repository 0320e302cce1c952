/*
 * Carries the girder-specific inputs of a design job as plain settable properties on top of
 * DesignJob, with no validation or defaults applied here.
 */
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Calculation
{
    public class DesignJobGirder : DesignJob
    {
        /// <summary>
        /// The numeric properties hold 0 until a caller sets them, and nothing here rejects
        /// negative values.
        /// </summary>
        public double ConcCoverBottom { get; set; }

        public double ConcCoverTop { get; set; }

        public double ConcSlabThickness { get; set; }

        public double DowelSteelArea { get; set; }

        public double DowelHeightOffset { get; set; }

        public double GirderHeightOffset { get; set; }

        public double GirderDepth { get; set; }

        public ReinforcementDefinition LongitudinalReinforcement { get; set; }

        public ReinforcementDefinition SuspendedReinforcement { get; set; }
    }
}
