/*
 * Runs the static steel design of dowel systems. ComputeSteelProof builds a SteelProof for one
 * element type: it first takes the element's diameters, material strengths and anchor or bearing
 * capacities, then works out the dowel's own shear resistance and scales it by friction factors.
 * CalcElementSteelStatic feeds that method from a DesignJob and adds the acting load, the
 * utilization, the state and the position. The partial class shares one utilization limit, set
 * once by the constructor, with its other parts.
 */
using System;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Calculation
{
    
    public partial class DesignService
    {

        #region Properties
        /// <summary>
        /// Set only in the constructor, so the limit stays fixed for the life of the instance.
        /// </summary>
        private double UtilizationLimit;

        #endregion

        #region Constructors


        /// <summary>
        /// Stores the allowed utilization without any range check, so zero, negative or NaN values
        /// are accepted as given.
        /// </summary>
        public DesignService(double allowedUtilization)
        {
            
            UtilizationLimit = allowedUtilization;
        }
        #endregion

        #region Methods - static designs

        /// <summary>
        /// Converts degrees to radians before calling Math.Tan. For example, 45 becomes π/4, and
        /// the result is about 1.0.
        /// </summary>
        private double TanDegrees(double a)
        {
            return Math.Tan(a * Math.PI / 180.0);
        }

        /// <summary>
        /// The reciprocal of TanDegrees. At 0 degrees the tangent is 0, so the result is positive
        /// infinity. At 90 degrees it is a very small finite number, not zero.
        /// </summary>
        private double CotDegrees(double a)
        {
            return 1.0 / TanDegrees(a);
        }

        /// <summary>
        /// The spacing from GetSuspReinfCenterSpacingFor is only a fallback. A FensanorElement
        /// always returns its anchor body's support width, and a SollabexElement without an acc box
        /// returns its anchor body's support width. Only other elements, and Sollabex with an acc
        /// box, get the center spacing.
        /// </summary>
        protected double Get_Lc(DowelSystemElement dowel, bool isAccBox)
        {
            var lc = GetSuspReinfCenterSpacingFor(dowel, isAccBox, double.NaN);

            if (dowel is FensanorElement) return GetSupportWidth(GetAnchorBody(dowel));
            if (dowel is SollabexElement && !isAccBox) return GetSupportWidth(GetTrittAnchorBody(dowel));

            return lc;
        }


        #endregion

        #region Methods for Designs

        /// <summary>
        /// The out parameter shearForceAmplitude stays 0.0 for every element except
        /// FensanorDndElement. The returned object is always a SteelProof.
        /// </summary>
        internal static Proof ComputeSteelProof(object element, double dowelSafetyFactor, double jointWidth, MovementType type, double longitudinalMovement,
            double fricFactorLong, double fricFactorLat, out double shearForceAmplitude, double reinforcementSafetyFactor, bool isLoopReinforced)
        {
            var result = new SteelProof();
            // The free length is the joint width plus the longitudinal movement. For example, 20 +
            // 10 gives 30, and that value drives all later lever-arm terms.
            SetProofZ(result, jointWidth + longitudinalMovement);
            // Starts as NaN, so element types that never set an anchor resistance keep NaN.
            SetAnchorShearResistance(result, double.NaN);

            // These defaults stay in force for any element matching no branch below, which then
            // reaches the formulas with zero diameters and strength.
            var coreDiameter = 0.0;
            var diameter = 0.0;
            SetPullOutForce(result, 0.0);
            var fyk = 0.0;
            var leverFactor = 0.0;
            SetAnchorBondLength(result, 0.0);
            shearForceAmplitude = 0.0;
            SetAnchorSafetyFactor(result, reinforcementSafetyFactor);

            if (element is FensanorElement)
            {
                var dorn = (FensanorElement)element;
                coreDiameter = GetDowelCoreDiameter2(dorn);
                diameter = GetDowelDiameter2(dorn);
                fyk = GetYieldStrength(GetCoreMaterial2(dorn));
                leverFactor = 2.0;
                SetAnchorYieldStrength(result, GetYieldStrength(GetAnchorMaterial(GetAnchorBody(dorn))));
                SetAnchorDiameter(result, GetBarDiameter(GetAnchorBody(dorn)));
                // The ratio grows with the joint width. With jointWidth 20, core diameter 22 and
                // anchor diameter 10, it is (10 + 110 − 10) / (110 − 10 − 5) = 110 / 95, about
                // 1.158. The anchor term is capped at 25.
                SetProofX(result, (0.5 * jointWidth + 5.0 * coreDiameter - 10.0) / (5.0 * coreDiameter - 10.0 - 0.5 * MinOf(25.0, GetAnchorDiameter(result))));
                SetAnchorShearResistance(result, 0.7853981633974483 * Power(GetAnchorDiameter(result), 2.0) * (GetAnchorYieldStrength(result) / reinforcementSafetyFactor) * 2.0 * CalcCosine(0.4363323129985824) / GetProofX(result));
            }
            else if (element is EgcodubelElement)
            {
                var dubel = (EgcodubelElement)element;
                coreDiameter = GetCoreDiameter(dubel);
                diameter = GetDiameter(dubel);
                leverFactor = 2.0;
                fyk = GetYieldStrength(GetElementCoreMaterial(dubel));
                // Only Egcodubel sets the pull-out force from its spalling factor, and it gets no
                // anchor or elastomer resistance.
                SetPullOutForce(result, GetSpallingFactor(dubel));
            }
            else if (element is SollabexElement)
            {
                var tritt = (SollabexElement)element;
                coreDiameter = GetTrittDowelCoreDiameter(tritt);
                diameter = GetTrittDowelDiameter(tritt);
                // A lever factor of 1 uses the full free length Z in the lever arm. Fensanor and
                // Egcodubel use 2, which halves it.
                leverFactor = 1.0;
                fyk = GetYieldStrength(GetTrittCoreMaterial(tritt));
                SetAnchorBondLength(result, GetSupportLength(GetAcousticBox2(tritt)));
                SetAnchorYieldStrength(result, GetYieldStrength(GetAnchorMaterial(GetTrittAnchorBody(tritt))));
                SetAnchorDiameter(result, GetBarDiameter(GetTrittAnchorBody(tritt)));
                SetTrittCorrectionFactor(result, GetAnchorLoopCorrectionValue(tritt));
                SetProofX(result, (jointWidth + 5.0 * coreDiameter + GetAnchorBondLength(result) + GetTrittCorrectionFactor(result) - 10.0) / (5.0 * coreDiameter + GetTrittCorrectionFactor(result) - 10.0 - 0.5 * GetAnchorDiameter(result)));
                SetAnchorShearResistance(result, 0.7853981633974483 * Power(GetAnchorDiameter(result), 2.0) * (GetAnchorYieldStrength(result) / reinforcementSafetyFactor) * 2.0 * CalcCosine(0.4363323129985824) / GetProofX(result));
                SetElementShearResistance(result, GetElastomerBearingCapacity(GetAcousticBox2(tritt)));
            }
            else if (element is SollabexLightElement)
            {
                var light = (SollabexLightElement)element;
                coreDiameter = GetDowelCoreDiameter(light);
                diameter = GetDowelDiameter(light);
                leverFactor = 1.0;
                fyk = GetYieldStrength(GetCoreMaterial(light));
                SetAnchorBondLength(result, GetSupportLength(GetAcousticBox(light)));
                // With loop reinforcement the value is 60 divided by the dowel diameter; for
                // example, diameter 20 gives 3.0. A zero diameter would give infinity.
                SetPullOutForce(result, isLoopReinforced ? 60.0 / diameter : 0.5);
                SetElementShearResistance(result, GetElastomerBearingCapacity(GetAcousticBox(light)));
            }

            // FensanorDndElement bypasses the plastic formulas and looks its resistance and
            // amplitude up by Z.
            if (element is FensanorDndElement)
            {
                SetSteelShearResistance(result, GetShearForceBearingCapacity(element, GetSteelProofZ(result)));
                shearForceAmplitude = GetShearForceAmplitude(element, GetSteelProofZ(result));
            }
            else
            {
                SetSteelDk(result, coreDiameter);
                // A zero diameter is stored as NaN, so later arithmetic on it yields NaN instead
                // of a misleading zero.
                SetSteelDo(result, diameter > 0.0 ? diameter : double.NaN);
                SetSteelFyk(result, fyk);
                SetSteelGammaS(result, dowelSafetyFactor);
                // Plastic shear resistance is dk²·π/4·fyk/(√3·γs). With dk 20, fyk 500 and γs
                // 1.15, this gives 314.16·500/1.992, about 78,860.
                SetPlasticResistance(result, Power(GetSteelDk(result), 2.0) * Math.PI / 4.0 * GetSteelFyk(result) / (SquareRoot(3.0) * GetSteelGammaS(result)));
                SetPlasticSectionModulus(result, Power(GetSteelDk(result), 3.0) / 6.0);
                // Both candidates share the lever arm Z/leverFactor + bond length + Fsp·diameter.
                // The first reduces the plastic resistance by a bending interaction, and the
                // second is bending capacity over the lever arm.
                SetShearResistanceOne(result, GetPlasticResistance(result) * (1.0 - GetPlasticResistance(result) * (GetSteelProofZ(result) / leverFactor + GetAnchorBondLength(result) + GetSteelFsp(result) * diameter) / (4.0 * GetSteelFyk(result) / GetSteelGammaS(result) * GetPlasticSectionModulus(result))));
                SetShearResistanceTwo(result, GetSteelFyk(result) / GetSteelGammaS(result) * GetPlasticSectionModulus(result) / (GetSteelProofZ(result) / leverFactor + GetAnchorBondLength(result) + GetSteelFsp(result) * diameter));

                // When the bending-governed value is at most half the plastic resistance it is
                // used directly. Otherwise the interaction value governs.
                if (GetShearResistanceTwo(result) <= 0.5 * GetPlasticResistance(result))
                    SetSteelShearResistance(result, GetShearResistanceTwo(result));
                else
                    SetSteelShearResistance(result, GetShearResistanceOne(result));
            }

            SetStrokeMuLong(result, fricFactorLong);
            // The lateral friction factor applies only to combined movement. Any other movement
            // type uses 1.0, so only the longitudinal factor reduces the resistance.
            if (type == MovementType.LongitudinalAndLateral) SetStrokeMuQuer(result, fricFactorLat);
            else SetStrokeMuQuer(result, 1.0);

            // Resistance is the steel shear resistance times both friction factors. For example,
            // 50,000 × 0.9 × 1.0 gives 45,000.
            SetProofResistance(result, GetSteelShearResistance(result) * GetStrokeMuLong(result) * GetStrokeMuQuer(result));

            // Resistance is then capped: by the anchor for Fensanor, by anchor and elastomer for
            // Sollabex, and by elastomer for Sollabex light. Egcodubel keeps the steel value.
            if (element is FensanorElement)
                SetProofResistance(result, MinOf(GetProofResistance(result), GetShearResistanceAb(result)));
            else if (element is SollabexElement)
                SetProofResistance(result, MinOf(GetProofResistance(result), MinOf(GetShearResistanceAb(result), GetShearResistanceEl(result))));
            else if (element is SollabexLightElement)
                SetProofResistance(result, MinOf(GetProofResistance(result), GetShearResistanceEl(result)));

            return result;
        }

        /// <summary>
        /// The amplitude out value is received but not stored on the proof. The result carries the
        /// acting load, its utilization against the resistance, the derived state and the position.
        /// </summary>
        protected TelvoZo.Fensanor.Entities.Proof CalcElementSteelStatic(DesignJob designJob, double actingLoad, ElementPosition elemPos)
        {
            var shearForceAmplitude = 0.0;

            var result = (SteelProof)ComputeSteelProof(GetDowelSystemElement(designJob),
                GetDowelMaterialSafetyFactor(designJob),
                GetJointWidth(designJob),
                GetMovementType(designJob),
                GetLongitudinalMovement(designJob),
                GetFricFactorLong(designJob),
                GetFricFactorLat(designJob), out shearForceAmplitude, GetReinforcementMaterialSafetyFactor(designJob), IsOptionalLoopReinforced(designJob));

            SetSteelVed(result, actingLoad);
            // The acting shear force is copied into the generic action field, so utilization is
            // computed from the same value shown as V_Ed.
            SetProofAction(result, GetSteelVed(result));
            SetProofUtilization(result, FindUtilizationValue(GetProofAction(result), GetProofResistance(result)));
            SetProofState(result, FindProofState(GetProofUtilization(result)));
            SetProofPosition(result, elemPos);

            return result;
        }

        /// <summary>
        /// Delegates unchanged to GetConcreteEdgeProof with the same plate, static and dynamic
        /// loads and position.
        /// </summary>
        protected ConcreteEdgeProof CalcSollabexConcEdgeCapacityNoBodyIndependent(DesignJobPlate designJobPlate, double actingLoad, double actingLoadDynamic, ElementPosition elemPos)
        {
            return GetConcreteEdgeProof(designJobPlate, actingLoad, actingLoadDynamic, elemPos);
        }
        #endregion
    }
}
