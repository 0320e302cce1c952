/*
 * Checks the concrete edge capacity of a dowel element in a slab and builds the proof objects that
 * report it. The element's concrete type sets the cone angle, shear factor, edge distance and
 * cover. CalcStrokeLayout then places up to three stirrup positions inside the edge cone and gives
 * each its bond length. For each position, two stirrup legs each add a dowel term and a bond term,
 * using bond values from CalculateBondStrength. The sum is capped by the yield of all legs and
 * compared with the acting load. The rest of the file is static wrappers that cast `object`
 * arguments to entity or proof types, so a wrong type throws InvalidCastException and a null
 * argument throws NullReferenceException when the member is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class DesignService
    {
        /// <summary>
        /// Returns a pair of proofs. The first checks the static load. The second is a
        /// load-amplitude proof for FensanorDndElement and is null for every other element type.
        /// `actingLoad` may be replaced by the value that GetEdgeDistanceAndCover returns, so the
        /// proof reports the adjusted load, not the load passed in.
        /// </summary>
        protected Tuple<Proof, Proof> CalcElementConcEdgeCapacity(DesignJobPlate designJobPlate, double actingLoad, double actingLoadDynamic, ElementPosition elemPos)
        {
            double l_c = 0.0;
            double c_1 = 0.0;
            double concSlabThickness = designJobPlate.ConcSlabThickness;
            double alpha = 0.0;
            double shearFactor = 0.0;
            double c_nom = 0.0;
            // The count is capped at 6. CalcStrokeLayout only tests it against 2 and 4, so there
            // are at most three stirrup positions.
            int numberOfBars = Math.Min(6, Convert.ToInt32(designJobPlate.SuspendedReinforcement.NumberOfBars));
            bool isDnd = false;
            double t_2 = 0.0;
            double h_2 = 0.0;
            double l_2 = 0.0;
            // Stays 1.0 for every element type except EgcodubelElement.
            double f_stroke_mu_c = 1.0;
            // These are separate type tests, not else-ifs. If the element matches none of them,
            // alpha stays 0, so tan is 0 and l_CE in CalcStrokeLayout divides by zero. shearFactor
            // also stays 0, which removes the dowel term.
            if (designJobPlate.DowelSystemElement is FensanorDndElement)
            {
                FensanorDndElement dndElement = (FensanorDndElement)designJobPlate.DowelSystemElement;
                l_c = Get_Lc(dndElement, designJobPlate.IsAcousticBox);
                // The tuple holds, in order: edge distance c_1, nominal cover, and the load to use
                // from here on.
                Tuple<double, double, double> edgeValues = GetEdgeDistanceAndCover(designJobPlate, actingLoad, elemPos.Y);
                c_1 = edgeValues.Item1;
                c_nom = edgeValues.Item2;
                actingLoad = edgeValues.Item3;
                // The cone angle is in degrees and is converted to radians in CalcStrokeLayout.
                // FensanorDndElement uses 45 with factor 0.206; the other three types use 33 with
                // 0.3576.
                alpha = 45.0;
                shearFactor = 0.206;
                t_2 = dndElement.RearMetalSheetThickness;
                h_2 = dndElement.RearMetalSheetConnectionHeight;
                // Used only when isDnd is true: half of this spacing widens each leg's bond
                // length.
                l_2 = designJobPlate.SuspendedReinforcement.Spacing_0;
                isDnd = true;
            }
            if (designJobPlate.DowelSystemElement is EgcodubelElement)
            {
                EgcodubelElement dubelElement = (EgcodubelElement)designJobPlate.DowelSystemElement;
                l_c = Get_Lc(dubelElement, designJobPlate.IsAcousticBox);
                Tuple<double, double, double> edgeValues = GetEdgeDistanceAndCover(designJobPlate, actingLoad, elemPos.Y);
                c_1 = edgeValues.Item1;
                c_nom = edgeValues.Item2;
                actingLoad = edgeValues.Item3;
                alpha = 33.0;
                shearFactor = 0.3576;
                // Gives 0.9 when the element allows lateral movement and 1.0 otherwise; the total
                // resistance is multiplied by this factor.
                f_stroke_mu_c = GetLateralMovementFactor(true, dubelElement.AllowsLateralMovement);
            }
            if (designJobPlate.DowelSystemElement is SollabexElement)
            {
                SollabexElement trittElement = (SollabexElement)designJobPlate.DowelSystemElement;
                l_c = Get_Lc(trittElement, designJobPlate.IsAcousticBox);
                Tuple<double, double, double> edgeValues = GetEdgeDistanceAndCover(designJobPlate, actingLoad, elemPos.Y);
                c_1 = edgeValues.Item1;
                c_nom = edgeValues.Item2;
                actingLoad = edgeValues.Item3;
                alpha = 33.0;
                shearFactor = 0.3576;
            }
            if (designJobPlate.DowelSystemElement is SollabexLightElement)
            {
                SollabexLightElement trittLightElement = (SollabexLightElement)designJobPlate.DowelSystemElement;
                l_c = Get_Lc(trittLightElement, designJobPlate.IsAcousticBox);
                Tuple<double, double, double> edgeValues = GetEdgeDistanceAndCover(designJobPlate, actingLoad, elemPos.Y);
                c_1 = edgeValues.Item1;
                c_nom = edgeValues.Item2;
                actingLoad = edgeValues.Item3;
                alpha = 33.0;
                shearFactor = 0.3576;
            }
            double f_yk = designJobPlate.YieldStrength;
            double charCylinderCompressiveStrength = designJobPlate.ConcreteClassElem.CharCylinderCompressiveStrength;
            double meanCylinderCompressiveStrength = designJobPlate.ConcreteClassElem.MeanCylinderCompressiveStrength;
            // Design yield strength of the reinforcement; it sets the upper cap on the total edge
            // resistance.
            double f_yd = designJobPlate.YieldStrength / designJobPlate.ReinforcementMaterialSafetyFactor;
            double concreteMaterialSafetyFactor = designJobPlate.ConcreteMaterialSafetyFactor;
            BondStrengthResult bondStrengthResult = CalculateBondStrength(concSlabThickness, charCylinderCompressiveStrength, meanCylinderCompressiveStrength, concreteMaterialSafetyFactor);
            double d_s = (double)designJobPlate.SuspendedReinforcement.Diameter;
            // With d_s = 10, d_br = 40, so CalcStrokeLayout deducts a bend offset of 0.5·40 + 10 =
            // 30 from each leg length.
            double d_br = 4.0 * d_s;
            double s_1 = designJobPlate.StirrupSpacing_S1;
            // A spacing of 0 means no spacing was entered. In that case it is replaced by the
            // value CalculationService returns for this element, bar diameter and slab thickness.
            if (s_1 == 0.0)
            {
                s_1 = CalculationService.ComputeDowelShearForce(designJobPlate.DowelSystemElement, Convert.ToUInt32(d_s), concSlabThickness);
            }
            double s_2 = designJobPlate.StirrupSpacing_S2;
            if (s_2 == 0.0)
            {
                s_2 = CalculationService.ComputeSplitLoad(designJobPlate.DowelSystemElement, Convert.ToUInt32(d_s), concSlabThickness);
            }
            // Stay NaN until CalcStrokeLayout writes them through its ref parameters.
            double h_CE = double.NaN;
            double l_CE = double.NaN;
            Tuple<List<double>, List<double>, List<double>> strokeLayout = CalcStrokeLayout(c_1, h_2, t_2, c_nom, alpha, l_c, d_s, s_1, s_2, d_br, isDnd, l_2, numberOfBars, ref h_CE, ref l_CE);
            List<double> l_ci = strokeLayout.Item1;
            List<double> l_1i = strokeLayout.Item2;
            List<double> l_stroke_1i = strokeLayout.Item3;
            // Cross-section area of one bar; every leg gets the same area.
            double a_s_i = FindAreaFromDiameter(d_s);
            List<double> psi_i = new List<double>();
            List<double> v_Rd_1i = new List<double>();
            List<double> v_Rd_2i = new List<double>();
            double v_Rd_ce = 0.0;
            double sigma_sl_d = 0.0;
            // The outer loop walks the stirrup positions. The inner loop counts the two legs of a
            // stirrup. Only leg 0 appends psi_i, v_Rd_1i and v_Rd_2i, so those lists keep one
            // entry per position and index i stays valid. Both legs add the same sum, so each
            // position counts twice in v_Rd_ce.
            for (int i = 0; i < l_stroke_1i.Count; i++)
            {
                for (int leg = 0; leg < 2; leg++)
                {
                    if (leg == 0)
                    {
                        // A position with no bond length left gets psi 0, which also zeroes its
                        // dowel term. Otherwise psi falls with distance: l_ci = 50 and c_1 = 100
                        // give 1 − 0.2·0.5 = 0.9.
                        if (l_stroke_1i[i] <= 0.0)
                        {
                            psi_i.Add(0.0);
                        }
                        else
                        {
                            psi_i.Add(1.0 - 0.2 * (l_ci[i] / c_1));
                        }
                        // Dowel term per leg. It scales with concrete strength relative to 30, so
                        // with f_ck = 30 the square root is exactly 1.
                        v_Rd_1i.Add(shearFactor * psi_i[i] * a_s_i * f_yk * Math.Sqrt(charCylinderCompressiveStrength / 30.0) / concreteMaterialSafetyFactor);
                        // Bond term per leg: bar perimeter times usable bond length times design
                        // bond strength.
                        v_Rd_2i.Add(Math.PI * d_s * l_stroke_1i[i] * bondStrengthResult.FactorBd);
                    }
                    v_Rd_ce += v_Rd_1i[i] + v_Rd_2i[i];
                    // Steel stress comes from the first position only. Both legs write the same
                    // value, so the second write changes nothing.
                    if (isDnd && i == 0)
                    {
                        sigma_sl_d = (v_Rd_1i[i] + v_Rd_2i[i]) / a_s_i;
                    }
                }
            }
            v_Rd_ce *= f_stroke_mu_c;
            // The cap is yield for every leg: 2 positions, A_s = 78.5 and f_yd = 434.8 give
            // 2·2·78.5·434.8 ≈ 136,527.
            v_Rd_ce = Math.Min(v_Rd_ce, l_stroke_1i.Count * 2.0 * a_s_i * f_yd);
            double resistance = v_Rd_ce;
            // The absolute value is used, so the sign of the load does not change the check.
            double v_Ed = Math.Abs(actingLoad);
            double utilizationValue = FindUtilizationValue(v_Ed, resistance);
            ProofState proofState = FindProofState(utilizationValue);
            // Both DnD proofs copy the same intermediate values. They differ only in the
            // resistance and action they compare.
            if (isDnd)
            {
                // Static proof: the amplitude fields are NaN and IsDynamicLoadAmplitude is false.
                Proof proof = new DndConcreteEdgeProof
                {
                    L_c = l_c,
                    Alpha = alpha,
                    H_CE = h_CE,
                    L_CE = l_CE,
                    T_2 = t_2,
                    C_1 = c_1,
                    F_stroke_mu_c = f_stroke_mu_c,
                    H = concSlabThickness,
                    H_2 = h_2,
                    F_yk = f_yk,
                    F_yd = f_yd,
                    F_ck = charCylinderCompressiveStrength,
                    F_cm = meanCylinderCompressiveStrength,
                    Gamma_mc = concreteMaterialSafetyFactor,
                    Alpha_ct = bondStrengthResult.Alpha_ct,
                    Eta_1 = bondStrengthResult.EtaOne,
                    Eta_2 = bondStrengthResult.EtaTwo,
                    F_ctm = bondStrengthResult.FactorCtm,
                    F_ctk = bondStrengthResult.FactorCtk,
                    F_ctd = bondStrengthResult.FactorCtd,
                    F_bd = bondStrengthResult.FactorBd,
                    D_s = d_s,
                    S_1 = s_1,
                    S_2 = s_2,
                    C_nom = c_nom,
                    D_br = d_br,
                    L_ci = l_ci,
                    L_1i = l_1i,
                    L_2 = l_2,
                    L_stroke_1i = l_stroke_1i,
                    Psi_i = psi_i,
                    A_s_i = a_s_i,
                    V_Rd_1i = v_Rd_1i,
                    V_Rd_2i = v_Rd_2i,
                    V_Rd_ce = v_Rd_ce,
                    Sigma_sl_d = sigma_sl_d,
                    V_Ed = v_Ed,
                    Resistance = resistance,
                    Action = v_Ed,
                    Utilization = utilizationValue,
                    ProofState = proofState,
                    Position = elemPos,
                    Delta_V_Ed = double.NaN,
                    Delta_V_Rd_ce = double.NaN,
                    IsDynamicLoadAmplitude = false
                };
                // Starts with the static resistance, action and utilization. These are overwritten
                // below once the amplitude values are known.
                Proof proof2 = new DndConcreteEdgeProof
                {
                    L_c = l_c,
                    Alpha = alpha,
                    H_CE = h_CE,
                    L_CE = l_CE,
                    T_2 = t_2,
                    C_1 = c_1,
                    F_stroke_mu_c = f_stroke_mu_c,
                    H = concSlabThickness,
                    H_2 = h_2,
                    F_yk = f_yk,
                    F_yd = f_yd,
                    F_ck = charCylinderCompressiveStrength,
                    F_cm = meanCylinderCompressiveStrength,
                    Gamma_mc = concreteMaterialSafetyFactor,
                    Alpha_ct = bondStrengthResult.Alpha_ct,
                    Eta_1 = bondStrengthResult.EtaOne,
                    Eta_2 = bondStrengthResult.EtaTwo,
                    F_ctm = bondStrengthResult.FactorCtm,
                    F_ctk = bondStrengthResult.FactorCtk,
                    F_ctd = bondStrengthResult.FactorCtd,
                    F_bd = bondStrengthResult.FactorBd,
                    D_s = d_s,
                    S_1 = s_1,
                    S_2 = s_2,
                    C_nom = c_nom,
                    D_br = d_br,
                    L_ci = l_ci,
                    L_1i = l_1i,
                    L_2 = l_2,
                    L_stroke_1i = l_stroke_1i,
                    Psi_i = psi_i,
                    A_s_i = a_s_i,
                    V_Rd_1i = v_Rd_1i,
                    V_Rd_2i = v_Rd_2i,
                    V_Rd_ce = v_Rd_ce,
                    Sigma_sl_d = sigma_sl_d,
                    V_Ed = v_Ed,
                    Resistance = resistance,
                    Action = v_Ed,
                    Utilization = utilizationValue,
                    ProofState = proofState,
                    Position = elemPos,
                    IsDynamicLoadAmplitude = true
                };
                DndConcreteEdgeProof dndConcreteEdgeProof = (DndConcreteEdgeProof)proof2;
                // Scales the static resistance by 70 / Sigma_sl_d. V_Rd_ce = 50,000 and Sigma_sl_d
                // = 350 give 10,000. If the first position has no resistance, Sigma_sl_d is 0 and
                // the division gives an infinite or NaN value.
                dndConcreteEdgeProof.Delta_V_Rd_ce = ((DndConcreteEdgeProof)proof).V_Rd_ce * 70.0 / ((DndConcreteEdgeProof)proof).Sigma_sl_d;
                dndConcreteEdgeProof.Delta_V_Ed = actingLoadDynamic;
                proof2.Resistance = dndConcreteEdgeProof.Delta_V_Rd_ce;
                proof2.Action = dndConcreteEdgeProof.Delta_V_Ed;
                // Utilization and state must be recomputed because the initializer copied the
                // static ones.
                proof2.Utilization = FindUtilizationValue(proof2.Action, proof2.Resistance);
                proof2.ProofState = FindProofState(proof2.Utilization);
                proof2.Position = elemPos;
                return Tuple.Create(proof, proof2);
            }
            // Non-DnD proof: it has no rear-sheet values, no L_2 and no steel stress, and no
            // amplitude proof goes with it.
            Proof proof3 = new ConcreteEdgeProof
            {
                L_c = l_c,
                Alpha = alpha,
                H_CE = h_CE,
                L_CE = l_CE,
                C_1 = c_1,
                F_stroke_mu_c = f_stroke_mu_c,
                H = concSlabThickness,
                F_yk = f_yk,
                F_yd = f_yd,
                F_ck = charCylinderCompressiveStrength,
                F_cm = meanCylinderCompressiveStrength,
                Gamma_mc = concreteMaterialSafetyFactor,
                Alpha_ct = bondStrengthResult.Alpha_ct,
                Eta_1 = bondStrengthResult.EtaOne,
                Eta_2 = bondStrengthResult.EtaTwo,
                F_ctm = bondStrengthResult.FactorCtm,
                F_ctk = bondStrengthResult.FactorCtk,
                F_ctd = bondStrengthResult.FactorCtd,
                F_bd = bondStrengthResult.FactorBd,
                D_s = d_s,
                S_1 = s_1,
                S_2 = s_2,
                C_nom = c_nom,
                D_br = d_br,
                L_ci = l_ci,
                L_1i = l_1i,
                L_stroke_1i = l_stroke_1i,
                Psi_i = psi_i,
                A_s_i = a_s_i,
                V_Rd_1i = v_Rd_1i,
                V_Rd_2i = v_Rd_2i,
                V_Rd_ce = v_Rd_ce,
                V_Ed = v_Ed,
                Resistance = resistance,
                Action = v_Ed,
                Utilization = utilizationValue,
                ProofState = proofState,
                Position = elemPos
            };
            // Callers must allow for the null second item.
            return Tuple.Create<Proof, Proof>(proof3, null);
        }

        /// <summary>
        /// Lays out stirrup positions and leg lengths inside a concrete cone that rises at angle
        /// alpha from the edge. Returns position, raw leg length and usable leg length for each
        /// position, and writes the cone height and horizontal reach into h_CE and l_CE.
        /// </summary>
        private Tuple<List<double>, List<double>, List<double>> CalcStrokeLayout(double c_1, double h_2, double t_2, double c_nom, double alpha, double l_c, double d_s, double s_1, double s_2, double d_br, bool isDnd, double l_2, int numberOfBars, ref double h_CE, ref double l_CE)
        {
            // Cone height. With c_1 = 150, h_2 = 0, t_2 = 0 and c_nom = 30 it is 120. At 33° (tan
            // ≈ 0.6494) the reach is 120 / 0.6494 ≈ 184.8.
            h_CE = c_1 + 0.5 * h_2 - t_2 - c_nom;
            // Multiplies by π/180 to turn degrees into radians for Math.Tan.
            double alphaRad = alpha * 0.017453292519943295;
            l_CE = h_CE / Math.Tan(alphaRad);
            List<double> l_ci = new List<double>();
            // The first position is always added at half of l_c, even if it lies beyond l_CE. Its
            // usable leg length is then clamped to 0.
            l_ci.Add(l_c / 2.0);
            // A second position needs more than 2 bars and must fit within l_CE. A third needs the
            // second, more than 4 bars, and must also fit. With l_c = 100, s_1 = s_2 = 100 and d_s
            // = 10, the positions are 50 and 160; 270 exceeds 184.8.
            if (numberOfBars > 2 && l_ci[0] + s_1 + d_s <= l_CE)
            {
                l_ci.Add(l_ci[0] + s_1 + d_s);
                if (numberOfBars > 4 && l_ci[1] + s_2 + d_s <= l_CE)
                {
                    l_ci.Add(l_ci[1] + s_2 + d_s);
                }
            }
            double spacingOffset = 0.0;
            if (isDnd)
            {
                // For DnD the cone is shifted outward by half the bar spacing, which lengthens
                // every leg.
                spacingOffset = l_2 / 2.0;
            }
            double bendOffset = 0.5 * d_br + d_s;
            List<double> l_1i = new List<double>();
            List<double> l_stroke_1i = new List<double>();
            foreach (double position in l_ci)
            {
                // Leg length is the cone height left above the position. With the example above,
                // position 50 gives (184.8 − 50)·0.6494 ≈ 87.5, usable 87.5 − 30 = 57.5. Position
                // 160 gives about 16.1, clamped to 0.
                double l_1 = (l_CE - position + spacingOffset) * Math.Tan(alphaRad);
                l_1i.Add(l_1);
                l_stroke_1i.Add(Math.Max(0.0, l_1 - bendOffset));
            }
            return Tuple.Create(l_ci, l_1i, l_stroke_1i);
        }

        /// <summary>
        /// Derives the design bond strength from slab thickness, concrete strengths and the
        /// concrete safety factor. f_ck = 30 and γ = 1.5 give f_ctm ≈ 2.897, f_ctk ≈ 2.028, f_ctd ≈
        /// 1.352 and f_bd ≈ 3.04 for slabs up to 250.
        /// </summary>
        public static BondStrengthResult CalculateBondStrength(double h_slab, double f_ck, double f_cm, double gamma_mc)
        {
            BondStrengthResult bondStrengthResult = new BondStrengthResult();
            // Slabs thicker than 250 get the reduced factor 0.7.
            if (h_slab <= 250.0)
            {
                bondStrengthResult.EtaOne = 1.0;
            }
            else
            {
                bondStrengthResult.EtaOne = 0.7;
            }
            bondStrengthResult.EtaTwo = 1.0;
            // Up to f_ck 50 the tensile strength follows a power law of f_ck. Above 50 it uses a
            // logarithm of the mean strength, and f_ctk is capped at 3.048.
            if (f_ck <= 50.0)
            {
                bondStrengthResult.FactorCtm = 0.3 * Math.Pow(f_ck, 2.0 / 3.0);
                bondStrengthResult.FactorCtk = 0.7 * bondStrengthResult.FactorCtm;
            }
            else
            {
                bondStrengthResult.FactorCtm = 2.12 * Math.Log(1.0 + f_cm / 10.0);
                bondStrengthResult.FactorCtk = Math.Min(0.7 * bondStrengthResult.FactorCtm, 3.048);
            }
            bondStrengthResult.Alpha_ct = 1.0;
            bondStrengthResult.FactorCtd = bondStrengthResult.Alpha_ct * bondStrengthResult.FactorCtk / gamma_mc;
            bondStrengthResult.FactorBd = 2.25 * bondStrengthResult.EtaOne * bondStrengthResult.EtaTwo * bondStrengthResult.FactorCtd;
            return bondStrengthResult;
        }

        /// <summary>
        /// Returns 0 when not applicable, 1.0 when applicable, and 0.9 when applicable and lateral
        /// movement is allowed. The only call here passes true.
        /// </summary>
        private double GetLateralMovementFactor(bool isApplicable, bool allowsLateralMovement)
        {
            double result = 0.0;
            if (isApplicable)
            {
                result = 1.0;
                if (allowsLateralMovement)
                {
                    result = 0.9;
                }
            }
            return result;
        }

        /// <summary>
        /// The angle is in radians, as Math.Tan expects.
        /// </summary>
        internal static double CalcTangent(double angle)
        {
            return Math.Tan(angle);
        }

        /// <summary>
        /// Casts to DowelSystemElement and passes the call to CalculationService.
        /// </summary>
        internal static double GetSuspReinfCenterSpacingFor(object element, bool isAccBox, double suspReinfDiam)
        {
            return CalculationService.GetSuspReinfCenterSpacing((DowelSystemElement)element, isAccBox, suspReinfDiam);
        }

        /// <summary>
        /// Only accepts a FensanorElement.
        /// </summary>
        internal static object GetAnchorBody(object element)
        {
            return ((FensanorElement)element).AnchorBody;
        }

        internal static double GetSupportWidth(object anchorBody)
        {
            return ((AnchorBody)anchorBody).SupportWidth;
        }

        /// <summary>
        /// Same as GetAnchorBody but for a SollabexElement.
        /// </summary>
        internal static object GetTrittAnchorBody(object element)
        {
            return ((SollabexElement)element).AnchorBody;
        }

        /// <summary>
        /// Each Set… wrapper here requires a SteelProof and writes one of its fields.
        /// </summary>
        internal static void SetProofZ(object proof, double value)
        {
            ((SteelProof)proof).Z = value;
        }

        internal static void SetAnchorShearResistance(object proof, double value)
        {
            ((SteelProof)proof).V_Rd_ab = value;
        }

        internal static void SetPullOutForce(object proof, double value)
        {
            ((SteelProof)proof).F_sp = value;
        }

        internal static void SetAnchorBondLength(object proof, double value)
        {
            ((SteelProof)proof).L_acb = value;
        }

        internal static void SetAnchorSafetyFactor(object proof, double value)
        {
            ((SteelProof)proof).Gamma_s_ab = value;
        }

        /// <summary>
        /// The "2"-suffixed readers cast to FensanorElement. GetCoreDiameter, GetDiameter and
        /// GetElementCoreMaterial further down read the same kind of data from an EgcodubelElement.
        /// </summary>
        internal static double GetDowelCoreDiameter2(object element)
        {
            return ((FensanorElement)element).DowelCoreDiameter;
        }

        internal static double GetDowelDiameter2(object element)
        {
            return ((FensanorElement)element).DowelDiameter;
        }

        internal static object GetCoreMaterial2(object element)
        {
            return ((FensanorElement)element).CoreMaterial;
        }

        /// <summary>
        /// Requires a Material, such as the object GetCoreMaterial2 or GetAnchorMaterial returns.
        /// </summary>
        internal static double GetYieldStrength(object material)
        {
            return ((Material)material).YieldStrength;
        }

        internal static object GetAnchorMaterial(object anchorBody)
        {
            return ((AnchorBody)anchorBody).Material;
        }

        internal static void SetAnchorYieldStrength(object proof, double value)
        {
            ((SteelProof)proof).F_yk_ab = value;
        }

        internal static double GetBarDiameter(object anchorBody)
        {
            return ((AnchorBody)anchorBody).BarDiameter;
        }

        internal static void SetAnchorDiameter(object proof, double value)
        {
            ((SteelProof)proof).D_ab = value;
        }

        /// <summary>
        /// Reads back the value stored by SetAnchorDiameter.
        /// </summary>
        internal static double GetAnchorDiameter(object proof)
        {
            return ((SteelProof)proof).D_ab;
        }

        /// <summary>
        /// Thin wrappers over Math so callers that work through these helpers need no direct Math
        /// calls.
        /// </summary>
        internal static double MinOf(double first, double second)
        {
            return Math.Min(first, second);
        }

        internal static void SetProofX(object proof, double value)
        {
            ((SteelProof)proof).X = value;
        }

        internal static double Power(double value, double exponent)
        {
            return Math.Pow(value, exponent);
        }

        internal static double GetAnchorYieldStrength(object proof)
        {
            return ((SteelProof)proof).F_yk_ab;
        }

        /// <summary>
        /// The angle is in radians.
        /// </summary>
        internal static double CalcCosine(double angle)
        {
            return Math.Cos(angle);
        }

        internal static double GetProofX(object proof)
        {
            return ((SteelProof)proof).X;
        }

        internal static double GetCoreDiameter(object element)
        {
            return ((EgcodubelElement)element).CoreDiameter;
        }

        internal static double GetDiameter(object element)
        {
            return ((EgcodubelElement)element).Diameter;
        }

        internal static object GetElementCoreMaterial(object element)
        {
            return ((EgcodubelElement)element).CoreMaterial;
        }

        /// <summary>
        /// Cast to EgcodubelElement; a SollabexElement or FensanorElement throws here.
        /// </summary>
        internal static double GetSpallingFactor(object element)
        {
            return ((EgcodubelElement)element).SpallingFactor;
        }

        /// <summary>
        /// The Tritt-named readers cast to SollabexElement.
        /// </summary>
        internal static double GetTrittDowelCoreDiameter(object element)
        {
            return ((SollabexElement)element).DowelCoreDiameter;
        }

        internal static double GetTrittDowelDiameter(object element)
        {
            return ((SollabexElement)element).DowelDiameter;
        }

        internal static object GetTrittCoreMaterial(object element)
        {
            return ((SollabexElement)element).CoreMaterial;
        }

        /// <summary>
        /// Returns the box as `object`. GetSupportLength and GetElastomerBearingCapacity expect it
        /// to be an AcousticBox.
        /// </summary>
        internal static object GetAcousticBox2(object element)
        {
            return ((SollabexElement)element).AcousticBox;
        }

        internal static double GetSupportLength(object box)
        {
            return ((AcousticBox)box).SupportLength;
        }

        internal static double GetAnchorLoopCorrectionValue(object element)
        {
            return ((SollabexElement)element).AnchorLoopCorrectionValue;
        }

        /// <summary>
        /// Stored on the SteelProof; GetTrittCorrectionFactor reads it back.
        /// </summary>
        internal static void SetTrittCorrectionFactor(object proof, double value)
        {
            ((SteelProof)proof).SollabexCorrFakt = value;
        }

        internal static double GetAnchorBondLength(object proof)
        {
            return ((SteelProof)proof).L_acb;
        }

        internal static double GetTrittCorrectionFactor(object proof)
        {
            return ((SteelProof)proof).SollabexCorrFakt;
        }

        internal static double GetElastomerBearingCapacity(object box)
        {
            return ((AcousticBox)box).BearingCapacityElastomer;
        }

        /// <summary>
        /// Writes the element shear resistance into the SteelProof's V_Rd_el field.
        /// </summary>
        internal static void SetElementShearResistance(object proof, double value)
        {
            ((SteelProof)proof).V_Rd_el = value;
        }
    }
}
