/*
 * Computes three concrete proofs for one element position of a plate: shear without shear
 * reinforcement, shear that uses the longitudinal reinforcement ratio, and punching. Each method
 * reads geometry, cover, bar data and material factors from the DesignJobPlate and derives an
 * effective depth and a size factor k capped at 2. It multiplies a resistance per unit area by
 * widths or perimeters and takes influence widths from the inherited FindElementInfluenceWidth. It
 * then passes action and resistance to the inherited FindUtilizationValue and FindProofState, so
 * the proof state is always derived from the utilization just stored.
 */
using System;
using System.Linq;
using TelvoZo.Fensanor.Entities;
using torronia.InfluenceLines;
using TelvoZo.Fensanor.Data;

namespace TelvoZo.Fensanor.Calculation
{
    public abstract class EnDesignServiceBase : DesignService
    {
        #region Constructors

        /// <summary>
        /// Keeps no state of its own and passes allowedUtil unchanged to the DesignService
        /// constructor.
        /// </summary>
        public EnDesignServiceBase(double allowedUtil) : base(allowedUtil)
        {
        }


        #endregion

        #region Public properties
        #endregion

        #region Public methods
        #endregion

        #region Protected methods

        /// <summary>
        /// Calculates the proof of a Rand Element without reinforcement for Schub.
        /// Proof has to be done on both L and R
        /// </summary>
        protected EnConcreteNoReinfProof CalcEnElemConcShearCapacityNoReinf(DesignJobPlate designJobPlate, double actingLoad, ElementPosition elemPos)
        {
            // A new proof object is filled on each call, and its fields are set in dependency
            // order, since D needs H, C_nom and D_l and K needs D.
            EnConcreteNoReinfProof proof = new EnConcreteNoReinfProof();

            #region h

            proof.H = designJobPlate.ConcSlabThickness;

            #endregion

            #region Cnom

            proof.C_nom = designJobPlate.ConcCoverTop;

            #endregion

            #region Zugbewehrung

            proof.D_l = designJobPlate.SuspendedReinforcement.Diameter;

            #endregion

            #region k-Faktor

            // Effective depth subtracts half the bar diameter, e.g. h=200, c_nom=30, d_l=10 gives
            // d=165, then K_1 = 1+√(200/165) ≈ 2.10, which K caps at 2.
            proof.D = proof.H - proof.C_nom - proof.D_l / 2;
            proof.K_1 = 1 + Math.Sqrt(200 / proof.D);
            proof.K_2 = 2;
            proof.K = Math.Min(proof.K_1, proof.K_2);

            #endregion

            #region Betonkennzahl

            proof.F_ck = designJobPlate.ConcreteClassElem.CharCylinderCompressiveStrength;
            proof.Gamma_c = designJobPlate.ConcreteMaterialSafetyFactor;

            proof.Prefactor_Nu_Min = designJobPlate.MinShearResFactor;
            // Minimum shear stress is prefactor/γc · k^1.5 · √fck, e.g. 0.035/1.5 · 2^1.5 · √25 ≈
            // 0.330.
            proof.Nu_min = proof.Prefactor_Nu_Min / proof.Gamma_c * Math.Pow(proof.K, 1.5) * Math.Pow(proof.F_ck, 0.5);

            #endregion

            #region Influence width

            var influenceWidth = this.FindElementInfluenceWidth(designJobPlate.ElementPositions, elemPos, designJobPlate.JointLength);
            // The effective width is the sum of the left and right influence widths returned for
            // this position.
            proof.E = influenceWidth.Item1 + influenceWidth.Item2;

            #endregion

            #region Resistance of the concrete cross-section

            // Resistance is the minimum shear stress over the area E·d, with no reinforcement
            // term.
            proof.V_Rd_c = proof.Nu_min * proof.E * proof.D;

            #endregion

            #region Action

            proof.V_Ed = actingLoad;

            #endregion

            #region Final Proof

            proof.Action = proof.V_Ed;
            proof.Resistance = proof.V_Rd_c;
            proof.Utilization = this.FindUtilizationValue(proof.Action, proof.Resistance);
            proof.ProofState = this.FindProofState(proof.Utilization);

            #endregion

            #region Misc

            proof.Position = (ElementPosition)elemPos;

            #endregion

            return proof;
        }
        /// <summary>
        /// Calculates the proof of a Rand Element with longitudinal reinforcement for Schub.
        /// Proof has to be done on both L and R
        /// </summary>
        protected EnConcreteLongReinfProof CalcEnElemConcShearCapacityLongReinf(DesignJobPlate designJobPlate, double actingLoad, ElementPosition elemPos)
        {
            // As in the proof without reinforcement, E must be known before A_c and Rho_l can be
            // formed.
            EnConcreteLongReinfProof proof = new EnConcreteLongReinfProof();

            #region h

            proof.H = designJobPlate.ConcSlabThickness;

            #endregion

            #region Cnom

            proof.C_nom = designJobPlate.ConcCoverTop;

            #endregion

            #region Zugbewehrung

            proof.D_l = designJobPlate.SuspendedReinforcement.Diameter;
            proof.N_l = designJobPlate.SuspendedReinforcement.NumberOfBars;

            #endregion

            #region k-Faktor

            proof.D = proof.H - proof.C_nom - proof.D_l / 2;
            proof.K_1 = 1 + Math.Sqrt(200 / proof.D);
            proof.K_2 = 2;
            proof.K = Math.Min(proof.K_1, proof.K_2);

            #endregion

            #region Reinforcement

            // Steel area is the bar count times the area of one bar, which FindAreaFromDiameter
            // gives from the diameter.
            proof.A_s = proof.N_l * FindAreaFromDiameter(proof.D_l);

            #endregion

            #region Influence width

            var influenceWidth = this.FindElementInfluenceWidth(designJobPlate.ElementPositions, elemPos, designJobPlate.JointLength);
            proof.E = influenceWidth.Item1 + influenceWidth.Item2;

            #endregion

            #region concrete strength

            proof.A_c = proof.E * proof.D;
            // The reinforcement ratio is steel area over the concrete area E·d found from the
            // influence width.
            proof.Rho_l = proof.A_s / proof.A_c;

            #endregion

            #region Betonkennzahl

            proof.F_ck = designJobPlate.ConcreteClassElem.CharCylinderCompressiveStrength;

            proof.Gamma_c = designJobPlate.ConcreteMaterialSafetyFactor;

            proof.C_Rkc = designJobPlate.CharConcResistanceConstLongReinf;
            proof.C_Rdc = proof.C_Rkc / proof.Gamma_c;
            // E.g. C_Rkc=0.18, γc=1.5 gives C_Rdc=0.12, and with k=2, ρ=0.01, fck=25 the term
            // (100·0.01·25)^(1/3) ≈ 2.92, giving 0.70·E·d. Unlike the punching proof, there is no
            // floor at the minimum shear stress here.
            proof.V_Rd_c = proof.C_Rdc * proof.K * Math.Pow(100 * proof.Rho_l * proof.F_ck, 0.3333333333333333) * proof.E * proof.D;

            #endregion

            #region Action

            proof.V_Ed = actingLoad;

            #endregion

            #region Final Proof

            proof.Action = proof.V_Ed;
            proof.Resistance = proof.V_Rd_c;
            proof.Utilization = this.FindUtilizationValue(proof.Action, proof.Resistance);
            proof.ProofState = this.FindProofState(proof.Utilization);

            #endregion

            #region Misc

            proof.Position = (ElementPosition)elemPos;

            #endregion

            return proof;
        }
        /// <summary>
        /// Calculates the punching proof of a Rand Element.
        /// </summary>
        protected EnConcretePunchingProof CalcEnElemConcPunchCapacity(DesignJobPlate designJobPlate, double actingLoad, ElementPosition elemPos)
        {
            EnConcretePunchingProof proof = new EnConcretePunchingProof();

            #region Drilled in height

            // The flag chooses the movement-based reduction of the resistance further down.
            bool isEgcodubel = (designJobPlate.DowelSystemElement is EgcodubelElement);
            uint maxCountL = 999;
            uint maxCountQ = 999;
            // The longitudinal bar count is limited to 6 for DND, for Egcodubel without an
            // acoustic box, for any acoustic box, or for SollabexLight; otherwise both limits stay
            // at 999, and the transverse limit is never lowered.
            if (designJobPlate.DowelSystemElement is FensanorDndElement)
                maxCountL = 6;
            else if (designJobPlate.DowelSystemElement is EgcodubelElement && designJobPlate.IsAcousticBox == false)
                maxCountL = 6;
            else if (designJobPlate.IsAcousticBox == true)
                maxCountL = 6;
            else if (designJobPlate.DowelSystemElement is SollabexLightElement)
                maxCountL = 6;

            if (designJobPlate.DowelSystemElement is SollabexLightElement)
            {
                proof.L_c = this.Get_Lc((DowelSystemElement)designJobPlate.DowelSystemElement, designJobPlate.IsAcousticBox);
            }
            else
            {
                proof.L_c = this.Get_Lc((DowelSystemElement)designJobPlate.DowelSystemElement, designJobPlate.IsAcousticBox);
            }
            proof.Gamma_c = designJobPlate.ConcreteMaterialSafetyFactor;
            proof.Gamma_s = designJobPlate.ReinforcementMaterialSafetyFactor;
            proof.C_Rkc = designJobPlate.CharConcResistanceConstPunching;
            proof.C_Rdc = proof.C_Rkc / proof.Gamma_c;
            proof.H = designJobPlate.ConcSlabThickness;
            proof.C_nom = designJobPlate.ConcCoverTop;
            proof.C_nom_side = designJobPlate.ConcCoverSide;
            proof.D_l = designJobPlate.LongitudinalReinforcement.Diameter;
            proof.D_q = designJobPlate.SuspendedReinforcement.Diameter;
            // Depth uses the mean of both bar diameters, e.g. h=250, c_nom=30, d_l=12, d_q=10
            // gives d=209.
            proof.D = proof.H - proof.C_nom - (proof.D_l + proof.D_q) / 2;
            proof.K = Math.Min(1 + Math.Sqrt(200 / proof.D), 2);
            proof.F_ck = designJobPlate.ConcreteClassElem.CharCylinderCompressiveStrength;
            proof.Alpha_cc = designJobPlate.ConcreteMaterialReductionFactor;
            // Design strengths divide by the partial factors, e.g. 1.0·25/1.5 ≈ 16.7 for concrete
            // and 500/1.15 ≈ 435 for steel.
            proof.F_cd = proof.Alpha_cc * proof.F_ck / proof.Gamma_c;
            proof.F_yk = designJobPlate.YieldStrength;
            proof.F_yd = proof.F_yk / proof.Gamma_s;
            // Control widths and the perimeter U grow with d and with the dowel length L_c, and
            // the side cover enters B_y and U; A_cx and A_cy are the concrete areas over which the
            // two ratios are formed.
            proof.B_x = 4 * proof.D + proof.L_c;
            proof.B_y = 2 * proof.D + proof.C_nom_side;
            proof.U = 2 * Math.PI * proof.D + 2 * proof.C_nom_side + proof.L_c;
            proof.A_cx = proof.D * proof.B_x;
            proof.A_cy = proof.D * proof.B_y;
            // Bar counts come back through the out parameters, taken from the dowel, both bar
            // definitions, the side cover and the two widths, and are then clipped to the limits
            // set above.
            this.GetReinfCountForPunchingProof((DowelSystemElement)designJobPlate.DowelSystemElement, (ReinforcementDefinition)designJobPlate.SuspendedReinforcement, (ReinforcementDefinition)designJobPlate.LongitudinalReinforcement, designJobPlate.ConcCoverSide, proof.B_x, proof.B_y, out uint l, out uint q);
            proof.N_q = Math.Min(q, maxCountQ);
            proof.N_l = Math.Min(l, maxCountL);
            // The longitudinal count is paired with the longitudinal diameter over A_cx and the
            // transverse count with the suspended diameter over A_cy.
            proof.A_slx = (double)proof.N_l * this.FindAreaFromDiameter(proof.D_l);
            proof.A_sly = (double)proof.N_q * this.FindAreaFromDiameter(proof.D_q);
            proof.Rho_lx = proof.A_slx / proof.A_cx;
            proof.Rho_ly = proof.A_sly / proof.A_cy;
            // The governing ratio is the geometric mean of both directions, limited by 0.5·fcd/fyd
            // (≈ 0.5·16.7/435 ≈ 0.019 in the example) and by the plate's maximum punching
            // percentage.
            proof.Rho_l1 = Math.Sqrt(proof.Rho_lx * proof.Rho_ly);
            proof.Rho_l2 = 0.5 * (proof.F_cd / proof.F_yd);
            proof.Rho_l = Math.Min(designJobPlate.MaxReinfPercentagePunching, Math.Min(proof.Rho_l2, proof.Rho_l1));
            proof.Beta = this.GetPunchingBetaFactor(designJobPlate.ElementPositions, elemPos, designJobPlate);
            var influenceWidth = this.FindElementInfluenceWidth(designJobPlate.ElementPositions, elemPos, designJobPlate.JointLength);
            proof.E_l = influenceWidth.Item1;
            proof.E_r = influenceWidth.Item2;
            proof.Prefactor_Nu_Min = designJobPlate.MinShearResFactor;
            proof.Nu_min = proof.Prefactor_Nu_Min / proof.Gamma_c * Math.Pow(Math.Min(proof.K, 2), 1.5) * Math.Pow(proof.F_ck, 0.5);
            // Stress is the larger of the minimum value and C_Rdc·k·(100·ρ·fck)^(1/3), times
            // perimeter U and d/β, so a larger β from GetPunchingBetaFactor lowers the resistance.
            proof.V_Rd_c = Math.Max(proof.Nu_min, proof.C_Rdc * proof.K * Math.Pow(100 * proof.Rho_l * proof.F_ck, 0.3333333333333333)) * proof.U * (proof.D / proof.Beta);

            #endregion

            #region Action

            proof.V_Ed = actingLoad;
            proof.Action = proof.V_Ed;

            #endregion

            #region PP-Design

            // For Egcodubel, purely longitudinal movement keeps the full resistance, while
            // longitudinal and lateral movement reduces it to 90 %.
            if (isEgcodubel)
            {
                MovementType movementType = designJobPlate.MovType;

                if (movementType == MovementType.Longitudinal)
                {
                    proof.Resistance = 1.0 * proof.V_Rd_c;
                }
                else if (movementType == MovementType.LongitudinalAndLateral)
                {
                    proof.Resistance = 0.9 * proof.V_Rd_c;
                }
            }
            else
            {
                proof.Resistance = proof.V_Rd_c;
            }

            #endregion

            #region Utilization value

            // Utilization is computed only if both influence widths exceed half of B_x; e.g.
            // d=209, L_c=100 gives B_x=936, so each side needs more than 468. Otherwise
            // utilization is set to infinity, and that value goes to FindProofState.
            if (Math.Min(proof.E_l, proof.E_r) > 0.5 * proof.B_x)
            {
                proof.Utilization = this.FindUtilizationValue(proof.Action, proof.Resistance);
            }
            else
            {
                proof.Utilization = double.PositiveInfinity;
            }

            #endregion

            #region Final Proof

            proof.ProofState = this.FindProofState(proof.Utilization);

            #endregion

            #region Misc

            proof.Position = (ElementPosition)elemPos;

            #endregion

            return proof;
        }
        #endregion
    }
}
