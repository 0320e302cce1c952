/*
 * Runs the design checks for the end of a wall, the face of a wall and girder reinforcement. Each
 * check fills a proof object step by step through setter and getter helpers, so later values are
 * read back from the proof rather than held in locals. Every check ends by setting an action, a
 * resistance and a position, then derives a utilization and a state from them. The two wall
 * callers gather the governing proof of each check into a list in a fixed order.
 */
using TelvoZo.Fensanor.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class DesignService
    {
        #region private bridge design methods



        // wall
        #region end of wall

 
        /// <summary>
        /// Tragfähigkeitsnachweis der angehängten Querbewehrung in Position 4
        /// </summary>
        protected Proof CalcEndOfWallReinfPos4(DesignJobWall designJobWall)
        {
            // The check compares half the design shear against the capacity of the Pos4 bars:
            // resistance = n · legs · bar area · fyd, with fyd = fyk / γs. Example: 2 bars, 2
            // legs, d = 10 (area ≈ 78.5), fyd = 435 gives ≈ 136,600.
            SuspReinfSteelProof proof = new SuspReinfSteelProof();

            WriteSteelProofReinfPosition(proof, SuspReinfEndOfWallPosition.Pos4);
            WriteSteelProofFYk(proof, GetJobFyk(designJobWall));
            WriteSteelProofGammaS(proof, GetReinforcementMaterialSafetyFactor(designJobWall));
            WriteSteelProofFYd(proof, ReadSteelProofFYk(proof) / ReadSteelProofGammaS(proof));
            WriteSteelProofN(proof, GetBarCount(ReadJobWallSuspReinfPos4(designJobWall)));
            WriteSteelProofNLegs(proof, GetLegCount(ReadJobWallSuspReinfPos4(designJobWall)));
            WriteSteelProofD(proof, GetReinforcementDiameter(ReadJobWallSuspReinfPos4(designJobWall)));
            WriteSteelProofVEd(proof, ReadJobWallVEdSuspReinfPos4(designJobWall));
            // The action is half of VEd, while AswReq below is computed from the full VEd.
            SetProofAction(proof, 0.5 * ReadSteelProofVEd(proof));
            // First() throws InvalidOperationException when the job has no element positions.
            SetProofPosition(proof, designJobWall.ElementPositions.First());
            WriteSteelProofAswReq(proof, ReadSteelProofVEd(proof) / ReadSteelProofFYd(proof));
            WriteSteelProofAswTot(proof, ReadSteelProofN(proof) * ReadSteelProofNLegs(proof) * FindAreaFromDiameter(ReadSteelProofD(proof)));
            SetProofResistance(proof, ReadSteelProofAswTot(proof) * ReadSteelProofFYd(proof));
            proof.Utilization = FindUtilizationValue(GetProofAction(proof), GetProofResistance(proof));
            SetProofState(proof, FindProofState(proof.Utilization));
            // Spacing has no meaning in this check, so it is marked NaN.
            WriteSteelProofS(proof, double.NaN);

            return proof;
        }


        /// <summary>
        /// Tragfähigkeitsnachweis zur primären Druckdiagonale
        /// </summary>
        protected Proof CalcEndOfWallConcreteStrut(DesignJobWall designJobWall)
        {
            // Checks the primary concrete strut against the wall shear using a strut angle of 45°.
            // At 45° the divisor tan + cot equals 2.
            var proof = new ConcreteStrutEndOfWallProof();

            SetStrutAlphaCw(proof, 1d);
            WriteStrutProofFCk(proof, GetCylinderCompressiveStrength(GetConcreteClassElem(designJobWall)));
            // The factor ν2 is capped at 1, so it falls below 1 only once fck exceeds 50. For fck
            // = 30: 1.1 − 0.06 = 1.04, which is capped to 1, and ν1 = 0.75. For fck = 60: ν2 =
            // 0.98 and ν1 = 0.735.
            SetStrutNu2(proof, MinOf(1.1 - GetStrutFck(proof) / 500d, 1d));
            SetStrutNu1(proof, 0.75 * GetStrutNu2(proof));
            SetStrutWallWidth(proof, GetWallEffRowWidth(designJobWall));

            // With exactly two dowel rows, each row is given half the effective wall width. Any
            // other row count uses the full width.
            if (GetWallDowelRowCount(designJobWall) == 2u)
            {
                SetStrutBw(proof, GetStrutWallWidth(proof) / 2d);
            }
            else
            {
                SetStrutBw(proof, GetStrutWallWidth(proof));
            }

            SetStrutNVert(proof, GetWallDowelRowCount(designJobWall));
            // The total is the number of element positions times the rows per position, for
            // example 3 positions × 2 rows = 6.
            SetStrutNTot(proof, (uint)designJobWall.ElementPositions.Count() * GetStrutNVert(proof));
            SetStrutH(proof, ReadJobWallWallHeight(designJobWall));
            SetStrutHMin(proof, ReadJobWallHMin(designJobWall));
            // The lever arm z is taken from hMin, not from the wall height H set just above.
            SetStrutZ(proof, GetStrutHMin(proof));
            SetStrutAlphaCc(proof, GetConcreteMaterialReductionFactor(designJobWall));
            SetStrutGammaC(proof, GetConcreteMaterialSafetyFactor(designJobWall));
            SetStrutFcd(proof, GetStrutAlphaCc(proof) * GetStrutFck(proof) / GetStrutGammaC(proof));
            // Example: bw = 100, z = 200, ν1 = 0.75, fcd = 17 gives 100 · 200 · 0.75 · 17 / 2 =
            // 127,500.
            SetStrutVRdMax(proof, GetStrutAlphaCw(proof) * GetStrutBw(proof) * GetStrutZ(proof) * GetStrutNu1(proof) * GetStrutFcd(proof) / (TanDegrees(45d) + CotDegrees(45d)));
            SetProofResistance(proof, GetStrutVRdMax(proof));
            SetStrutVEd(proof, GetWallVEd(designJobWall));
            SetProofAction(proof, GetStrutVEd(proof));
            SetProofPosition(proof, designJobWall.ElementPositions.First());
            proof.Utilization = FindUtilizationValue(GetProofAction(proof), GetProofResistance(proof));
            SetProofState(proof, FindProofState(proof.Utilization));

            // The fields this check does not use are set to NaN.
            SetStrutAr(proof, double.NaN);
            SetStrutArl(proof, double.NaN);
            SetStrutCNom(proof, double.NaN);
            SetStrutFyk(proof, double.NaN);
            SetGirderGammaS(proof, double.NaN);
            SetStrutLc(proof, double.NaN);
            SetStrutSMin(proof, double.NaN);
            SetStrutVEdTot(proof, double.NaN);

            return proof;
        }

        #endregion


        #region girder

        /// <summary>
        /// Passes all arguments unchanged to the shared suspension-reinforcement steel check.
        /// </summary>
        protected Proof CalcSuspReinfGirder(DesignJobGirder designJobGirder, double actingLoad, ElementPosition elemPos)
        {
            return EvaluateSuspReinfSteelProof(designJobGirder, actingLoad, elemPos);
        }

        /// <summary>
        /// Checks the horizontal tension that the suspension bars take from the inclined load path.
        /// The horizontal component is the half load times tan α, where α follows from the lever
        /// lengths x and y.
        /// </summary>
        protected Proof CalcLongReinfGirder(DesignJobGirder designJobGirder, double actingLoad, ElementPosition elemPos)
        {
            var proof = new LongReinfGirderProof();
            SetGirderLc(proof, Get_Lc((DowelSystemElement)GetDowelSystemElement(designJobGirder), GetJobIsAcousticBox(designJobGirder)));
            SetGirderDSusp(proof, GetReinforcementDiameter(GetGirderSuspendedReinforcement(designJobGirder)));
            SetGirderNSusp(proof, GetBarCount(GetGirderSuspendedReinforcement(designJobGirder)));
            SetGirderSSusp(proof, ReadReinforcementDefSpacing1(GetGirderSuspendedReinforcement(designJobGirder)));
            SetGirderDab(proof, GetGirderDsAk(designJobGirder));
            // x is half of Lc plus the bar group width: (n − 0.5) diameters, plus (n − 2) spacings
            // when there are more than two bars. Example: Lc = 100, n = 2, d = 10 gives (100 + 15)
            // / 2 = 57.5. With n = 4 and s = 50 it gives (100 + 35 + 100) / 2 = 117.5.
            SetGirderX(proof, (GetGirderLc(proof) + (GetGirderNSusp(proof) - 0.5) * GetGirderDSusp(proof) + (GetGirderNSusp(proof) > 2u ? (GetGirderNSusp(proof) - 2d) * GetGirderSSusp(proof) : 0d)) / 2d);
            SetGirderHD(proof, GetJobGirderHd(designJobGirder));
            SetGirderDab(proof, GetGirderDsAk(designJobGirder));

            // A negative load switches both the edge distance calculation and the cover used from
            // the bottom face to the top face.
            bool isNegativeLoad = actingLoad < 0d;
            SetGirderC1(proof, CalcConcreteEdgeDistance(GetJobActiveSide(designJobGirder), GetJobConcSlabThickness(designJobGirder), GetJobDowelHeightOffset(designJobGirder), GetElementPositionY(elemPos), GetJobGirderHeightOffset(designJobGirder), isNegativeLoad));
            if (isNegativeLoad)
            {
                SetGirderCNom(proof, GetJobConcCoverTop(designJobGirder));
            }
            else
            {
                SetGirderCNom(proof, GetJobConcCoverBottom(designJobGirder));
            }
            // y starts at half the height hd. It subtracts Dab, the cover, the bar diameter and
            // two fixed allowances of 10, and adds the edge distance c1.
            SetGirderY(proof, GetGirderHD(proof) / 2d - GetGirderDab(proof) - 10d + GetGirderC1(proof) - GetGirderCNom(proof) - GetGirderDSusp(proof) - 10d);

            // When y is zero tanAlpha becomes infinite, and when y is negative it changes sign.
            // Both cases carry straight into ZEdHor.
            double tanAlpha = GetGirderX(proof) / GetGirderY(proof);
            SetGirderAlpha(proof, ComputeArctan(tanAlpha) * 180d / Math.PI);
            // Example: a load of 100 with x = 57.5 and y = 115 gives tan α = 0.5 and ZEdHor = 25.
            // A negative load gives a negative tension.
            SetGirderZEdHor(proof, actingLoad / 2d * tanAlpha);
            // Only half of the suspension bar count enters the provided area.
            SetGirderASwTot(proof, GetGirderNSusp(proof) / 2u * FindAreaFromDiameter(GetGirderDSusp(proof)));
            SetGirderFyk(proof, GetJobFyk(designJobGirder));
            SetGirderGammaSCopy(proof, GetReinforcementMaterialSafetyFactor(designJobGirder));
            // fyd is read back through GetGirderGammaS after the value was stored with
            // SetGirderGammaSCopy.
            SetGirderFyd(proof, GetGirderFyk(proof) / GetGirderGammaS(proof));
            SetGirderASwReq(proof, GetGirderZEdHor(proof) / GetGirderFyd(proof));
            SetGirderZRdHor(proof, GetGirderASwTot(proof) * GetGirderFyd(proof));
            SetProofResistance(proof, GetGirderZRdHor(proof));
            // The horizontal tension serves both as the recorded VEd and as the action of the
            // proof.
            SetGirderVEd(proof, GetGirderZEdHor(proof));
            SetProofAction(proof, GetGirderVEd(proof));
            SetProofPosition(proof, elemPos);
            proof.Utilization = FindUtilizationValue(GetProofAction(proof), GetProofResistance(proof));
            SetProofState(proof, FindProofState(proof.Utilization));
            return proof;
        }

        #endregion



        #region Calling design methods

        ///////////////////////////////////////////////////////////////////////
        // CALLERS
        ///////////////////////////////////////////////////////////////////////

        #region wall

        protected List<Proof> PerformDesignFaceOfWall (DesignJobWall designJobWall)
        {
            // Each check keeps one slot holding its governing proof across all element positions.
            List<Proof> proofList = new List<Proof>();
            Proof proof = null;

            FaceOfWallProof proofFaceOfWall1 = new FaceOfWallProof();
            // The slots start with a NegativeInfinity utilization, which lies below every finite
            // utilization. If the job has no element positions, these empty proofs are what gets
            // returned.
            proofFaceOfWall1.Utilization = Double.NegativeInfinity;
            FaceOfWallProof proofFaceOfWall2 = new FaceOfWallProof();
            proofFaceOfWall2.Utilization = Double.NegativeInfinity;
            FaceOfWallProof proofFaceOfWall3 = new FaceOfWallProof();
            proofFaceOfWall3.Utilization = Double.NegativeInfinity;
            SteelProof proofSteel = new SteelProof();
            proofSteel.Utilization = Double.NegativeInfinity;

            foreach (var elemPos in designJobWall.ElementPositions)
            {
                proof = CalcFaceOfWallHorReinf(designJobWall, elemPos);
                // The cast requires DetermineGoverningProof to return a FaceOfWallProof. Any other
                // proof type throws InvalidCastException here.
                proofFaceOfWall1 = (FaceOfWallProof)DetermineGoverningProof(proof, proofFaceOfWall1);

                proof = CalcFaceOfWallStructSafety(designJobWall, elemPos);
                proofFaceOfWall2 = (FaceOfWallProof)DetermineGoverningProof(proof, proofFaceOfWall2);

                proof = CalcFaceOfWallConcreteStrut(designJobWall, elemPos);
                proofFaceOfWall3 = (FaceOfWallProof)DetermineGoverningProof(proof, proofFaceOfWall3);

                // The steel check uses the vertical load stored for this position in
                // ElementPositionResults.
                proof = CalcElementSteelStatic(designJobWall, designJobWall.ElementPositionResults[elemPos].VerticalLoad, elemPos);
                proofSteel = (SteelProof)DetermineGoverningProof(proof, proofSteel);
            }

            // Callers receive four proofs in this order: horizontal reinforcement, structural
            // safety, concrete strut and element steel.
            proofList.Add(proofFaceOfWall1);
            proofList.Add(proofFaceOfWall2);
            proofList.Add(proofFaceOfWall3);
            proofList.Add(proofSteel);

            return proofList;
        }

        protected List<Proof> PerformDesignEndOfWall(DesignJobWall designJobWall)
        {
            // Every end-of-wall check runs once for the whole wall. Each result is passed through
            // DetermineGoverningProof against its empty starting proof, in the same way as the
            // face-of-wall checks.
            List<Proof> proofList = new List<Proof>();
            Proof proof = null;

            SuspReinfSteelProof proofSuspReinfSteel1 = new SuspReinfSteelProof();
            proofSuspReinfSteel1.Utilization = Double.NegativeInfinity;
            SuspReinfSteelProof proofSuspReinfSteel2 = new SuspReinfSteelProof();
            proofSuspReinfSteel2.Utilization = Double.NegativeInfinity;
            SuspReinfSteelProof proofSuspReinfSteel3 = new SuspReinfSteelProof();
            proofSuspReinfSteel3.Utilization = Double.NegativeInfinity;
            SuspReinfSteelProof proofSuspReinfSteel4 = new SuspReinfSteelProof();
            proofSuspReinfSteel4.Utilization = Double.NegativeInfinity;

            SteelProof proofSteel = new SteelProof();
            proofSteel.Utilization = Double.NegativeInfinity;

            ConcreteStrutEndOfWallProof proofCC = new ConcreteStrutEndOfWallProof();
            proofCC.Utilization = Double.NegativeInfinity;

            proof = CalcEndOfWallReinfPos1(designJobWall);
            proofSuspReinfSteel1 = (SuspReinfSteelProof)DetermineGoverningProof(proof, proofSuspReinfSteel1);

            proof = CalcEndOfWallReinfPos2(designJobWall);
            proofSuspReinfSteel2 = (SuspReinfSteelProof)DetermineGoverningProof(proof, proofSuspReinfSteel2);

            proof = CalcEndOfWallReinfPos3(designJobWall);
            proofSuspReinfSteel3 = (SuspReinfSteelProof)DetermineGoverningProof(proof, proofSuspReinfSteel3);

            proof = CalcEndOfWallReinfPos4(designJobWall);
            proofSuspReinfSteel4 = (SuspReinfSteelProof)DetermineGoverningProof(proof, proofSuspReinfSteel4);

            // The element steel check uses the wall's total V_Ed at the first element position.
            // First() throws if the job has no positions.
            proof = CalcElementSteelStatic(designJobWall, designJobWall.V_Ed, designJobWall.ElementPositions.First());
            proofSteel = (SteelProof)DetermineGoverningProof(proof, proofSteel);

            proof = CalcEndOfWallConcreteStrut(designJobWall);
            proofCC = (ConcreteStrutEndOfWallProof)DetermineGoverningProof(proof, proofCC);

            // Callers receive six proofs in this order: suspension reinforcement positions 1 to 4,
            // element steel and concrete strut.
            proofList.Add(proofSuspReinfSteel1);
            proofList.Add(proofSuspReinfSteel2);
            proofList.Add(proofSuspReinfSteel3);
            proofList.Add(proofSuspReinfSteel4);
            proofList.Add(proofSteel);
            proofList.Add(proofCC);

            return proofList;
        }
        #endregion


        #endregion

        #endregion
    }
}
