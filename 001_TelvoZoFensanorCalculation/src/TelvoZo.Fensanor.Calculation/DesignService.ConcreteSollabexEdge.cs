/*
 * Computes design proofs for concrete edges with rod loops and for the vertical and horizontal
 * reinforcement at wall faces. Each proof method creates a proof object and fills in intermediate
 * values through setters. It reads them back through getters to derive later values, so the order
 * of the steps matters. Every completed proof ends with an action, a resistance, a percentage
 * utilization from FindUtilizationValue and a state from FindProofState. The two edge methods
 * without rod loops only delegate to other calculations.
 */
namespace TelvoZo.Fensanor.Calculation
{
    using TelvoZo.Fensanor.Entities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Calculation service for the design proofs.
    /// </summary>
    public partial class DesignService
    {
        #region Concrete sollabex edge

        /// <summary>
        /// Cals the sollabex conc edge capacity with rod loops.
        /// </summary>
        /// <param name="designJobPlate">The design job plate.</param>
        /// <param name="actingLoad">The acting load.</param>
        /// <param name="elemPos">The elem pos.</param>
        /// <returns>The edge loop reinforcement proof.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ConcreteLoopReinfProof CalcSollabexLightConcEdgeCapacityWithRodLoops(DesignJobPlate designJobPlate, double actingLoad, ElementPosition elemPos)
        {
            // Builds the proof step by step: each getter below reads a value that an earlier
            // setter stored on the same proof object.
            ConcreteLoopReinfProof proof = new ConcreteLoopReinfProof();

            SetProofPosition(proof, elemPos);
            SetLoopProofVed(proof, actingLoad);

            // Loop forces
            SetLoopF1(proof, actingLoad * ((190d + GetJointWidth(designJobPlate) + 38.333333333333336) / 130d));
            // F1 scales the acting load by (190 + joint width + 38.333...) / 130, so a joint width
            // of 20 gives about 1.91 × load. F2 is the part of F1 above the acting load, about
            // 0.91 × load.
            SetLoopF2(proof, GetLoopF1(proof) - actingLoad);

            // Reinforcement steel
            SetLoopFyk(proof, GetJobFyk(designJobPlate));
            SetLoopGammaS(proof, GetReinforcementMaterialSafetyFactor(designJobPlate));
            // Design yield strength is fyk divided by the steel safety factor, e.g. 500 / 1.15 ≈
            // 434.8.
            SetLoopFyd(proof, GetLoopFyk(proof) / GetLoopGammaS(proof));

            // Cap reinforcement
            SetRequiredCapSteelArea(proof, GetLoopF2(proof) / (GetLoopFyk(proof) / GetLoopGammaS(proof)));
            // The required cap area just above is F2 divided by the same fyk / gammaS quotient as
            // Fyd. The diameter and counts stored here are integer conversions of the cap
            // reinforcement values.
            SetCapDiameter(proof, ConvertToInt(GetReinforcementDiameter(GetCapTypeReinforcement(designJobPlate))));
            SetCapBarCount(proof, ConvertToInt(GetBarCount(GetCapTypeReinforcement(designJobPlate))));
            SetCapLegCount(proof, ConvertToInt(GetLegCount(GetCapTypeReinforcement(designJobPlate))));
            // Provided cap area is bars × legs × the area of one bar of the cap diameter. It uses
            // the unconverted counts rather than the integers stored above.
            SetCapTotalSteelArea(proof, GetBarCount(GetCapTypeReinforcement(designJobPlate)) * GetLegCount(GetCapTypeReinforcement(designJobPlate)) * this.FindAreaFromDiameter(GetReinforcementDiameter(GetCapTypeReinforcement(designJobPlate))));

            // Loop reinforcement
            SetLoopRequiredSteelArea(proof, GetLoopF1(proof) / (GetLoopFyk(proof) / GetLoopGammaS(proof)));
            // Loop reinforcement mirrors the cap block, but the required area comes from F1
            // instead of F2.
            SetLoopDiameter(proof, ConvertToInt(GetReinforcementDiameter(GetLoopTypeReinforcement(designJobPlate))));
            SetLoopBarCount(proof, ConvertToInt(GetBarCount(GetLoopTypeReinforcement(designJobPlate))));
            SetLoopLegCount(proof, ConvertToInt(GetLegCount(GetLoopTypeReinforcement(designJobPlate))));
            SetLoopTotalSteelArea(proof, GetBarCount(GetLoopTypeReinforcement(designJobPlate)) * GetLegCount(GetLoopTypeReinforcement(designJobPlate)) * this.FindAreaFromDiameter(GetReinforcementDiameter(GetLoopTypeReinforcement(designJobPlate))));

            // Concrete
            SetLoopFck(proof, GetCylinderCompressiveStrength(GetConcreteClassElem(designJobPlate)));
            SetLoopGammaC(proof, GetConcreteMaterialSafetyFactor(designJobPlate));
            SetLoopAlphaCc(proof, GetConcreteMaterialReductionFactor(designJobPlate));
            // Design concrete strength is fck · alphaCc / gammaC, e.g. 30 · 0.85 / 1.5 = 17.
            SetLoopFcd(proof, GetLoopFck(proof) * GetLoopAlphaCc(proof) / GetLoopGammaC(proof));

            // Contact stress under the loop
            SetLoopA(proof, 10u * GetReinforcementDiameter(GetLoopTypeReinforcement(designJobPlate)));
            // Contact width a was set to ten times the loop bar diameter, and b is fixed at 60. A
            // diameter of 10 gives a bearing area of 100 × 60 = 6000.
            SetLoopB(proof, 60d);
            // Contact stress is F1 over that bearing area.
            SetLoopSigmaEd(proof, GetLoopF1(proof) / (GetLoopA(proof) * GetLoopB(proof)));

            // The proof compares the contact stress under the loop with the design concrete
            // strength fcd.
            SetProofAction(proof, GetLoopSigmaEd(proof));
            SetProofResistance(proof, GetLoopFcd(proof));
            SetProofUtilization(proof, this.FindUtilizationValue(GetProofAction(proof), GetProofResistance(proof)));
            SetProofState(proof, this.FindProofState(GetProofUtilization(proof)));

            return proof;
        }

        #endregion Concrete sollabex edge

        #region Concrete egcodubel edge

        /// <summary>
        /// Calculates the egcodubel conc edge capacity independent.
        /// </summary>
        /// <param name="designJobPlate">The design job plate.</param>
        /// <param name="actingLoad">The acting load.</param>
        /// <param name="actingLoadDynamic">The acting load dynamic.</param>
        /// <param name="elemPos">The elem pos.</param>
        /// <returns>The edge proof.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ConcreteEdgeProof CalcEgcodubelConcEdgeCapacityIndependent(DesignJobPlate designJobPlate, double actingLoad, double actingLoadDynamic, ElementPosition elemPos)
        {
            // Passes both loads through to the general element edge calculation and keeps only the
            // first tuple item. The explicit cast throws if that item is not a ConcreteEdgeProof.
            return (ConcreteEdgeProof)this.CalcElementConcEdgeCapacity(designJobPlate, actingLoad, actingLoadDynamic, elemPos).Item1;
        }

        #endregion Concrete egcodubel edge

        #region Concrete sollabex box edge

        /// <summary>
        /// Cals the sollabex conc edge capacity ac box independent.
        /// </summary>
        /// <param name="designJobPlate">The design job plate.</param>
        /// <param name="actingLoad">The acting load.</param>
        /// <param name="actingLoadDynamic">The acting load dynamic.</param>
        /// <param name="elemPos">The elem pos.</param>
        /// <returns>The edge proof.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ConcreteEdgeProof CalcSollabexConcEdgeCapacityAcBoxIndependent(DesignJobPlate designJobPlate, double actingLoad, double actingLoadDynamic, ElementPosition elemPos)
        {
            // Forwards all arguments unchanged to GetConcreteEdgeProof.
            return GetConcreteEdgeProof(designJobPlate, actingLoad, actingLoadDynamic, elemPos);
        }

        #endregion Concrete sollabex box edge

        /// <summary>
        /// Finds the proof state.
        /// </summary>
        /// <param name="utilization">The utilization.</param>
        /// <returns>The proof state.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ProofState FindProofState(double utilization)
        {
            // Ok only for utilization from 0 up to and including UtilizationLimit. Negative values
            // and NaN fail the comparisons and give NotOk.
            if (utilization >= 0 && utilization <= this.UtilizationLimit)
            {
                return ProofState.Ok;
            }

            return ProofState.NotOk;
        }

        /// <summary>
        /// Finds the utilization value.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="resistance">The resistance.</param>
        /// <returns>The utilization.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double FindUtilizationValue(double action, double resistance)
        {
            // Utilization is the percentage of absolute action over absolute resistance, passed to
            // RoundUp; e.g. 8.5 / 17 → 50. A zero resistance gives infinity, or NaN when the
            // action is also zero, and either leads FindProofState to NotOk.
            return RoundUp((Math.Abs(action) / Math.Abs(resistance)) * 100d);
        }

        /// <summary>
        /// Finds the element influence width.
        /// </summary>
        /// <param name="elemPositions">The elem positions to consider.</param>
        /// <param name="elemPos">The elem position to consider.</param>
        /// <param name="jointLength">Length of the joint.</param>
        /// <returns>The influence widths on both sides of the element.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Tuple<double, double> FindElementInfluenceWidth(List<ElementPosition> elemPositions, ElementPosition elemPos, double jointLength)
        {
            // Both widths start as NaN; every branch below overwrites them.
            double e1 = double.NaN;
            double e2 = double.NaN;
            // elemPos is expected to be in the list, since n is used as an index. The
            // half-distances are positive only when positions are ordered by ascending X.
            int n = elemPositions.IndexOf(elemPos);
            // A single element takes its full distance to the joint start and to the joint end,
            // e.g. X = 300 with joint length 1000 gives (300, 700).
            if (elemPositions.Count == 1)
            {
                e1 = elemPositions[n].X;
                e2 = jointLength - elemPositions[n].X;
            }
            else if (n == 0)
            {
                // The first of several elements takes its full distance to the joint start and
                // half the gap to the next one, e.g. X 200, next 600 → (200, 200).
                e1 = elemPositions[n].X;
                e2 = 0.5d * (elemPositions[n + 1].X - elemPositions[n].X);
            }
            else if (n == elemPositions.Count - 1)
            {
                // The last element takes half the gap to the previous one and its full distance to
                // the joint end.
                e1 = 0.5d * (elemPositions[n].X - elemPositions[n - 1].X);
                e2 = jointLength - elemPositions[n].X;
            }
            else
            {
                // Interior elements take half the gap on each side, e.g. previous 200, this 600,
                // next 1200 → (200, 300).
                e1 = 0.5d * (elemPositions[n].X - elemPositions[n - 1].X);
                e2 = 0.5d * (elemPositions[n + 1].X - elemPositions[n].X);
            }

            return new Tuple<double, double>(e1, e2);
        }

        /// <summary>
        /// Gets the punching beta factor.
        /// </summary>
        /// <param name="elemPositions">The elem positions.</param>
        /// <param name="elemPos">The elem position.</param>
        /// <param name="job">The job.</param>
        /// <returns>The beta factor.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double GetPunchingBetaFactor(List<ElementPosition> elemPositions, ElementPosition elemPos, DesignJobPlate job)
        {
            // Returns 1.4 whatever positions and job are given.
            return 1.4d;
        }

        /// <summary>
        /// Calcs the face of wall vert reinf.
        /// </summary>
        /// <param name="designJobWall">The design job wall.</param>
        /// <param name="elemPos">The elem position.</param>
        /// <returns>The face of wall proof.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Proof CalcFaceOfWallVertReinf(DesignJobWall designJobWall, ElementPosition elemPos)
        {
            // Checks the vertical wall reinforcement as a tie against the factored vertical load
            // at this element position.
            FaceOfWallProof proof = new FaceOfWallProof();
            SetFaceOfWallProofType(proof, FaceOfWallProofType.VerticalReinf);

            SetFaceBeta1(proof, designJobWall.BetaCoeffs[elemPos].Beta1);
            SetFaceBeta2(proof, designJobWall.BetaCoeffs[elemPos].Beta2);
            SetFaceVed(proof, GetVerticalLoad(designJobWall.ElementPositionResults[elemPos]));
            // The design force uses the larger beta factor, e.g. betas 1.2 and 1.4 with VEd 50
            // give 70.
            WriteWallProofVEdC(proof, Math.Max(GetFaceBeta1(proof), ReadWallProofBeta2(proof)) * ReadWallProofVEd(proof));
            // The concrete resistance and the horizontal diameter are set to NaN because this
            // proof does not use them.
            WriteWallProofVRdC(proof, double.NaN);

            // Vertical reinforcement
            WriteWallProofDReV(proof, GetReinforcementDiameter(ReadJobWallVerticalReinforcement(designJobWall)));
            WriteWallProofDReH(proof, double.NaN);
            WriteWallProofNV(proof, GetBarCount(ReadJobWallVerticalReinforcement(designJobWall)));
            // Bar spacing is the defined spacing plus one bar diameter.
            WriteWallProofSRe(proof, ReadReinforcementDefSpacing1(ReadJobWallVerticalReinforcement(designJobWall)) + GetReinforcementDiameter(ReadJobWallVerticalReinforcement(designJobWall)));
            // AsTot holds the area of one bar, πd²/4, e.g. d = 10 gives about 78.54.
            WriteWallProofAsTot(proof, Math.Pow(GetReinforcementDiameter(ReadJobWallVerticalReinforcement(designJobWall)), 2d) * Math.PI / 4d);
            WriteWallProofZ(proof, ReadJobWallHMin(designJobWall));
            WriteWallProofLTot(proof, ReadJobWallWallLength(designJobWall));
            // Effective steel area is nV · bar area · z · cot 40° / wall length, with cot 40° ≈
            // 1.192.
            WriteWallProofAs(proof, ReadWallProofNV(proof) * ReadWallProofAsTot(proof) * ReadWallProofZ(proof) * CotDegrees(40d) / ReadWallProofLTot(proof));

            // Reinforcement steel
            WriteWallProofFYk(proof, GetJobFyk(designJobWall));
            WriteWallProofGammaS(proof, GetReinforcementMaterialSafetyFactor(designJobWall));
            WriteWallProofFYd(proof, ReadWallProofFYk(proof) / ReadWallProofGammaS(proof));
            // ZLd is the tie capacity As · fyd, and ZRd is what remains of |VEdC| after
            // subtracting it.
            WriteWallProofZLd(proof, ReadWallProofAs(proof) * ReadWallProofFYd(proof));
            WriteWallProofZRd(proof, Math.Abs(ReadWallProofVEdC(proof)) - ReadWallProofZLd(proof));

            SetProofPosition(proof, elemPos);
            // Resistance is ZLd and action is |ZRd|, so utilization grows with the size of the
            // difference either way. For example, VEdC 70 and ZLd 50 give action 20 and
            // utilization 40.
            SetProofResistance(proof, ReadWallProofZLd(proof));
            SetProofAction(proof, Math.Abs(ReadWallProofZRd(proof)));
            SetProofUtilization(proof, this.FindUtilizationValue(GetProofAction(proof), GetProofResistance(proof)));
            SetProofState(proof, this.FindProofState(GetProofUtilization(proof)));

            return proof;
        }

        /// <summary>
        /// Calcs the face of wall hor reinf.
        /// </summary>
        /// <param name="designJobWall">The design job wall.</param>
        /// <param name="elemPos">The elem position.</param>
        /// <returns>The face of wall proof.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Proof CalcFaceOfWallHorReinf(DesignJobWall designJobWall, ElementPosition elemPos)
        {
            // Checks the horizontal wall reinforcement against the larger of two tie forces from a
            // 40° strut model.
            FaceOfWallProof proof = new FaceOfWallProof();
            SetFaceOfWallProofType(proof, FaceOfWallProofType.HorizontalReinf);

            BetaCoefficients betaCoeff = designJobWall.BetaCoeffs[elemPos];
            // A directly supported element gets NaN results and the NotRelevant state, and returns
            // before any material values are read.
            if (betaCoeff.IsDirectlySupported)
            {
                WriteWallProofAsReq(proof, double.NaN);
                SetProofResistance(proof, double.NaN);
                SetProofAction(proof, double.NaN);
                SetProofUtilization(proof, double.NaN);
                SetProofState(proof, ProofState.NotRelevant);
                return proof;
            }

            // Concrete
            WriteWallProofAlphaCc(proof, GetConcreteMaterialReductionFactor(designJobWall));
            WriteWallProofFCk(proof, GetCylinderCompressiveStrength(GetConcreteClassElem(designJobWall)));
            WriteWallProofGammaC(proof, GetConcreteMaterialSafetyFactor(designJobWall));
            // Design concrete strength is alphaCc · fck / gammaC.
            WriteWallProofFCd(proof, ReadWallProofAlphaCc(proof) * ReadWallProofFCk(proof) / ReadWallProofGammaC(proof));

            // Reinforcement steel
            WriteWallProofFYk(proof, GetJobFyk(designJobWall));
            WriteWallProofGammaS(proof, GetReinforcementMaterialSafetyFactor(designJobWall));
            WriteWallProofFYd(proof, ReadWallProofFYk(proof) / ReadWallProofGammaS(proof));

            // Strut width
            WriteWallProofAlphaCw(proof, 1d);
            WriteWallProofZ(proof, ReadJobWallHMin(designJobWall));
            // nu2 = min(1.1 − fck / 500, 1), so fck 30 gives 1.04, and nu1 = 0.75 · nu2 = 0.78.
            WriteWallProofNu2(proof, Math.Min(1.1 - ReadWallProofFCk(proof) / 500d, 1d));
            WriteWallProofNu1(proof, 0.75 * ReadWallProofNu2(proof));
            SetFaceBeta1(proof, designJobWall.BetaCoeffs[elemPos].Beta1);
            SetFaceBeta2(proof, designJobWall.BetaCoeffs[elemPos].Beta2);
            SetFaceVed(proof, GetVerticalLoad(designJobWall.ElementPositionResults[elemPos]));
            WriteWallProofVEdC(proof, Math.Max(GetFaceBeta1(proof), ReadWallProofBeta2(proof)) * ReadWallProofVEd(proof));
            WriteWallProofVRdC(proof, double.NaN);
            // The strut width divides VEdC by the strut capacity per unit width. That capacity is
            // alphaCw · z · nu1 · fcd / (tan 40° + cot 40°), where the sum is about 0.839 + 1.192
            // = 2.031.
            WriteWallProofBw(proof, ReadWallProofVEdC(proof) / (ReadWallProofAlphaCw(proof) * ReadWallProofZ(proof) * ReadWallProofNu1(proof) * ReadWallProofFCd(proof) / (TanDegrees(40d) + CotDegrees(40d))));

            // Wall geometry and reinforcement
            WriteWallProofDReH(proof, GetReinforcementDiameter(ReadJobWallHorizontalReinforcement(designJobWall)));
            WriteWallProofDReV(proof, GetReinforcementDiameter(ReadJobWallVerticalReinforcement(designJobWall)));
            WriteWallProofSRe(proof, ReadReinforcementDefSpacing1(ReadJobWallHorizontalReinforcement(designJobWall)) + GetReinforcementDiameter(ReadJobWallHorizontalReinforcement(designJobWall)));
            WriteWallProofT(proof, ReadJobWallWallThickness(designJobWall));
            WriteWallProofCNom(proof, ReadJobWallConcCoverSide(designJobWall));
            // The inner lever width is the thickness minus both covers, two vertical bar diameters
            // and one horizontal diameter, e.g. 200 − 60 − 20 − 8 = 112.
            WriteWallProofTs(proof, ReadWallProofT(proof) - 2d * ReadWallProofCNom(proof) - 2d * ReadWallProofDReV(proof) - ReadWallProofDReH(proof));

            // Tie forces
            WriteWallProofZ1d(proof, ReadWallProofVEdC(proof) * CotDegrees(40d) * ((ReadWallProofTs(proof) + ReadWallProofT(proof) - ReadWallProofBw(proof)) / (2d * ReadWallProofTs(proof))));
            // Both tie forces scale VEdC · cot 40° by a ratio of ts, t and bw over 2 · ts. Z2d is
            // clamped at zero and Z1d is not.
            WriteWallProofZ2d(proof, Math.Max(0d, ReadWallProofVEdC(proof) * CotDegrees(40d) * ((ReadWallProofTs(proof) - ReadWallProofT(proof) + ReadWallProofBw(proof)) / (2d * ReadWallProofTs(proof)))));

            SetProofPosition(proof, elemPos);
            WriteWallProofNh(proof, GetBarCount(ReadJobWallHorizontalReinforcement(designJobWall)));
            WriteWallProofH(proof, ReadJobWallWallHeight(designJobWall));
            WriteWallProofAsTot(proof, Math.Pow(GetReinforcementDiameter(ReadJobWallHorizontalReinforcement(designJobWall)), 2d) * Math.PI / 4d);
            // Effective horizontal steel area is nh · bar area · z / wall height.
            WriteWallProofAs(proof, ReadWallProofNh(proof) * ReadWallProofAsTot(proof) * ReadWallProofZ(proof) / ReadWallProofH(proof));

            // Resistance is fyd · As, and the action is the larger tie force.
            SetProofResistance(proof, ReadWallProofFYd(proof) * ReadWallProofAs(proof));
            SetProofAction(proof, Math.Max(ReadWallProofZ1d(proof), ReadWallProofZ2d(proof)));
            SetProofUtilization(proof, this.FindUtilizationValue(GetProofAction(proof), GetProofResistance(proof)));
            SetProofState(proof, this.FindProofState(GetProofUtilization(proof)));

            return proof;
        }
    }
}
