/*
 * Runs the EN design checks for a dowel-system element joint and picks, for each check, the
 * governing result over all element positions of a job. DetermineProofs is the entry point. It
 * chooses a plate, wall or girder routine from the element's runtime type, its active side and the
 * installation type. Each plate routine loops over job.ElementPositions and reads that position's
 * vertical load from job.ElementPositionResults. It runs a fixed set of proof calculations and
 * folds each result into a per-kind accumulator through DetermineGoverningProof. The
 * shear-reinforcement proof writes clamped spacings back into the job's reinforcement objects, so
 * later positions and callers see the reduced values.
 */
using TelvoZo.Fensanor.Entities;
using System;
using System.Collections.Generic;
namespace TelvoZo.Fensanor.Calculation
{
    /// <summary>
    /// Design service for EN checks; the utilization limit passed to the constructor is handed to
    /// the base class, which also supplies the shared calculation helpers used below.
    /// </summary>
    public class EnDesignService : EnDesignServiceBase
    {
        /// <summary>
        /// Only forwards allowedUtil to the base constructor; this class keeps no state of its own.
        /// </summary>
        public EnDesignService(double allowedUtil) : base(allowedUtil)
        {
        }

        /// <summary>
        /// Calculates the centre of gravity of the reinforcement bars (inner lever arm) and 
        /// the vertical distance of centre of gravity of the bars from 
        /// the outer layer of the concrete.
        /// </summary>
        /// <param name="isoCountryCode">The country in ISO code</param>
        /// <param name="c_nom">Nominal concrete cover of the concrete</param>
        /// <param name="d">Effective depth of the concrete cross-section.</param>
        /// <param name="d_q">Diameter of the shear reinforcement in mm</param>
        /// <param name="c_vi">Vertical distance of centre of gravity of the bars from the outer layer of the concrete</param>
        /// <param name="z">Centre of gravity of the reinforcement bars (inner lever arm)</param>
        public static void CalcShearReinfLeverArm(string isoCountryCode, double c_nom, double d, double d_q, out double c_vi, out double z)
        {
            // Only the exact string "DE" takes this branch; any other code, including lower case
            // or null, falls to the simpler rule below. Example: c_nom = 30, d_q = 10, d = 200
            // gives c_vi = 40 and candidates 0.9·200 = 180, 200 − 40 − 30 = 130 and 200 − 80 =
            // 120. The result is z = min(180, max(130, 120)) = 130.
            if (isoCountryCode == "DE")
            {
                // The bar centroid is taken at cover plus one full shear-bar diameter from the
                // outer concrete face.
                c_vi = c_nom + d_q;
                // The lever arm is capped at 0.9·d, and otherwise takes the larger of the two
                // reductions of d, so the smaller cover-based deduction wins.
                z = Math.Min(0.9 * d, Math.Max(d - c_vi - 30, d - 2 * c_vi));
            }
            else
            {
                // Outside the "DE" rule no centroid distance is defined, so callers receive NaN;
                // with d = 200 the lever arm becomes 0.9·200 = 180.
                c_vi = double.NaN;
                z = 0.9 * d;
            }
        }

        /// <summary>
        /// Performs the design of the element for the given installation type
        /// and returns the governing proofs.
        /// </summary>
        /// <param name="job">Design job of element or girder</param>
        /// <param name="d">Installation location of element</param>
        internal List<Proof> DetermineProofs(DesignJob job, ElemSideInstallType d)
        {
            // Cleared on every call because only the right-side Sollabex branch sets it to true;
            // without this reset, a job that earlier went through that branch would keep the flag
            // for an unrelated element.
            job.IsAcousticBox = false;

            // The element type is tested with "is" in this order, and the first matching branch
            // decides the routine.
            if (job.DowelSystemElement is FensanorElement)
            {
                switch (d)
                {
                    case ElemSideInstallType.Plate:
                        // The job is cast to the subtype that matches the installation type; a job
                        // of a different subtype makes the cast throw InvalidCastException.
                        return PerformFensanorElementDesign_Plate((DesignJobPlate)job);
                    case ElemSideInstallType.FaceOfWall:
                        // Wall installations go to the same wall routines for every element type;
                        // only plate and girder use element-specific routines.
                        return PerformDesignFaceOfWall((DesignJobWall)job);
                    case ElemSideInstallType.EndOfWall:
                        return PerformDesignEndOfWall((DesignJobWall)job);
                    case ElemSideInstallType.Girder:
                        return PerformFensanorElementDesignGirder((DesignJobGirder)job);
                }
            }
            else if (job.DowelSystemElement is EgcodubelElement)
            {
                switch (d)
                {
                    case ElemSideInstallType.Plate:
                        return PerformEgcodubelElementDesign_Plate((DesignJobPlate)job);
                    case ElemSideInstallType.FaceOfWall:
                        return PerformDesignFaceOfWall((DesignJobWall)job);
                    case ElemSideInstallType.EndOfWall:
                        return PerformDesignEndOfWall((DesignJobWall)job);
                    case ElemSideInstallType.Girder:
                        return PerformEgcodubelElementDesignGirder((DesignJobPlate)job);
                }
            }
            else if (job.DowelSystemElement is SollabexElement && job.ActiveSide == ElementSide.Left)
            {
                switch (d)
                {
                    case ElemSideInstallType.Plate:
                        return PerformSollabexElementDesign_Plate((DesignJobPlate)job);
                    case ElemSideInstallType.FaceOfWall:
                        return PerformDesignFaceOfWall((DesignJobWall)job);
                    case ElemSideInstallType.EndOfWall:
                        return PerformDesignEndOfWall((DesignJobWall)job);
                    case ElemSideInstallType.Girder:
                        // No girder design exists for this element, so the switch exits and the
                        // method reaches the final return null.
                        break;
                }
            }
            else if (job.DowelSystemElement is SollabexLightElement && job.ActiveSide == ElementSide.Left)
            {
                // The optional loop reinforcement decides which plate routine runs; the wall cases
                // are the same in both switches.
                if (!job.HasOptionalLoopReinforcement)
                {
                    switch (d)
                    {
                        case ElemSideInstallType.Plate:
                            return PerformSollabexLightElementWithoutLoopDesign_Plate((DesignJobPlate)job);
                        case ElemSideInstallType.FaceOfWall:
                            return PerformDesignFaceOfWall((DesignJobWall)job);
                        case ElemSideInstallType.EndOfWall:
                            return PerformDesignEndOfWall((DesignJobWall)job);
                        case ElemSideInstallType.Girder:
                            // As for the other Sollabex girder case, this leaves the switch and
                            // ends in return null.
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (d)
                    {
                        case ElemSideInstallType.Plate:
                            return PerformSollabexLightElementWithLoopDesign_Plate((DesignJobPlate)job);
                        case ElemSideInstallType.FaceOfWall:
                            return PerformDesignFaceOfWall((DesignJobWall)job);
                        case ElemSideInstallType.EndOfWall:
                            return PerformDesignEndOfWall((DesignJobWall)job);
                        case ElemSideInstallType.Girder:
                            break;
                        default:
                            break;
                    }
                }
            }
            else if ((job.DowelSystemElement is SollabexElement || job.DowelSystemElement is SollabexLightElement) && job.ActiveSide == ElementSide.Right)
            {
                // Set before dispatch so the wall and girder routines called below can read the
                // flag on the job.
                job.IsAcousticBox = true;
                switch (d)
                {
                    case ElemSideInstallType.Plate:
                        return PerformSollabexElementDesignAcousticBox_Plate((DesignJobPlate)job);
                    case ElemSideInstallType.FaceOfWall:
                        return PerformDesignFaceOfWall((DesignJobWall)job);
                    case ElemSideInstallType.EndOfWall:
                        return PerformDesignEndOfWall((DesignJobWall)job);
                    case ElemSideInstallType.Girder:
                        // For either element type on the right side, the girder case uses the
                        // Sollabex girder routine with a plate-type job.
                        return PerformSollabexElementDesignGirder((DesignJobPlate)job);
                }
            }

            // Reached for an unmatched element type, a Sollabex or Sollabex-light element on a
            // side other than left or right, a girder case that has no routine, or any
            // installation value no switch lists; callers receive null and not an empty list.
            return null;
        }

        /// <summary>
        /// Builds one shear-reinforcement proof for a single element position. It derives the
        /// effective depth and lever arm, then the strut capacity V_Rd_max. It picks maximum bar
        /// spacings from the load level and clamps the job's spacings to them. It computes the
        /// steel capacity V_Rd_s, and the resistance is the smaller of the two capacities. It reads
        /// job.ShearReinforcement and job.ShearSuspendedReinforcement, so callers only call it when
        /// shear reinforcement is present.
        /// </summary>
        private EnConcreteShearReinfProof PerformConcreteShearReinfProofEn(DesignJobPlate job, double action, ElementPosition position)
        {
            var proof = new EnConcreteShearReinfProof
            {
                H = job.ConcSlabThickness,
                D_q = job.ShearReinforcement.Diameter,
                C_nom = job.ConcCoverTop
            };

            // Effective depth is thickness minus top cover, one shear-bar diameter and half the
            // suspended-bar diameter. Example: h = 250, c_nom = 30, d_q = 10, suspended diameter
            // 12 gives d = 250 − 30 − 10 − 6 = 204.
            proof.D = proof.H - proof.C_nom - proof.D_q - job.ShearSuspendedReinforcement.Diameter / 2d;

            // The job's country code selects the lever-arm rule; for a code other than "DE", C_vi
            // is stored as NaN.
            CalcShearReinfLeverArm(job.IsoCountryCode, proof.C_nom, proof.D, proof.D_q, out var c_vi, out var z);
            proof.C_vi = c_vi;
            proof.Z = z;

            var influenceLength = FindElementInfluenceWidth(job.ElementPositions, position, job.JointLength);
            // The effective width is the sum of the two parts returned for this position, computed
            // from all positions and the joint length.
            proof.E = influenceLength.Item1 + influenceLength.Item2;

            proof.Phi = job.CompressiveStrutAngle;
            // The strut angle is converted to radians before Math.Tan; cot θ is taken as 1/tan θ,
            // so an angle whose tangent is zero would make cot θ infinite.
            var tanTheta = Math.Tan(FindAngleInRad(proof.Phi));
            var cotTheta = 1d / tanTheta;

            proof.F_ck = job.ConcreteClassElem.CharCylinderCompressiveStrength;
            // Example: f_ck = 30 gives 1.1 − 0.06 = 1.04, capped to 1; f_ck = 60 gives 1.1 − 0.12
            // = 0.98.
            proof.Nu_2 = Math.Min(1d, 1.1 - proof.F_ck / 500d);
            proof.Nu_1 = job.ShearCrackRedFactor * proof.Nu_2;
            proof.Alpha_cw = job.CompStrutStressFactor;
            proof.Alpha_cc = job.ConcreteMaterialReductionFactor;
            proof.Gamma_c = job.ConcreteMaterialSafetyFactor;
            // Example: α_cc = 1.0, f_ck = 30 and γ_c = 1.5 give f_cd = 20.
            proof.F_cd = proof.Alpha_cc * proof.F_ck / proof.Gamma_c;
            // The strut capacity scales with width times lever arm and is divided by cot θ + tan
            // θ; with θ = 45° that divisor is 2.
            proof.V_Rd_max = proof.Alpha_cw * proof.E * proof.Z * proof.Nu_1 * proof.F_cd / (cotTheta + tanTheta);
            // The load is taken as an absolute value here, while the signed action is what goes
            // into the utilization below.
            proof.V_Ed = Math.Abs(action);

            // The ratio of load to strut capacity chooses one of three spacing tiers: below 0.3,
            // from 0.3 up to 0.6, and above 0.6. Concrete with f_ck above 50 uses the tighter
            // limits in each tier.
            if (proof.V_Ed < 0.3 * proof.V_Rd_max)
            {
                // Example: h = 250, f_ck = 30 gives S_t_max = min(800, 250) = 250 and S_l_max =
                // min(300, 0.7·250) = 175.
                proof.S_t_max = proof.F_ck > 50d ? Math.Min(600d, proof.H) : Math.Min(800d, proof.H);
                proof.S_l_max = proof.F_ck > 50d ? Math.Min(200d, 0.7 * proof.H) : Math.Min(300d, 0.7 * proof.H);
            }
            else if (proof.V_Ed <= 0.6 * proof.V_Rd_max)
            {
                proof.S_t_max = proof.F_ck > 50d ? Math.Min(400d, proof.H) : Math.Min(600d, proof.H);
                proof.S_l_max = proof.F_ck > 50d ? Math.Min(200d, 0.5 * proof.H) : Math.Min(300d, 0.5 * proof.H);
            }
            else
            {
                proof.S_t_max = proof.F_ck > 50d ? Math.Min(400d, proof.H) : Math.Min(600d, proof.H);
                // In the highest tier the longitudinal limit does not depend on f_ck; for h = 250
                // it is min(200, 62.5) = 62.5.
                proof.S_l_max = Math.Min(200d, 0.25 * proof.H);
            }

            // The longitudinal spacing is the job's Spacing_1 plus one shear-bar diameter.
            proof.S_l = job.ShearReinforcement.Spacing_1 + job.ShearReinforcement.Diameter;

            // When the limit is exceeded, the proof spacing is set to the limit and Spacing_1 on
            // the job is rewritten to match. The change persists, so later positions in the same
            // loop, and anything reading the job afterwards, use the reduced spacing.
            if (proof.S_l > proof.S_l_max)
            {
                proof.S_l = proof.S_l_max;
                job.ShearReinforcement.Spacing_1 = proof.S_l - job.ShearReinforcement.Diameter;
            }

            // The transverse spacing is Spacing_2 plus two suspended-bar diameters plus one
            // shear-bar diameter.
            proof.S_t = job.ShearSuspendedReinforcement.Spacing_2 + 2u * job.ShearSuspendedReinforcement.Diameter + job.ShearReinforcement.Diameter;

            if (proof.S_t > proof.S_t_max)
            {
                proof.S_t = proof.S_t_max;
                // As with Spacing_1, the job's Spacing_2 is overwritten so that recomputing S_t
                // from it gives exactly S_t_max.
                job.ShearSuspendedReinforcement.Spacing_2 = proof.S_t_max - 2u * job.ShearSuspendedReinforcement.Diameter - job.ShearReinforcement.Diameter;
            }

            // The bar count within width E uses the possibly clamped Spacing_2 plus three
            // suspended-bar diameters and is rounded down. Convert.ToUInt32 throws
            // OverflowException for negative or infinite quotients, for example when that divisor
            // is zero. Example: E = 1000 with Spacing_2 = 150 and diameter 12 gives
            // floor(1000/186) = 5.
            proof.N_q = Convert.ToUInt32(Math.Floor(proof.E / (job.ShearSuspendedReinforcement.Spacing_2 + 3u * job.ShearSuspendedReinforcement.Diameter)));
            proof.A_sw = proof.N_q * FindAreaFromDiameter(proof.D_q);
            proof.F_yk = job.YieldStrength;
            proof.Gamma_s = job.ReinforcementMaterialSafetyFactor;
            proof.F_yd = proof.F_yk / proof.Gamma_s;
            // The steel capacity is (A_sw / S_l) · z · f_yd · cot θ.
            proof.V_Rd_s = proof.A_sw / proof.S_l * proof.Z * proof.F_yk / proof.Gamma_s * cotTheta;
            // This is the same formula solved for A_sw with V_Rd_s set equal to V_Ed; it gives the
            // bar area needed at the current spacing and lever arm.
            proof.A_sw_req = proof.V_Ed * proof.S_l / (proof.Z * proof.F_yd * cotTheta);

            proof.Action = action;
            // The resistance is the smaller of the steel and strut capacities, so either can
            // govern.
            proof.V_Rd_c = Math.Min(proof.V_Rd_s, proof.V_Rd_max);
            proof.Resistance = proof.V_Rd_c;

            // The utilization uses the signed action, not the absolute V_Ed, and the proof state
            // is derived from that utilization.
            proof.Utilization = FindUtilizationValue(proof.Action, proof.Resistance);
            proof.ProofState = FindProofState(proof.Utilization);
            proof.Position = position;

            return proof;
        }

        /// <summary>
        /// Plate design for a FensanorElement. Each position is checked for punching, shear without
        /// reinforcement, shear with longitudinal reinforcement and steel strength. The
        /// shear-reinforcement proof is also run for each position when the job has shear
        /// reinforcement.
        /// </summary>
        private List<Proof> PerformFensanorElementDesign_Plate(DesignJobPlate job)
        {
            var proofs = new List<Proof>();
            Proof proof;

            // Each accumulator starts as a placeholder with utilization negative infinity, below
            // any real utilization. With an empty ElementPositions list the loop never runs and
            // these placeholders are what gets returned.
            EnConcretePunchingProof proofCheckConcPunchEn = new EnConcretePunchingProof { Utilization = double.NegativeInfinity };
            EnConcreteShearReinfProof proofCheckConcShearReinfEn = new EnConcreteShearReinfProof { Utilization = double.NegativeInfinity };
            EnConcreteNoReinfProof proofCheckConcShearNoReinfEn = new EnConcreteNoReinfProof { Utilization = double.NegativeInfinity };
            EnConcreteLongReinfProof proofConcreteSlabLongReinfEn = new EnConcreteLongReinfProof { Utilization = double.NegativeInfinity };
            SteelProof proofCheckSteelEn = new SteelProof { Utilization = double.NegativeInfinity };

            // Checked once before the loop because PerformConcreteShearReinfProofEn reads
            // job.ShearReinforcement without a null check.
            bool hasShearReinformcement = job.ShearReinforcement != null;
            // Reassigned on every pass from the result stored for that position; the NaN start
            // value is never used in a calculation.
            double totalVerticalLoad = double.NaN;

            //Performing proof for each element position
            for (int i = 0; i < job.ElementPositions.Count; i++)
            {
                //Determining the corresponding total vertical load action
                totalVerticalLoad = job.ElementPositionResults[job.ElementPositions[i]].VerticalLoad;

                //Calc punching shear EN
                proof = CalcEnElemConcPunchCapacity(job, totalVerticalLoad, job.ElementPositions[i]);
                // The running governing punching proof is replaced by whatever
                // DetermineGoverningProof returns; the cast requires that result to be an
                // EnConcretePunchingProof.
                proofCheckConcPunchEn = (EnConcretePunchingProof)DetermineGoverningProof(proof, proofCheckConcPunchEn);

                if (hasShearReinformcement)
                {
                    // Calc shear reinforcement EN
                    proof = PerformConcreteShearReinfProofEn(job, totalVerticalLoad, job.ElementPositions[i]);
                    // The shear-reinforcement proof can change Spacing_1 and Spacing_2 on the job,
                    // and later positions in this loop see those values.
                    proofCheckConcShearReinfEn = (EnConcreteShearReinfProof)DetermineGoverningProof(proof, proofCheckConcShearReinfEn);
                }

                // Calc concrete without retinforcement EN
                proof = CalcEnElemConcShearCapacityNoReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckConcShearNoReinfEn = (EnConcreteNoReinfProof)DetermineGoverningProof(proof, proofCheckConcShearNoReinfEn);

                // Calc concrete with retinforcement ON
                proof = CalcEnElemConcShearCapacityLongReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofConcreteSlabLongReinfEn = (EnConcreteLongReinfProof)DetermineGoverningProof(proof, proofConcreteSlabLongReinfEn);

                //Steel strength
                proof = CalcElementSteelStatic(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckSteelEn = (SteelProof)DetermineGoverningProof(proof, proofCheckSteelEn);
            }

            // The shear-reinforcement proof is included only when it was calculated, and it is
            // placed first in the list.
            if (hasShearReinformcement)
            {
                proofs.Add(proofCheckConcShearReinfEn);
            }

            // Steel always goes in the list, before the concrete shear results.
            proofs.Add(proofCheckSteelEn);

            // A governing punching utilization of positive infinity makes the list carry the two
            // slab shear proofs in its place. Any other value, including the negative-infinity
            // placeholder when there are no positions, keeps the punching proof.
            if (proofCheckConcPunchEn.Utilization != double.PositiveInfinity)
            {
                proofs.Add(proofCheckConcPunchEn);
            }
            else
            {
                proofs.Add(proofConcreteSlabLongReinfEn);
                proofs.Add(proofCheckConcShearNoReinfEn);
            }

            return proofs;
        }

        /// <summary>
        /// Plate design for an EgcodubelElement. It runs the same four checks as the other plate
        /// routines, without a shear-reinforcement proof, and adds a concrete edge proof for each
        /// position.
        /// </summary>
        private List<Proof> PerformEgcodubelElementDesign_Plate(DesignJobPlate job)
        {
            var proofs = new List<Proof>();
            Proof proof;

            EnConcretePunchingProof proofCheckConcPunchEn = new EnConcretePunchingProof { Utilization = double.NegativeInfinity };
            EnConcreteNoReinfProof proofCheckConcShearNoReinfEn = new EnConcreteNoReinfProof { Utilization = double.NegativeInfinity };
            EnConcreteLongReinfProof proofConcreteSlabLongReinfEn = new EnConcreteLongReinfProof { Utilization = double.NegativeInfinity };
            SteelProof proofCheckSteelEn = new SteelProof { Utilization = double.NegativeInfinity };
            // The edge accumulator starts with the same negative-infinity placeholder as the
            // others.
            ConcreteEdgeProof proofEdgeConcEn = new ConcreteEdgeProof { Utilization = Double.NegativeInfinity};

            double totalVerticalLoad = double.NaN;
            // Declared as NaN and passed unchanged to the edge calculation for every position.
            double maxSideDist = double.NaN;

            //Performing proof for each element position
            for (int i = 0; i < job.ElementPositions.Count; i++)
            {
                //Determining the corresponding total vertical load action
                totalVerticalLoad = job.ElementPositionResults[job.ElementPositions[i]].VerticalLoad;

                //Calc punching shear EN
                proof = CalcEnElemConcPunchCapacity(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckConcPunchEn = (EnConcretePunchingProof)DetermineGoverningProof(proof, proofCheckConcPunchEn);

                // Calc concrete without retinforcement EN
                proof = CalcEnElemConcShearCapacityNoReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckConcShearNoReinfEn = (EnConcreteNoReinfProof)DetermineGoverningProof(proof, proofCheckConcShearNoReinfEn);

                // Calc concrete with retinforcement ON
                proof = CalcEnElemConcShearCapacityLongReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofConcreteSlabLongReinfEn = (EnConcreteLongReinfProof)DetermineGoverningProof(proof, proofConcreteSlabLongReinfEn);

                //Steel strength
                proof = CalcElementSteelStatic(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckSteelEn = (SteelProof)DetermineGoverningProof(proof, proofCheckSteelEn);

                //Concrete edge resistance
                proof = CalcEgcodubelConcEdgeCapacityIndependent(job, totalVerticalLoad, maxSideDist, job.ElementPositions[i]);
                // The governing edge result must be a ConcreteEdgeProof for this cast to succeed.
                proofEdgeConcEn = (ConcreteEdgeProof)DetermineGoverningProof(proof, proofEdgeConcEn);
            }

            proofs.Add(proofCheckSteelEn);
            // The list order is steel, then edge, then either punching or the two slab shear
            // proofs.
            proofs.Add(proofEdgeConcEn);

            // The same punching-versus-slab-shear choice as in the other plate routines: a
            // positive-infinity punching utilization swaps in the two shear proofs.
            if (proofCheckConcPunchEn.Utilization != double.PositiveInfinity)
            {
                proofs.Add(proofCheckConcPunchEn);
            }
            else
            {
                proofs.Add(proofConcreteSlabLongReinfEn);
                proofs.Add(proofCheckConcShearNoReinfEn);
            }

            return proofs;
        }


        /// <summary>
        /// Plate design for a left-side SollabexElement: punching, both slab shear checks and steel
        /// for each position, with no edge or reinforcement proof.
        /// </summary>
        private List<Proof> PerformSollabexElementDesign_Plate(DesignJobPlate job)
        {
            var proofs = new List<Proof>();
            Proof proof;

            EnConcretePunchingProof proofCheckConcPunchEn = new EnConcretePunchingProof { Utilization = double.NegativeInfinity };
            EnConcreteNoReinfProof proofCheckConcShearNoReinfEn = new EnConcreteNoReinfProof { Utilization = double.NegativeInfinity };
            EnConcreteLongReinfProof proofConcreteSlabLongReinfEn = new EnConcreteLongReinfProof { Utilization = double.NegativeInfinity };
            SteelProof proofCheckSteelEn = new SteelProof { Utilization = double.NegativeInfinity };

            double totalVerticalLoad = double.NaN;

            //Performing proof for each element position
            for (int i = 0; i < job.ElementPositions.Count; i++)
            {
                //Determining the corresponding total vertical load action
                totalVerticalLoad = job.ElementPositionResults[job.ElementPositions[i]].VerticalLoad;

                //Calc punching shear EN
                proof = CalcEnElemConcPunchCapacity(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckConcPunchEn = (EnConcretePunchingProof)DetermineGoverningProof(proof, proofCheckConcPunchEn);

                // Calc concrete without retinforcement EN
                proof = CalcEnElemConcShearCapacityNoReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckConcShearNoReinfEn = (EnConcreteNoReinfProof)DetermineGoverningProof(proof, proofCheckConcShearNoReinfEn);

                // Calc concrete with retinforcement ON
                proof = CalcEnElemConcShearCapacityLongReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofConcreteSlabLongReinfEn = (EnConcreteLongReinfProof)DetermineGoverningProof(proof, proofConcreteSlabLongReinfEn);

                //Steel strength
                proof = CalcElementSteelStatic(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckSteelEn = (SteelProof)DetermineGoverningProof(proof, proofCheckSteelEn);
            }

            // Only steel and the punching or slab shear proofs are returned, so the list has two
            // or three entries.
            proofs.Add(proofCheckSteelEn);

            // A positive-infinity punching utilization switches the output to the two slab shear
            // proofs.
            if (proofCheckConcPunchEn.Utilization != double.PositiveInfinity)
            {
                proofs.Add(proofCheckConcPunchEn);
            }
            else
            {
                proofs.Add(proofConcreteSlabLongReinfEn);
                proofs.Add(proofCheckConcShearNoReinfEn);
            }

            return proofs;
        }

        /// <summary>
        /// Plate design for a right-side Sollabex or Sollabex-light element. DetermineProofs has
        /// already set IsAcousticBox to true. It matches the left-side routine and adds an edge
        /// proof from the acoustic-box edge calculation.
        /// </summary>
        private List<Proof> PerformSollabexElementDesignAcousticBox_Plate(DesignJobPlate job)
        {
            var proofs = new List<Proof>();
            Proof proof;

            EnConcretePunchingProof proofCheckConcPunchEn = new EnConcretePunchingProof { Utilization = double.NegativeInfinity };
            EnConcreteNoReinfProof proofCheckConcShearNoReinfEn = new EnConcreteNoReinfProof { Utilization = double.NegativeInfinity };
            EnConcreteLongReinfProof proofConcreteSlabLongReinfEn = new EnConcreteLongReinfProof { Utilization = double.NegativeInfinity };
            SteelProof proofCheckSteelEn = new SteelProof { Utilization = double.NegativeInfinity };
            ConcreteEdgeProof proofEdgeConcEn = new ConcreteEdgeProof { Utilization = Double.NegativeInfinity };

            double totalVerticalLoad = double.NaN;
            // Passed as NaN to the acoustic-box edge calculation on every position.
            double maxSideDist = double.NaN;

            //Performing proof for each element position
            for (int i = 0; i < job.ElementPositions.Count; i++)
            {
                //Determining the corresponding total vertical load action
                totalVerticalLoad = job.ElementPositionResults[job.ElementPositions[i]].VerticalLoad;

                //Calc punching shear EN
                proof = CalcEnElemConcPunchCapacity(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckConcPunchEn = (EnConcretePunchingProof)DetermineGoverningProof(proof, proofCheckConcPunchEn);

                // Calc concrete without retinforcement EN
                proof = CalcEnElemConcShearCapacityNoReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckConcShearNoReinfEn = (EnConcreteNoReinfProof)DetermineGoverningProof(proof, proofCheckConcShearNoReinfEn);

                // Calc concrete with retinforcement ON
                proof = CalcEnElemConcShearCapacityLongReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofConcreteSlabLongReinfEn = (EnConcreteLongReinfProof)DetermineGoverningProof(proof, proofConcreteSlabLongReinfEn);

                //Steel strength
                proof = CalcElementSteelStatic(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckSteelEn = (SteelProof)DetermineGoverningProof(proof, proofCheckSteelEn);

                //Concrete edge resistance
                proof = CalcSollabexConcEdgeCapacityAcBoxIndependent(job, totalVerticalLoad, maxSideDist, job.ElementPositions[i]);
                // The governing acoustic-box edge result must be a ConcreteEdgeProof.
                proofEdgeConcEn = (ConcreteEdgeProof)DetermineGoverningProof(proof, proofEdgeConcEn);
            }

            proofs.Add(proofCheckSteelEn);
            // The edge proof comes right after steel, ahead of the punching or slab shear entries.
            proofs.Add(proofEdgeConcEn);

            // A positive-infinity punching utilization makes the output carry the two slab shear
            // proofs instead.
            if (proofCheckConcPunchEn.Utilization != double.PositiveInfinity)
            {
                proofs.Add(proofCheckConcPunchEn);
            }
            else
            {
                proofs.Add(proofConcreteSlabLongReinfEn);
                proofs.Add(proofCheckConcShearNoReinfEn);
            }

            return proofs;

        }

        /// <summary>
        /// Plate design for a left-side Sollabex-light element with loop reinforcement. It runs the
        /// four standard checks, and a loop-reinforcement proof takes the place of the edge proof
        /// used by the other variants.
        /// </summary>
        private List<Proof> PerformSollabexLightElementWithLoopDesign_Plate(DesignJobPlate job)
        {
            var proofs = new List<Proof>();
            Proof proof;

            EnConcretePunchingProof proofCheckConcPunchEn = new EnConcretePunchingProof { Utilization = double.NegativeInfinity };
            EnConcreteNoReinfProof proofCheckConcShearNoReinfEn = new EnConcreteNoReinfProof { Utilization = double.NegativeInfinity };
            EnConcreteLongReinfProof proofConcreteSlabLongReinfEn = new EnConcreteLongReinfProof { Utilization = double.NegativeInfinity };
            SteelProof proofCheckSteelEn = new SteelProof { Utilization = double.NegativeInfinity };
            // The loop-reinforcement accumulator starts below any real utilization, like the
            // others.
            ConcreteLoopReinfProof proofConcreteLoopReinfEn = new ConcreteLoopReinfProof { Utilization = Double.NegativeInfinity };

            double totalVerticalLoad = double.NaN;

            //Performing proof for each element position
            for (int i = 0; i < job.ElementPositions.Count; i++)
            {
                //Determining the corresponding total vertical load action
                totalVerticalLoad = job.ElementPositionResults[job.ElementPositions[i]].VerticalLoad;

                //Calc punching shear EN
                proof = CalcEnElemConcPunchCapacity(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckConcPunchEn = (EnConcretePunchingProof)DetermineGoverningProof(proof, proofCheckConcPunchEn);

                // Calc concrete without retinforcement EN
                proof = CalcEnElemConcShearCapacityNoReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckConcShearNoReinfEn = (EnConcreteNoReinfProof)DetermineGoverningProof(proof, proofCheckConcShearNoReinfEn);

                // Calc concrete with retinforcement ON
                proof = CalcEnElemConcShearCapacityLongReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofConcreteSlabLongReinfEn = (EnConcreteLongReinfProof)DetermineGoverningProof(proof, proofConcreteSlabLongReinfEn);

                //Steel strength
                proof = CalcElementSteelStatic(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckSteelEn = (SteelProof)DetermineGoverningProof(proof, proofCheckSteelEn);

                //Concrete edge resistance
                proof = CalcSollabexLightConcEdgeCapacityWithRodLoops(job, totalVerticalLoad, job.ElementPositions[i]);
                // Unlike the edge calculations in the other routines, this one takes no
                // side-distance argument; its governing result must be a ConcreteLoopReinfProof.
                proofConcreteLoopReinfEn = (ConcreteLoopReinfProof)DetermineGoverningProof(proof, proofConcreteLoopReinfEn);
            }

            proofs.Add(proofCheckSteelEn);
            // The loop-reinforcement proof holds the slot that the edge proof takes in the other
            // plate routines.
            proofs.Add(proofConcreteLoopReinfEn);

            // A positive-infinity punching utilization makes the output carry the two slab shear
            // proofs instead.
            if (proofCheckConcPunchEn.Utilization != double.PositiveInfinity)
            {
                proofs.Add(proofCheckConcPunchEn);
            }
            else
            {
                proofs.Add(proofConcreteSlabLongReinfEn);
                proofs.Add(proofCheckConcShearNoReinfEn);
            }

            return proofs;
        }

        /// <summary>
        /// Plate design for a left-side Sollabex-light element without loop reinforcement. It
        /// matches the loop variant except that the edge proof comes from the edge calculation
        /// without the body.
        /// </summary>
        private List<Proof> PerformSollabexLightElementWithoutLoopDesign_Plate(DesignJobPlate job)
        {
            var proofs = new List<Proof>();
            Proof proof;

            EnConcretePunchingProof proofCheckConcPunchEn = new EnConcretePunchingProof { Utilization = double.NegativeInfinity };
            EnConcreteNoReinfProof proofCheckConcShearNoReinfEn = new EnConcreteNoReinfProof { Utilization = double.NegativeInfinity };
            EnConcreteLongReinfProof proofConcreteSlabLongReinfEn = new EnConcreteLongReinfProof { Utilization = double.NegativeInfinity };
            SteelProof proofCheckSteelEn = new SteelProof { Utilization = double.NegativeInfinity };
            ConcreteEdgeProof proofEdgeConcEn = new ConcreteEdgeProof { Utilization = Double.NegativeInfinity };

            double totalVerticalLoad = double.NaN;
            // Passed as NaN to the edge calculation without the body on every position.
            double maxSideDist = double.NaN;

            //Performing proof for each element position
            for (int i = 0; i < job.ElementPositions.Count; i++)
            {
                //Determining the corresponding total vertical load action
                totalVerticalLoad = job.ElementPositionResults[job.ElementPositions[i]].VerticalLoad;

                //Calc punching shear EN
                proof = CalcEnElemConcPunchCapacity(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckConcPunchEn = (EnConcretePunchingProof)DetermineGoverningProof(proof, proofCheckConcPunchEn);

                // Calc concrete without retinforcement EN
                proof = CalcEnElemConcShearCapacityNoReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckConcShearNoReinfEn = (EnConcreteNoReinfProof)DetermineGoverningProof(proof, proofCheckConcShearNoReinfEn);

                // Calc concrete with retinforcement ON
                proof = CalcEnElemConcShearCapacityLongReinf(job, totalVerticalLoad, job.ElementPositions[i]);
                proofConcreteSlabLongReinfEn = (EnConcreteLongReinfProof)DetermineGoverningProof(proof, proofConcreteSlabLongReinfEn);

                //Steel strength
                proof = CalcElementSteelStatic(job, totalVerticalLoad, job.ElementPositions[i]);
                proofCheckSteelEn = (SteelProof)DetermineGoverningProof(proof, proofCheckSteelEn);

                //Concrete edge resistance
                proof = CalcSollabexConcEdgeCapacityNoBodyIndependent(job, totalVerticalLoad, maxSideDist, job.ElementPositions[i]);
                // The governing edge result here is built by the no-body edge calculation and must
                // be a ConcreteEdgeProof.
                proofEdgeConcEn = (ConcreteEdgeProof)DetermineGoverningProof(proof, proofEdgeConcEn);
            }

            proofs.Add(proofCheckSteelEn);
            // The output order matches the other edge variants: steel, edge, then punching or the
            // slab shear pair.
            proofs.Add(proofEdgeConcEn); 

            // A positive-infinity punching utilization makes the output carry the two slab shear
            // proofs instead.
            if (proofCheckConcPunchEn.Utilization != double.PositiveInfinity)
            {
                proofs.Add(proofCheckConcPunchEn);
            }
            else
            {
                proofs.Add(proofConcreteSlabLongReinfEn);
                proofs.Add(proofCheckConcShearNoReinfEn);
            }

            return proofs;
        }
    }


}
