/*
 * Computes design proofs for a wall element: a concrete strut check and a structural-safety moment
 * check at the wall face for one element position, and three end-of-wall suspension-reinforcement
 * checks. Each method fills a fresh proof object with Write/Set helpers and reads values back with
 * Read/Get helpers, so every value must be written before a later formula reads it. Where a check
 * is computed, action and resistance are stored, FindUtilizationValue derives a utilization from
 * them, and FindProofState turns that utilization into the proof state. Material factors, geometry
 * and loads come from the DesignJobWall, and beta coefficients and results are looked up per
 * ElementPosition.
 */
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class DesignService
    {

        /// <summary>
        /// Checks the compression strut at the wall face for one element position. The check runs
        /// only when the position is not directly supported; otherwise the proof comes back as not
        /// relevant, so callers must expect NaN action, resistance and utilization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Proof CalcFaceOfWallConcreteStrut(DesignJobWall designJobWall, ElementPosition elemPos)
        {
            var result = new FaceOfWallProof();
            SetFaceOfWallProofType(result, FaceOfWallProofType.ConcreteStrut);
            var betaCoeffs = designJobWall.BetaCoeffs[elemPos];

            if (!betaCoeffs.IsDirectlySupported)
            {
                WriteWallProofAlphaCc(result, GetConcreteMaterialReductionFactor(designJobWall));
                WriteWallProofFCk(result, GetCylinderCompressiveStrength(GetConcreteClassElem(designJobWall)));
                WriteWallProofGammaC(result, GetConcreteMaterialSafetyFactor(designJobWall));
                // Design concrete strength fcd = alphaCc * fck / gammaC reads back the three
                // values just written, so those writes must come first; for example 1.0 * 30 / 1.5
                // gives 20.
                WriteWallProofFCd(result, ReadWallProofAlphaCc(result) * ReadWallProofFCk(result) / ReadWallProofGammaC(result));
                WriteWallProofZ(result, ReadJobWallHMin(designJobWall));
                WriteWallProofT(result, ReadJobWallWallThickness(designJobWall));
                // With fck = 30 the first argument is 1.1 - 0.06 = 1.04, passed to MinOf together
                // with 1; nu1 is then 0.75 times whatever nu2 holds.
                WriteWallProofNu2(result, MinOf(1.1 - ReadWallProofFCk(result) / 500d, 1d));
                WriteWallProofNu1(result, 0.75 * ReadWallProofNu2(result));
                WriteWallProofAlphaCw(result, 1d);
                SetFaceBeta1(result, betaCoeffs.Beta1);
                SetFaceBeta2(result, betaCoeffs.Beta2);
                SetFaceVed(result, GetVerticalLoad(designJobWall.ElementPositionResults[elemPos]));
                WriteWallProofBw(result, ReadWallProofT(result));
                // Design action on the strut: the beta coefficient chosen by PickLarger from beta1
                // and beta2, multiplied by the vertical load stored just before.
                WriteWallProofVEdC(result, PickLarger(GetFaceBeta1(result), ReadWallProofBeta2(result)) * ReadWallProofVEd(result));
                // Strut resistance uses a fixed strut angle of 40 degrees: tan 40 + cot 40 is
                // about 0.839 + 1.192 = 2.031, so VRdC = bw * alphaCw * z * nu1 * fcd / 2.031.
                WriteWallProofVRdC(result, ReadWallProofBw(result) * (ReadWallProofAlphaCw(result) * ReadWallProofZ(result) * ReadWallProofNu1(result) * ReadWallProofFCd(result) / (TanDegrees(40d) + CotDegrees(40d))));

                // The generic action and resistance mirror VEdC and VRdC so the shared utilization
                // and state helpers rate this proof like the others.
                SetProofPosition(result, elemPos);
                SetProofResistance(result, ReadWallProofVRdC(result));
                SetProofAction(result, ReadWallProofVEdC(result));
                SetProofUtilization(result, FindUtilizationValue(GetProofAction(result), GetProofResistance(result)));
                SetProofState(result, FindProofState(GetProofUtilization(result)));
            }
            else
            {
                // NaN marks the figures as absent rather than zero, and the state NotRelevant
                // records that a directly supported position has no strut to check.
                SetProofResistance(result, double.NaN);
                SetProofAction(result, double.NaN);
                SetProofUtilization(result, double.NaN);
                SetProofState(result, ProofState.NotRelevant);
            }

            return result;
        }


        /// <summary>
        /// Checks structural safety at the wall face as a moment comparison: the acting moment MSd
        /// from the vertical load against a resisting moment MRd built from the vertical
        /// reinforcement's tension and the concrete strut.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Proof CalcFaceOfWallStructSafety(DesignJobWall designJobWall, ElementPosition elemPos)
        {
            var result = new FaceOfWallProof();
            SetFaceOfWallProofType(result, FaceOfWallProofType.StructSafety);

            WriteWallProofFYk(result, GetJobFyk(designJobWall));
            WriteWallProofGammaS(result, GetReinforcementMaterialSafetyFactor(designJobWall));
            // Steel design strength fyd = fyk / gammaS, e.g. 500 / 1.15 ≈ 434.8.
            WriteWallProofFYd(result, ReadWallProofFYk(result) / ReadWallProofGammaS(result));

            WriteWallProofDReV(result, GetReinforcementDiameter(ReadJobWallVerticalReinforcement(designJobWall)));
            // Bar spacing is the defined spacing plus one bar diameter.
            WriteWallProofSRe(result, ReadReinforcementDefSpacing1(ReadJobWallVerticalReinforcement(designJobWall)) + GetReinforcementDiameter(ReadJobWallVerticalReinforcement(designJobWall)));
            // Area of one bar of diameter d, d² * pi / 4; for d = 10 this is about 78.5.
            WriteWallProofAsTot(result, Power(GetReinforcementDiameter(ReadJobWallVerticalReinforcement(designJobWall)), 2d) * Math.PI / 4d);
            WriteWallProofNV(result, GetBarCount(ReadJobWallVerticalReinforcement(designJobWall)));
            WriteWallProofLTot(result, ReadJobWallWallLength(designJobWall));
            WriteWallProofZ(result, ReadJobWallHMin(designJobWall));
            // Reinforcement area per unit wall length: nV bars of that area, times lever arm z and
            // cot 40 degrees, divided by the wall length.
            WriteWallProofAs(result, ReadWallProofNV(result) * ReadWallProofAsTot(result) * ReadWallProofZ(result) * CotDegrees(40d) / ReadWallProofLTot(result));

            // The concrete values are recomputed here as in the strut check, since this proof
            // object starts empty and later formulas read them from it.
            WriteWallProofAlphaCc(result, GetConcreteMaterialReductionFactor(designJobWall));
            WriteWallProofFCk(result, GetCylinderCompressiveStrength(GetConcreteClassElem(designJobWall)));
            WriteWallProofGammaC(result, GetConcreteMaterialSafetyFactor(designJobWall));
            WriteWallProofFCd(result, ReadWallProofAlphaCc(result) * ReadWallProofFCk(result) / ReadWallProofGammaC(result));
            WriteWallProofT(result, ReadJobWallWallThickness(designJobWall));
            WriteWallProofNu2(result, MinOf(1.1 - ReadWallProofFCk(result) / 500d, 1d));
            WriteWallProofNu1(result, 0.75 * ReadWallProofNu2(result));
            WriteWallProofAlphaCw(result, 1d);

            SetFaceBeta1(result, designJobWall.BetaCoeffs[elemPos].Beta1);
            SetFaceBeta2(result, designJobWall.BetaCoeffs[elemPos].Beta2);
            SetFaceVed(result, GetVerticalLoad(designJobWall.ElementPositionResults[elemPos]));
            WriteWallProofVEdC(result, PickLarger(GetFaceBeta1(result), ReadWallProofBeta2(result)) * ReadWallProofVEd(result));
            // No strut resistance belongs to this proof; NaN leaves the field explicitly empty.
            WriteWallProofVRdC(result, double.NaN);

            WriteWallProofCNom(result, ReadJobWallConcCoverSide(designJobWall));
            // Width between the reinforcement layers: thickness less both covers and one bar
            // diameter, e.g. 200 - 2*30 - 10 = 130.
            WriteWallProofTs(result, ReadWallProofT(result) - 2d * ReadWallProofCNom(result) - ReadWallProofDReV(result));
            WriteWallProofE(result, GetJointWidth(designJobWall));
            // ZLd is the tensile capacity of the reinforcement and ZRd the part of |VEdC| it does
            // not cover; e.g. ZLd = 100 and VEdC = 150 give ZRd = 50, leaving ZLd - ZRd = 50.
            WriteWallProofZLd(result, ReadWallProofAs(result) * ReadWallProofFYd(result));
            WriteWallProofZRd(result, AbsoluteValue(ReadWallProofVEdC(result)) - ReadWallProofAs(result) * ReadWallProofFYd(result));
            // Required strut width: the strut check's resistance formula solved for bw with VEdC
            // in place of the resistance, i.e. the width at which the strut is exactly used up.
            WriteWallProofBw(result, ReadWallProofVEdC(result) / (ReadWallProofAlphaCw(result) * ReadWallProofZ(result) * ReadWallProofNu1(result) * ReadWallProofFCd(result) / (TanDegrees(40d) + CotDegrees(40d))));

            var betaCoeffs = designJobWall.BetaCoeffs[elemPos];
            // Both branches take the net tension (ZLd - ZRd) over half of ts; a directly supported
            // position adds the net tension over half of t, otherwise VEdC acts over half of what
            // remains of t after the required strut width bw.
            if (betaCoeffs.IsDirectlySupported)
            {
                WriteWallProofMRd(result, (ReadWallProofZLd(result) - ReadWallProofZRd(result)) * (ReadWallProofTs(result) / 2d) + (ReadWallProofZLd(result) - ReadWallProofZRd(result)) * (ReadWallProofT(result) / 2d));
            }
            else
            {
                WriteWallProofMRd(result, (ReadWallProofZLd(result) - ReadWallProofZRd(result)) * (ReadWallProofTs(result) / 2d) + ReadWallProofVEdC(result) * ((ReadWallProofT(result) - ReadWallProofBw(result)) / 2d));
            }

            // Acting moment: the vertical load times half of the wall thickness plus the joint
            // width e.
            WriteWallProofMSd(result, ReadWallProofVEd(result) * ((ReadWallProofT(result) + ReadWallProofE(result)) / 2d));

            SetProofAction(result, ReadWallProofMSd(result));
            SetProofResistance(result, ReadWallProofMRd(result));
            // When the uncovered part exceeds the reinforcement capacity (e.g. ZLd = 100, VEdC =
            // 250, ZRd = 150), the moment comparison is skipped and utilization is set to infinity
            // before FindProofState rates it.
            if (AbsoluteValue(ReadWallProofZRd(result)) > ReadWallProofZLd(result))
                SetProofUtilization(result, double.PositiveInfinity);
            else
                SetProofUtilization(result, FindUtilizationValue(GetProofAction(result), GetProofResistance(result)));
            SetProofState(result, FindProofState(GetProofUtilization(result)));
            SetProofPosition(result, elemPos);
            return result;
        }

        /// <summary>
        /// Position 1 is built by EvaluateSuspReinfSteelProof with a zero value and null; only the
        /// position tag and S, set to NaN, are overwritten afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Proof CalcEndOfWallReinfPos1(DesignJobWall designJobWall)
        {
            var result = EvaluateSuspReinfSteelProof(designJobWall, 0d, null);
            WriteSteelProofReinfPosition(result, SuspReinfEndOfWallPosition.Pos1);
            WriteSteelProofS(result, double.NaN);
            return result;
        }

        /// <summary>
        /// Checks the end-of-wall suspension reinforcement at position 2 as a steel tension check:
        /// the stored load VEd against the provided steel area times fyd.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Proof CalcEndOfWallReinfPos2(DesignJobWall designJobWall)
        {
            var result = new SuspReinfSteelProof();

            WriteSteelProofReinfPosition(result, SuspReinfEndOfWallPosition.Pos2);
            WriteSteelProofFYk(result, GetJobFyk(designJobWall));
            WriteSteelProofGammaS(result, GetReinforcementMaterialSafetyFactor(designJobWall));
            WriteSteelProofFYd(result, ReadSteelProofFYk(result) / ReadSteelProofGammaS(result));
            WriteSteelProofN(result, GetBarCount(ReadJobWallSuspReinfPos2(designJobWall)));
            WriteSteelProofNLegs(result, GetLegCount(ReadJobWallSuspReinfPos2(designJobWall)));
            WriteSteelProofD(result, GetReinforcementDiameter(ReadJobWallSuspReinfPos2(designJobWall)));
            WriteSteelProofVEd(result, ReadJobWallVEdSuspReinfPos2(designJobWall));

            SetProofAction(result, ReadSteelProofVEd(result));
            // The proof is tied to the first element position; LINQ's First throws
            // InvalidOperationException when the wall has none.
            SetProofPosition(result, designJobWall.ElementPositions.First());
            // The required area VEd / fyd is only stored; the rating uses the provided area, n
            // bars times legs per bar times the area FindAreaFromDiameter gives for d.
            WriteSteelProofAswReq(result, ReadSteelProofVEd(result) / ReadSteelProofFYd(result));
            WriteSteelProofAswTot(result, ReadSteelProofN(result) * ReadSteelProofNLegs(result) * FindAreaFromDiameter(ReadSteelProofD(result)));
            SetProofResistance(result, ReadSteelProofAswTot(result) * ReadSteelProofFYd(result));
            SetProofUtilization(result, FindUtilizationValue(GetProofAction(result), GetProofResistance(result)));
            SetProofState(result, FindProofState(GetProofUtilization(result)));
            // S plays no part in this check and is set to NaN.
            WriteSteelProofS(result, double.NaN);
            return result;
        }

        /// <summary>
        /// Same steps as position 2, reading the position-3 reinforcement and load instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Proof CalcEndOfWallReinfPos3(DesignJobWall designJobWall)
        {
            var result = new SuspReinfSteelProof();

            WriteSteelProofReinfPosition(result, SuspReinfEndOfWallPosition.Pos3);
            WriteSteelProofFYk(result, GetJobFyk(designJobWall));
            WriteSteelProofGammaS(result, GetReinforcementMaterialSafetyFactor(designJobWall));
            WriteSteelProofFYd(result, ReadSteelProofFYk(result) / ReadSteelProofGammaS(result));
            WriteSteelProofN(result, GetBarCount(ReadJobWallSuspReinfPos3(designJobWall)));
            WriteSteelProofNLegs(result, GetLegCount(ReadJobWallSuspReinfPos3(designJobWall)));
            WriteSteelProofD(result, GetReinforcementDiameter(ReadJobWallSuspReinfPos3(designJobWall)));
            WriteSteelProofVEd(result, ReadJobWallVEdSuspReinfPos3(designJobWall));

            SetProofAction(result, ReadSteelProofVEd(result));
            SetProofPosition(result, designJobWall.ElementPositions.First());
            WriteSteelProofAswReq(result, ReadSteelProofVEd(result) / ReadSteelProofFYd(result));
            WriteSteelProofAswTot(result, ReadSteelProofN(result) * ReadSteelProofNLegs(result) * FindAreaFromDiameter(ReadSteelProofD(result)));
            SetProofResistance(result, ReadSteelProofAswTot(result) * ReadSteelProofFYd(result));
            SetProofUtilization(result, FindUtilizationValue(GetProofAction(result), GetProofResistance(result)));
            SetProofState(result, FindProofState(GetProofUtilization(result)));
            WriteSteelProofS(result, double.NaN);
            return result;
        }
    }
}
