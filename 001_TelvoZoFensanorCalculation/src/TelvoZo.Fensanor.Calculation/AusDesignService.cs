/*
 * Runs the Australian structural proofs for a dowel system design job and returns the governing
 * result of each proof type. DesignProofsByElementType picks a plate, wall or girder routine from
 * the dowel element's runtime type, the active side and the install type, and sets the shared
 * IsAcousticBox flag on the job along the way. Each plate routine loops over every element
 * position, reads that position's vertical load and builds one proof per check. It keeps, per
 * proof type, whichever result DetermineGoverningProof returns against the current holder. The
 * three concrete checks (punching, web crushing, longitudinal reinforcement) all take their
 * geometry from the job and an influence width found per position.
 */
using TelvoZo.Fensanor.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Calculation
{
    /// <summary>
    /// design service for the Australian proofs
    /// </summary>
    public class AusDesignService : DesignService
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="allowedUtil">allowed utilisation</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AusDesignService(double allowedUtil) : base(allowedUtil) { }

        /// <summary>
        /// Chooses the design routine for one job and install type. It returns null when no routine
        /// applies: an unrecognised element type, an unrecognised install type, a girder with a
        /// left-side Sollabex or SollabexLight element, or a Sollabex-family element whose active
        /// side is neither Left nor Right. The job is cast to the subclass the chosen routine
        /// expects, so the caller must pass a job of the matching concrete type or the cast throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<Proof> DesignProofsByElementType(DesignJob designJob, ElemSideInstallType elemSideInstallType)
        {
            // Cleared on every call so a value left from an earlier run cannot leak in; only the
            // right-side Sollabex branch sets it back to true, and CalcPunchingProof reads it
            // through Get_Lc.
            designJob.IsAcousticBox = false; //Set the IsAcoustic flag.

            // Fensanor elements get their own plate and girder routines, while wall installs use
            // the shared face-of-wall and end-of-wall routines, as in every branch below.
            if (designJob.DowelSystemElement is FensanorElement)
            {

                switch (elemSideInstallType)
                {
                    case ElemSideInstallType.Plate:
                        {
                            return PerformFensanorElementDesignPlate((DesignJobPlate)designJob);
                        }
                    case ElemSideInstallType.FaceOfWall:
                        {
                            return PerformDesignFaceOfWall((DesignJobWall)designJob);
                        }
                    case ElemSideInstallType.EndOfWall:
                        {
                            return PerformDesignEndOfWall((DesignJobWall)designJob);
                        }
                    case ElemSideInstallType.Girder:
                        {
                            return PerformFensanorElementDesignGirder((DesignJobGirder)designJob);
                        }
                    default:
                        // Install types other than the four handled here yield null rather than an
                        // empty list, so callers must check for null.
                        return null;
                }

            }
            else if (designJob.DowelSystemElement is EgcodubelElement)
            {
                // Egcodubel elements use their own plate routine, which adds a concrete edge
                // proof, and their own girder routine, which receives the job cast as a plate job.
                switch (elemSideInstallType)
                {
                    case ElemSideInstallType.Plate:
                        {
                            return PerformEgcodubelElementDesignPlate((DesignJobPlate)designJob);
                        }
                    case ElemSideInstallType.FaceOfWall:
                        {
                            return PerformDesignFaceOfWall((DesignJobWall)designJob);
                        }
                    case ElemSideInstallType.EndOfWall:
                        {
                            return PerformDesignEndOfWall((DesignJobWall)designJob);
                        }
                    case ElemSideInstallType.Girder:
                        {
                            return PerformEgcodubelElementDesignGirder((DesignJobPlate)designJob);
                        }
                    default:
                        return null;
                }
            }
            else if (designJob.DowelSystemElement is SollabexElement && (designJob.ActiveSide == ElementSide.Left))
            {
                // Reached only for Sollabex elements on the left side. Right-side Sollabex jobs
                // fail this test and fall to the combined branch further down, which is why that
                // branch is tested after this one.
                switch (elemSideInstallType)
                {
                    case ElemSideInstallType.Plate:
                        {
                            return PerformSollabexElementDesignPlate((DesignJobPlate)designJob);
                        }
                    case ElemSideInstallType.FaceOfWall:
                        {
                            return PerformDesignFaceOfWall((DesignJobWall)designJob);
                        }
                    case ElemSideInstallType.EndOfWall:
                        {
                            return PerformDesignEndOfWall((DesignJobWall)designJob);
                        }
                    case ElemSideInstallType.Girder:
                        {
                            return null; //bottom is not used at girder 
                        }
                    default:
                        return null;
                }
            }
            else if (designJob.DowelSystemElement is SollabexLightElement && (designJob.ActiveSide == ElementSide.Left))
            {
                // SollabexLight on the left side splits on HasOptionalLoopReinforcement: without
                // loops the full concrete proof set plus an edge proof is run, and with loops only
                // the steel and loop reinforcement proofs are run.
                if (!designJob.HasOptionalLoopReinforcement)
                {
                    switch (elemSideInstallType)
                    {
                        case ElemSideInstallType.Plate:
                            {
                                return PerformSollabexLightElementDesignPlateNoRodLoops((DesignJobPlate)designJob);
                            }
                        case ElemSideInstallType.FaceOfWall:
                            {
                                return PerformDesignFaceOfWall((DesignJobWall)designJob);
                            }
                        case ElemSideInstallType.EndOfWall:
                            {
                                return PerformDesignEndOfWall((DesignJobWall)designJob);
                            }
                        case ElemSideInstallType.Girder:
                            {
                                return null; //bottom is not used at girder 
                            }
                        default:
                            return null;
                    }
                }
                else
                {
                    // With optional loop reinforcement the plate routine skips punching, web
                    // crushing and longitudinal reinforcement.
                    switch (elemSideInstallType)
                    {
                        case ElemSideInstallType.Plate:
                            {
                                return PerformSollabexLightElementDesignPlateWithRodLoops((DesignJobPlate)designJob);
                            }
                        case ElemSideInstallType.FaceOfWall:
                            {
                                return PerformDesignFaceOfWall((DesignJobWall)designJob);
                            }
                        case ElemSideInstallType.EndOfWall:
                            {
                                return PerformDesignEndOfWall((DesignJobWall)designJob);
                            }
                        case ElemSideInstallType.Girder:
                            {
                                return null; //bottom is not used at girder 
                            }
                        default:
                            return null;
                    }
                }

            }
            else if (designJob.DowelSystemElement is SollabexElement || designJob.DowelSystemElement is SollabexLightElement)
            {
                // Both Sollabex and SollabexLight elements on the right side are designed as the
                // acoustic variant; any other side returns null below.
                if (designJob.ActiveSide == ElementSide.Right)
                {
                    // Must be set before the plate routine runs, because CalcPunchingProof passes
                    // this flag to Get_Lc when it computes L_c.
                    designJob.IsAcousticBox = true;
                    switch (elemSideInstallType)
                    {
                        case ElemSideInstallType.Plate:
                            {
                                return PerformSollabexAcousticElementDesignPlate((DesignJobPlate)designJob);
                            }
                        case ElemSideInstallType.FaceOfWall:
                            {
                                return PerformDesignFaceOfWall((DesignJobWall)designJob);
                            }
                        case ElemSideInstallType.EndOfWall:
                            {
                                return PerformDesignEndOfWall((DesignJobWall)designJob);
                            }
                        case ElemSideInstallType.Girder:
                            {
                                // Unlike the left side, a right-side Sollabex job does get a
                                // girder design, with the job cast as a plate job.
                                return PerformSollabexElementDesignGirder((DesignJobPlate)designJob);
                            }
                        default:
                            return null;
                    }
                }
                else
                {
                    // A Sollabex-family element whose side is neither Left nor Right gets no
                    // design.
                    return null;
                }
            }


            // Reached when the dowel element matches none of the types tested above.
            return null;
        }


        /// <summary>
        /// Builds the web crushing proof for one position. Resistance is phi times 0.2 * F_c * B_w
        /// * D_o, where B_w is the full influence width and D_o is half the slab thickness minus
        /// top cover and half the suspended bar diameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AusConcreteWebCrushingProof CalcWebCrushingProof(DesignJobPlate djob, double verticalLoad, ElementPosition epos)
        {
            var wcp = new AusConcreteWebCrushingProof();
            wcp.F_c = (djob.ConcreteClassElem.CharCylinderCompressiveStrength);

            // Item1 and Item2 are the two sides of the influence width around this position
            // (CalcPunchingProof stores them as E_l and E_r); their sum is the effective web
            // width.
            var bt = FindElementInfluenceWidth(djob.ElementPositions, epos, djob.JointLength);

            wcp.B_w = (bt.Item1 + bt.Item2);
            wcp.D_bl = (djob.SuspendedReinforcement.Diameter);
            wcp.H = (djob.ConcSlabThickness);
            wcp.C = (djob.ConcCoverTop);
            // Example: H = 200, C = 30, D_bl = 12 gives D_o = 100 - 30 - 6 = 64. A thin slab or
            // large cover can make D_o zero or negative, which zeroes or flips the resistance.
            wcp.D_o = (0.5 * wcp.H - wcp.C - wcp.D_bl / 2);
            // Example: F_c = 32, B_w = 500, D_o = 64 gives V_umax = 0.2 * 32 * 500 * 64 = 204800.
            wcp.V_umax = (0.2 * wcp.F_c * wcp.B_w * wcp.D_o);
            wcp.Phi = (djob.ShearCapRedFactorAus);
            // The design resistance is the ultimate value scaled by the job's shear capacity
            // reduction factor.
            wcp.V_dmax = (wcp.Phi * wcp.V_umax);
            wcp.V_Ed = (verticalLoad);
            wcp.Action = (wcp.V_Ed);
            wcp.Resistance = (wcp.V_dmax);
            // Action is the vertical load at this position and Resistance is V_dmax; the
            // utilisation and then the proof state are derived from that pair by the base class.
            wcp.Utilization = (FindUtilizationValue(wcp.Action, wcp.Resistance));
            wcp.ProofState = (FindProofState(
                wcp.Utilization));

            wcp.Position = (epos);

            return wcp;
        }
        /// <summary>
        /// Builds the concrete shear proof based on the longitudinal (suspended) reinforcement for
        /// one position, using the same D_o and influence width as the web crushing proof.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AusConcreteLongReinfProof CalcAusConcreteLongReinfProof(DesignJobPlate djob, double verticalLoad, ElementPosition epos)
        {
            var cr = new AusConcreteLongReinfProof();
            cr.D_bl = (djob.SuspendedReinforcement.Diameter);
            cr.H = (djob.ConcSlabThickness);
            cr.C = (djob.ConcCoverTop);
            cr.D_o = (0.5 * cr.H - cr.C - cr.D_bl / 2);
            // Size factor: with D_o = 64, Beta_11 = 1.1 * (1.6 - 0.064) = 1.6896. The 0.8 floor
            // only applies once D_o exceeds about 872.7.
            cr.Beta_11 = (1.1 * (1.6 - cr.D_o / 1000));
            cr.Beta_1 = (Math.Max(cr.Beta_11, 0.8));
            cr.Beta_2 = 1.0;
            cr.Beta_3 = 1.0;
            cr.F_c = (djob.ConcreteClassElem.CharCylinderCompressiveStrength);
            // The cube root of F_c is capped at 4: F_c = 32 gives about 3.175 and is kept, while
            // F_c = 125 gives exactly 5 and is cut to 4.
            cr.F_cv1 = (Math.Pow(cr.F_c, (1.0 / 3.0)));
            cr.F_cv = (Math.Min(cr.F_cv1, 4.0));
            cr.N_l = djob.SuspendedReinforcement.NumberOfBars;
            // Total bar area is one bar's area times NumberOfBars; zero bars gives zero area and
            // so zero resistance.
            cr.A_slx = FindAreaFromDiameter(cr.D_bl) * cr.N_l;
            var bt = FindElementInfluenceWidth(djob.ElementPositions, epos, djob.JointLength);
            cr.B_w = (bt.Item1 + bt.Item2);
            // V_uc = Beta_1 * Beta_2 * Beta_3 * B_w * D_o * F_cv * cbrt(A_slx / (B_w * D_o));
            // Beta_2 and Beta_3 are fixed at 1.0 here. A zero width or D_o makes the ratio divide
            // by zero.
            cr.V_uc = (cr.Beta_1 * cr.Beta_2 * cr.Beta_3 * cr.B_w * cr.D_o * cr.F_cv * Math.Pow(cr.A_slx / (cr.B_w * cr.D_o), (1.0 / 3.0)));
            cr.Phi = (djob.ShearCapRedFactorAus);
            cr.V_dc = (cr.V_uc * cr.Phi);
            cr.V_Ed = (verticalLoad);
            cr.Action = (cr.V_Ed);
            cr.Resistance = (cr.V_dc);
            cr.Utilization = (FindUtilizationValue(cr.Action, cr.Resistance));
            cr.ProofState = (FindProofState(
                cr.Utilization));

            cr.Position = (epos);
            return cr;
        }
        /// <summary>
        /// Builds the punching proof for one position from an effective depth, a control perimeter
        /// and a shape factor. The result is forced to an infinite utilisation when the influence
        /// width on either side is too small for the perimeter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AusConcretePunchingProof CalcPunchingProof(DesignJobPlate djob, double verticalLoad, ElementPosition epos)
        {
            var aups = new AusConcretePunchingProof();
            var dsysEle = (DowelSystemElement)djob.DowelSystemElement;
            // L_c depends on the dowel element and on IsAcousticBox, so the flag set in
            // DesignProofsByElementType changes this proof.
            aups.L_c = (Get_Lc(dsysEle,
                djob.IsAcousticBox));
            aups.D_bl = (djob.SuspendedReinforcement.Diameter);
            aups.D_bq = (djob.LongitudinalReinforcement.Diameter);
            aups.C = (djob.ConcCoverTop);
            aups.H = (djob.ConcSlabThickness);
            // Effective depth, never less than 0.8 * H. Example: H = 200, C = 30, D_bl = 12, D_bq
            // = 10 gives 200 - 30 - 11 = 159, which the 160 floor replaces.
            aups.D_om = (Math.Max(aups.H - aups.C - (aups.D_bl + aups.D_bq) / 2, 0.8 * aups.H));
            // Perimeter U = pi * D_om / 2 + 2 * C + L_c. Example: D_om = 160, C = 30, L_c = 100
            // gives about 251.3 + 60 + 100 = 411.3.
            aups.U = (Math.PI * (aups.D_om / 2) + 2 * aups.C + aups.L_c);
            aups.X = (aups.D_om / 2 + aups.C);
            aups.Y = (aups.D_om + aups.L_c);
            // Shape ratio Beta_h = Y / X. With the numbers above, X = 80 + 30 = 110, Y = 160 + 100
            // = 260 and Beta_h is about 2.364.
            aups.Beta_h = (aups.Y / aups.X);
            aups.F_c = (djob.ConcreteClassElem.CharCylinderCompressiveStrength);
            // F_cv1 falls below the 0.34 * sqrt(F_c) cap only when Beta_h exceeds 2. Example:
            // Beta_h 2.364 and F_c 32 give F_cv1 of about 1.775 against a cap of about 1.923, so
            // F_cv is about 1.775.
            aups.F_cv1 = (0.17 * (1 + 2 / aups.Beta_h) * Math.Sqrt(aups.F_c));
            aups.F_cv2 = (0.34 * Math.Sqrt(aups.F_c));
            aups.F_cv = (Math.Min(aups.F_cv1, aups.F_cv2));
            aups.V_uo = (aups.U * aups.D_om * aups.F_cv);
            aups.Phi = (djob.ShearCapRedFactorAus);
            aups.V_do = (aups.V_uo * aups.Phi);
            aups.V_Ed = (verticalLoad);
            aups.Action = (aups.V_Ed);
            aups.Resistance = (aups.V_do);

            var bt = FindElementInfluenceWidth(djob.ElementPositions, epos, djob.JointLength);
            aups.E_l = (bt.Item1);
            aups.E_r = (bt.Item2);
            // The proof is evaluated only if both sides of the influence width exceed half of Y;
            // with Y = 260 each side must be over 130.
            if (Math.Min(aups.E_l, aups.E_r) > 0.5 * aups.Y)
            {
                aups.Utilization = (FindUtilizationValue(aups.Action, aups.Resistance));
            }
            else
            {
                // An infinite utilisation marks the proof as failed and makes it govern over any
                // finite result for this proof type.
                aups.Utilization = (double.PositiveInfinity);
            }
            aups.ProofState = (FindProofState(
                aups.Utilization));

            aups.Position = (epos);
            // Width and bar count are not computed for punching, so they are filled with NaN and
            // uint.MaxValue instead of left at their defaults.
            aups.B_w = (double.NaN);
            aups.N_l = (uint.MaxValue);
            return aups;
        }
        /// <summary>
        /// Runs punching, web crushing, longitudinal reinforcement and steel proofs at every
        /// position of a Fensanor plate job, keeping the governing result of each type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Proof> PerformFensanorElementDesignPlate(DesignJobPlate designJob)
        {
            var proofs = new List<Proof>();
            Proof tmpProof = null;

            // Each holder starts at negative infinity utilisation, which ranks below any finite
            // result. With no positions, these placeholder proofs are returned unchanged.
            AusConcretePunchingProof punchProof = new AusConcretePunchingProof();
            punchProof.Utilization = (double.NegativeInfinity); //start value -inf;
            AusConcreteWebCrushingProof webCrushingProof = new AusConcreteWebCrushingProof();
            webCrushingProof.Utilization = (double.NegativeInfinity); //start value -inf;
            AusConcreteLongReinfProof longReinfProof = new AusConcreteLongReinfProof();
            longReinfProof.Utilization = (double.NegativeInfinity);
            SteelProof stlProof = new SteelProof();
            stlProof.Utilization = (double.NegativeInfinity);
            var shearReinf = designJob.ShearReinforcement;
            double prop_vollast = double.NaN;
            // Every position must have an entry in ElementPositionResults, since its vertical load
            // is looked up with the position as key.
            for (int i = 0; i < designJob.ElementPositions.Count; i++)
            {
                // The same vertical load feeds every proof for this position.
                prop_vollast = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
                tmpProof = CalcPunchingProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                punchProof = (AusConcretePunchingProof)DetermineGoverningProof(tmpProof, punchProof);

                tmpProof = CalcWebCrushingProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                webCrushingProof = (AusConcreteWebCrushingProof)DetermineGoverningProof(tmpProof, webCrushingProof);

                tmpProof = CalcAusConcreteLongReinfProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                longReinfProof = (AusConcreteLongReinfProof)DetermineGoverningProof(tmpProof, longReinfProof);

                tmpProof = CalcElementSteelStatic(designJob, prop_vollast, designJob.ElementPositions[i]);
                stlProof = (SteelProof)DetermineGoverningProof(tmpProof, stlProof);
            }
            // The list order is fixed: punching, web crushing, longitudinal reinforcement, then
            // steel.
            proofs.Add(punchProof);
            proofs.Add(webCrushingProof);
            proofs.Add(longReinfProof);
            proofs.Add(stlProof);
            return proofs;
        }
        /// <summary>
        /// Same four proofs as the Fensanor plate routine plus an Egcodubel concrete edge proof,
        /// appended fifth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Proof> PerformEgcodubelElementDesignPlate(DesignJobPlate designJob)
        {
            var proofs = new List<Proof>();
            Proof tmpProof = null;

            AusConcretePunchingProof punchProof = new AusConcretePunchingProof();
            punchProof.Utilization = (double.NegativeInfinity); //start value -inf;
            AusConcreteWebCrushingProof webCrushingProof = new AusConcreteWebCrushingProof();
            webCrushingProof.Utilization = (double.NegativeInfinity); //start value -inf;
            AusConcreteLongReinfProof longReinfProof = new AusConcreteLongReinfProof();
            longReinfProof.Utilization = (double.NegativeInfinity);
            SteelProof stlProof = new SteelProof();
            stlProof.Utilization = (double.NegativeInfinity);
            // Holder for the governing concrete edge result, seeded like the others.
            ConcreteEdgeProof itemProof = new ConcreteEdgeProof();
            itemProof.Utilization = (double.NegativeInfinity);
            double prop_vollast = double.NaN;
            double prop_vollast_tele = double.NaN;
            for (int i = 0; i < designJob.ElementPositions.Count; i++)
            {
                prop_vollast = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
                tmpProof = CalcPunchingProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                punchProof = (AusConcretePunchingProof)DetermineGoverningProof(tmpProof, punchProof);

                tmpProof = CalcWebCrushingProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                webCrushingProof = (AusConcreteWebCrushingProof)DetermineGoverningProof(tmpProof, webCrushingProof);

                tmpProof = CalcAusConcreteLongReinfProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                longReinfProof = (AusConcreteLongReinfProof)DetermineGoverningProof(tmpProof, longReinfProof);

                tmpProof = CalcElementSteelStatic(designJob, prop_vollast, designJob.ElementPositions[i]);
                stlProof = (SteelProof)DetermineGoverningProof(tmpProof, stlProof);

                // Also receives prop_vollast_tele, which keeps its NaN start value in this method.
                tmpProof = CalcEgcodubelConcEdgeCapacityIndependent(designJob, prop_vollast, prop_vollast_tele, designJob.ElementPositions[i]);
                itemProof = (ConcreteEdgeProof)DetermineGoverningProof(tmpProof, itemProof);
            }
            proofs.Add(punchProof);
            proofs.Add(webCrushingProof);
            proofs.Add(longReinfProof);
            proofs.Add(stlProof);
            proofs.Add(itemProof);
            return proofs;
        }
        /// <summary>
        /// Runs the same four proofs as the Fensanor plate routine, in the same order, for a
        /// left-side Sollabex plate job.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Proof> PerformSollabexElementDesignPlate(DesignJobPlate designJob)
        {
            var proofs = new List<Proof>();
            Proof tmpProof = null;

            AusConcretePunchingProof punchProof = new AusConcretePunchingProof();
            punchProof.Utilization = (double.NegativeInfinity); //start value -inf;
            AusConcreteWebCrushingProof webCrushingProof = new AusConcreteWebCrushingProof();
            webCrushingProof.Utilization = (double.NegativeInfinity); //start value -inf;
            AusConcreteLongReinfProof longReinfProof = new AusConcreteLongReinfProof();
            longReinfProof.Utilization = (double.NegativeInfinity);
            SteelProof stlProof = new SteelProof();
            stlProof.Utilization = (double.NegativeInfinity);

            double prop_vollast = double.NaN;


            for (int i = 0; i < designJob.ElementPositions.Count; i++)
            {
                prop_vollast = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
                tmpProof = CalcPunchingProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                punchProof = (AusConcretePunchingProof)DetermineGoverningProof(tmpProof, punchProof);

                tmpProof = CalcWebCrushingProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                webCrushingProof = (AusConcreteWebCrushingProof)DetermineGoverningProof(tmpProof, webCrushingProof);

                tmpProof = CalcAusConcreteLongReinfProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                longReinfProof = (AusConcreteLongReinfProof)DetermineGoverningProof(tmpProof, longReinfProof);

                tmpProof = CalcElementSteelStatic(designJob, prop_vollast, designJob.ElementPositions[i]);
                stlProof = (SteelProof)DetermineGoverningProof(tmpProof, stlProof);
            }
            proofs.Add(punchProof);
            proofs.Add(webCrushingProof);
            proofs.Add(longReinfProof);
            proofs.Add(stlProof);
            return proofs;
        }
        /// <summary>
        /// For left-side SollabexLight with loop reinforcement: only the steel proof and the loop
        /// reinforcement edge proof are computed, returned in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Proof> PerformSollabexLightElementDesignPlateWithRodLoops(DesignJobPlate designJob)
        {
            var proofs = new List<Proof>();
            Proof tmpProof = null;
            SteelProof stlProof = new SteelProof();
            stlProof.Utilization = (double.NegativeInfinity);
            ConcreteLoopReinfProof itemProof = new ConcreteLoopReinfProof();
            itemProof.Utilization = (double.NegativeInfinity);

            double prop_vollast = double.NaN;


            for (int i = 0; i < designJob.ElementPositions.Count; i++)
            {
                prop_vollast = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
                tmpProof = CalcElementSteelStatic(designJob, prop_vollast, designJob.ElementPositions[i]);
                stlProof = (SteelProof)DetermineGoverningProof(tmpProof, stlProof);

                tmpProof = CalcSollabexLightConcEdgeCapacityWithRodLoops(designJob, prop_vollast, designJob.ElementPositions[i]);
                itemProof = (ConcreteLoopReinfProof)DetermineGoverningProof(tmpProof, itemProof);
            }
            proofs.Add(stlProof);
            proofs.Add(itemProof);
            return proofs;
        }
        /// <summary>
        /// For left-side SollabexLight without loop reinforcement: the four standard proofs plus an
        /// edge proof computed by the no-body variant of the edge capacity calculation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Proof> PerformSollabexLightElementDesignPlateNoRodLoops(DesignJobPlate designJob)
        {
            var proofs = new List<Proof>();
            Proof tmpProof = null;

            AusConcretePunchingProof punchProof = new AusConcretePunchingProof();
            punchProof.Utilization = (double.NegativeInfinity); //start value -inf;
            AusConcreteWebCrushingProof webCrushingProof = new AusConcreteWebCrushingProof();
            webCrushingProof.Utilization = (double.NegativeInfinity); //start value -inf;
            AusConcreteLongReinfProof longReinfProof = new AusConcreteLongReinfProof();
            longReinfProof.Utilization = (double.NegativeInfinity);
            SteelProof stlProof = new SteelProof();
            stlProof.Utilization = (double.NegativeInfinity);
            ConcreteEdgeProof itemProof = new ConcreteEdgeProof();
            itemProof.Utilization = (double.NegativeInfinity);

            double prop_vollast = double.NaN;
            double prop_vollast_tele = double.NaN;


            for (int i = 0; i < designJob.ElementPositions.Count; i++)
            {
                prop_vollast = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
                tmpProof = CalcPunchingProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                punchProof = (AusConcretePunchingProof)DetermineGoverningProof(tmpProof, punchProof);

                tmpProof = CalcWebCrushingProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                webCrushingProof = (AusConcreteWebCrushingProof)DetermineGoverningProof(tmpProof, webCrushingProof);

                tmpProof = CalcAusConcreteLongReinfProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                longReinfProof = (AusConcreteLongReinfProof)DetermineGoverningProof(tmpProof, longReinfProof);

                tmpProof = CalcElementSteelStatic(designJob, prop_vollast, designJob.ElementPositions[i]);
                stlProof = (SteelProof)DetermineGoverningProof(tmpProof, stlProof);

                tmpProof = CalcSollabexConcEdgeCapacityNoBodyIndependent(designJob, prop_vollast, prop_vollast_tele, designJob.ElementPositions[i]);
                itemProof = (ConcreteEdgeProof)DetermineGoverningProof(tmpProof, itemProof);
            }
            proofs.Add(punchProof);
            proofs.Add(webCrushingProof);
            proofs.Add(longReinfProof);
            proofs.Add(stlProof);
            proofs.Add(itemProof);
            return proofs;
        }
        /// <summary>
        /// For right-side Sollabex or SollabexLight jobs, which the dispatcher marks as acoustic
        /// box before calling. The punching proof therefore uses the acoustic L_c, and the fifth
        /// proof comes from the acoustic box edge capacity calculation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Proof> PerformSollabexAcousticElementDesignPlate(DesignJobPlate designJob)
        {
            var proofs = new List<Proof>();
            Proof tmpProof = null;

            AusConcretePunchingProof punchProof = new AusConcretePunchingProof();
            punchProof.Utilization = (double.NegativeInfinity); //start value -inf;
            AusConcreteWebCrushingProof webCrushingProof = new AusConcreteWebCrushingProof();
            webCrushingProof.Utilization = (double.NegativeInfinity); //start value -inf;
            AusConcreteLongReinfProof longReinfProof = new AusConcreteLongReinfProof();
            longReinfProof.Utilization = (double.NegativeInfinity);
            SteelProof stlProof = new SteelProof();
            stlProof.Utilization = (double.NegativeInfinity);
            ConcreteEdgeProof itemProof = new ConcreteEdgeProof();
            itemProof.Utilization = (double.NegativeInfinity);
            double prop_vollast = double.NaN;
            double prop_vollast_tele = double.NaN;
            for (int i = 0; i < designJob.ElementPositions.Count; i++)
            {
                prop_vollast = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
                tmpProof = CalcPunchingProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                punchProof = (AusConcretePunchingProof)DetermineGoverningProof(tmpProof, punchProof);

                tmpProof = CalcWebCrushingProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                webCrushingProof = (AusConcreteWebCrushingProof)DetermineGoverningProof(tmpProof, webCrushingProof);

                tmpProof = CalcAusConcreteLongReinfProof(designJob, prop_vollast, designJob.ElementPositions[i]);
                longReinfProof = (AusConcreteLongReinfProof)DetermineGoverningProof(tmpProof, longReinfProof);

                tmpProof = CalcElementSteelStatic(designJob, prop_vollast, designJob.ElementPositions[i]);
                stlProof = (SteelProof)DetermineGoverningProof(tmpProof, stlProof);

                tmpProof = CalcSollabexConcEdgeCapacityAcBoxIndependent(designJob, prop_vollast, prop_vollast_tele, designJob.ElementPositions[i]);
                itemProof = (ConcreteEdgeProof)DetermineGoverningProof(tmpProof, itemProof);
            }
            proofs.Add(punchProof);
            proofs.Add(webCrushingProof);
            proofs.Add(longReinfProof);
            proofs.Add(stlProof);
            proofs.Add(itemProof);
            return proofs;
        }
    }
}
