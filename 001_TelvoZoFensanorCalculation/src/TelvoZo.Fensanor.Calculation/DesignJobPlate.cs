/*
 * Carries the plate-specific inputs of a design job as plain settable properties on top of
 * DesignJob: cover and thickness values, punching and shear factors, stirrup spacings, allowed
 * movement and several reinforcement definitions. No validation, defaults or relations between the
 * values are enforced here, so their consistency depends on the code that fills and reads the
 * object.
 */
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Calculation
{
    public class DesignJobPlate : DesignJob
    {
        /// <summary>
        /// Inner and outer supports each get their own factor, and both stay 0 until set.
        /// </summary>
        public double BetaFactorPunchingInnerSupport { get; set; }

        public double BetaFactorPunchingOuterSupport { get; set; }

        public ReinforcementDefinition CapTypeReinforcementSollabexLight { get; set; }

        public double CharConcResistanceConstLongReinf { get; set; }

        public double CharConcResistanceConstPunching { get; set; }

        public double CompressiveStrutAngle { get; set; }

        public double CompStrutStressFactor { get; set; }

        public double ConcCoverBottom { get; set; }

        public double ConcCoverSide { get; set; }

        public double ConcCoverTop { get; set; }

        public double ConcSlabThickness { get; set; }

        public double DowelJointCenterlineOffset { get; set; }

        /// <summary>
        /// This property has an enum type, so until it is set it holds that enum's zero value.
        /// </summary>
        public FensanorDndPunchingProofNorm ConcPunchProofNormForDndElem { get; set; }

        public ReinforcementDefinition LongitudinalReinforcement { get; set; }

        public ReinforcementDefinition LoopTypeReinforcementSollabexLight { get; set; }

        public double MaxReinfPercentagePunching { get; set; }

        public double MinShearResFactor { get; set; }

        public MovementType MovementAllowed { get; set; }

        public double PlateHeightOffset { get; set; }

        public double ShearCapRedFactorAus { get; set; }

        public double ShearCrackRedFactor { get; set; }

        public ReinforcementDefinition ShearReinforcement { get; set; }

        public ReinforcementDefinition ShearSuspendedReinforcement { get; set; }

        /// <summary>
        /// These are two independent values, and nothing here ties StirrupSpacing_S1 to
        /// StirrupSpacing_S2.
        /// </summary>
        public double StirrupSpacing_S1 { get; set; }

        public double StirrupSpacing_S2 { get; set; }

        public ReinforcementDefinition SuspendedReinforcement { get; set; }
    }
}
