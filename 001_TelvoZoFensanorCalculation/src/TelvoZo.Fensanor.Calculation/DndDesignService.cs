/*
 * Builds the governing design proofs for a DND dowel element installed plate to plate.
 * GetProofsBySideInstallType clears the job's acoustic-box flag and, for a FensanorDndElement on
 * the Plate side, hands the job to DoPlateDesign; every other case yields null. DoPlateDesign
 * walks each element position, reads its vertical load and dynamic load amplitude, and has five
 * kinds of proof computed, each as a static and an amplitude variant: steel, concrete without
 * reinforcement, concrete with longitudinal reinforcement, punching and edge. Each result is
 * folded into a running governing proof through the base class. The final list holds the steel and
 * edge proofs plus either the punching pair or both concrete shear pairs.
 */
using TelvoZo.Fensanor.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelvoZo.Fensanor.Calculation
{
    /// <summary>
    /// Represents a class for Fensanor DND element design job calculation
    /// </summary>
    public class DndDesignService : EnDesignServiceBase
    {
        /// <summary>
        /// Creates a new instance of class <see cref="DndDesignService"/> 
        /// </summary>
        /// <param name="allowedUtil">The maximal allowed utilization</param>
        public DndDesignService(double allowedUtil)
            : base(allowedUtil)
        {

        }

        /// <summary>
        /// Calculates the specified design job
        /// </summary>
        /// <param name="designJob">The design job</param>
        /// <param name="side">The element side installation type</param>
        internal List<Proof> GetProofsBySideInstallType(DesignJob designJob, ElemSideInstallType side)
        {
            // The flag is cleared before any proof is built because CalcConcretePunchingProofs
            // passes plateDesignJob.IsAcousticBox to Get_Lc, so every punching length in this run
            // is computed for the non-acoustic case. The change stays on the caller's job object
            // after the method returns.
            designJob.IsAcousticBox = false;

            // Element properties
            if (designJob.DowelSystemElement is FensanorDndElement)
            {
                // Plate-plate element calculation
                switch (side)
                {
                    case ElemSideInstallType.Plate:
                        // The cast requires a plate job; a DND element job of any other DesignJob
                        // type throws InvalidCastException here.
                        return DoPlateDesign((DesignJobPlate) designJob);

                    default:
                        break;
                }
            }

            // Null rather than an empty list is returned for a non-DND element or a side other
            // than Plate, so callers must check for it.
            return null;
        }



        /// <summary>
        /// Performs design calculation for plate to plate element
        /// </summary>
        /// <param name="plateDesignJob">The plate design job</param>
        private List<Proof> DoPlateDesign(DesignJobPlate plateDesignJob)
        {
            // Collects the governing proofs in a fixed order: steel, steel amplitude, edge, edge
            // amplitude, then either the punching pair or the longitudinal and unreinforced pairs,
            // giving six or eight entries.
            var proofs = new List<Proof>();

            // Scratch variables reused for each proof family within one loop pass; they carry no
            // value from one family to the next.
            Proof staticProof = null;
            Proof amplitudeProof = null;

            // Each governing proof starts as an empty placeholder with utilization negative
            // infinity, below any finite utilization, so the first computed proof of its kind can
            // replace it. With no element positions the loop never runs, and these placeholders
            // are what the list returns.
            DndSteelProof governingSteelProof = new DndSteelProof { Utilization = double.NegativeInfinity };

            DndSteelProof governingSteelAmplitudeProof = new DndSteelProof { Utilization = double.NegativeInfinity };

            DndConcreteNoReinfProof governingNoReinfProof = new DndConcreteNoReinfProof { Utilization = double.NegativeInfinity };

            DndConcreteNoReinfProof governingNoReinfAmplitudeProof = new DndConcreteNoReinfProof { Utilization = double.NegativeInfinity };

            DndConcreteLongReinfProof governingLongReinfProof = new DndConcreteLongReinfProof { Utilization = double.NegativeInfinity };

            DndConcreteLongReinfProof governingLongReinfAmplitudeProof = new DndConcreteLongReinfProof { Utilization = double.NegativeInfinity };

            DndConcretePunchingProof governingPunchingProof = new DndConcretePunchingProof { Utilization = double.NegativeInfinity };

            DndConcretePunchingProof governingPunchingAmplitudeProof = new DndConcretePunchingProof { Utilization = double.NegativeInfinity };



            DndConcreteEdgeProof governingEdgeProof = new DndConcreteEdgeProof { Utilization = double.NegativeInfinity };


            DndConcreteEdgeProof governingEdgeAmplitudeProof = new DndConcreteEdgeProof { Utilization = double.NegativeInfinity };





            // NaN until the loop assigns them; both are overwritten for each position.
            double verticalLoad = double.NaN;

            double loadAmplitude = double.NaN;


            // Every position is checked independently; only the governing result of each family
            // survives the loop.
            for (int i = 0; i < plateDesignJob.ElementPositions.Count; i++)
            {
                // Both loads come from the result entry keyed by this position, so each position
                // in ElementPositions needs an entry in ElementPositionResults.
                verticalLoad = plateDesignJob.ElementPositionResults[plateDesignJob.ElementPositions[i]].VerticalLoad;
                loadAmplitude = plateDesignJob.ElementPositionResults[plateDesignJob.ElementPositions[i]].DynamicLoadAmplitude;

                // Item1 is the static proof against the vertical load and Item2 the amplitude
                // proof against the load amplitude; the same split holds for the other tuple
                // calculators below.
                Tuple<Proof, Proof> steelProofs = CalcSteelProofs(plateDesignJob, verticalLoad, loadAmplitude, plateDesignJob.ElementPositions[i]);


                staticProof = steelProofs.Item1;


                // The base class picks between the new proof and the current governing one; the
                // result is cast back because the governing proofs are typed per family.
                governingSteelProof = (DndSteelProof) DetermineGoverningProof
                        (staticProof, governingSteelProof);


                amplitudeProof = steelProofs.Item2;


                governingSteelAmplitudeProof = (DndSteelProof) DetermineGoverningProof
                        (amplitudeProof, governingSteelAmplitudeProof);







                // Unreinforced and longitudinally reinforced concrete shear proofs are computed
                // for every position, even though they reach the result only when the punching
                // proof is not usable.
                Tuple<Proof, Proof> noReinfProofs = CalcConcreteNoReinfProofs(plateDesignJob, verticalLoad, loadAmplitude, plateDesignJob.ElementPositions[i]);


                staticProof = noReinfProofs.Item1;


                governingNoReinfProof = (DndConcreteNoReinfProof) DetermineGoverningProof
                        (staticProof, governingNoReinfProof);


                amplitudeProof = noReinfProofs.Item2;


                governingNoReinfAmplitudeProof = (DndConcreteNoReinfProof) DetermineGoverningProof
                        (amplitudeProof, governingNoReinfAmplitudeProof);


                Tuple<Proof, Proof> longReinfProofs = CalcConcreteLongReinfProofs(plateDesignJob, verticalLoad, loadAmplitude, plateDesignJob.ElementPositions[i]);


                staticProof = longReinfProofs.Item1;


                governingLongReinfProof = (DndConcreteLongReinfProof) DetermineGoverningProof
                        (staticProof, governingLongReinfProof);


                amplitudeProof = longReinfProofs.Item2;


                governingLongReinfAmplitudeProof = (DndConcreteLongReinfProof) DetermineGoverningProof
                        (amplitudeProof, governingLongReinfAmplitudeProof);

                // Punching utilization becomes positive infinity at a position whose influence
                // widths are too small; see CalcConcretePunchingProofs.
                Tuple<Proof, Proof> punchingProofs = CalcConcretePunchingProofs(plateDesignJob, verticalLoad, loadAmplitude, plateDesignJob.ElementPositions[i]);


                staticProof = punchingProofs.Item1;


                governingPunchingProof = (DndConcretePunchingProof) DetermineGoverningProof
                        (staticProof, governingPunchingProof);


                amplitudeProof = punchingProofs.Item2;


                governingPunchingAmplitudeProof = (DndConcretePunchingProof) DetermineGoverningProof
                        (amplitudeProof, governingPunchingAmplitudeProof);



                // The edge static and amplitude proofs come from two calls that each run
                // CalcElementConcEdgeCapacity with the same arguments and keep one item of its
                // pair.
                staticProof = CalcConcreteEdgeProof(plateDesignJob,
                    verticalLoad,
                    loadAmplitude, plateDesignJob.ElementPositions[i]);


                governingEdgeProof = (DndConcreteEdgeProof) DetermineGoverningProof
                        (staticProof, governingEdgeProof);


                amplitudeProof = CalcConcreteEdgeAmplitudeProof(plateDesignJob,
                    verticalLoad,
                    loadAmplitude, plateDesignJob.ElementPositions[i]);

                governingEdgeAmplitudeProof = (DndConcreteEdgeProof) DetermineGoverningProof
                        (amplitudeProof, governingEdgeAmplitudeProof);
            }




            // Steel and edge proofs are always reported, whatever the punching outcome.
            proofs.Add(governingSteelProof);

            proofs.Add(governingSteelAmplitudeProof);

            proofs.Add(governingEdgeProof);



            proofs.Add(governingEdgeAmplitudeProof);



            // Positive infinity is the marker CalcConcretePunchingProofs writes when min(E_l, E_r)
            // is not above half of B_x; when the governing punching proof carries it, the punching
            // pair is replaced by the two concrete shear pairs. An empty position list leaves the
            // placeholder at negative infinity, so the punching branch is taken.
            if (governingPunchingProof.Utilization != double.PositiveInfinity)
            {
                proofs.Add(governingPunchingProof);


                proofs.Add(governingPunchingAmplitudeProof);
            }

            else
            {
                // Fallback order: the longitudinal reinforcement pair first, then the unreinforced
                // pair.
                proofs.Add(governingLongReinfProof);


                proofs.Add(governingLongReinfAmplitudeProof);


                proofs.Add(governingNoReinfProof);


                proofs.Add(governingNoReinfAmplitudeProof);
            }




            return proofs;
        }


        /// <summary>
        /// Builds the steel proof pair for one position. Both resistances are read from the element
        /// at the same effective opening, joint width plus longitudinal movement; for example a
        /// joint width of 20 and a movement of 10 query the element at 30. Fields belonging to the
        /// other proof type are set to NaN so each proof shows only its own quantities.
        /// </summary>
        private Tuple<Proof, Proof> CalcSteelProofs(DesignJobPlate plateDesignJob, double verticalLoad, double loadAmplitude, ElementPosition position)
        {
            FensanorDndElement element =
                    (FensanorDndElement) plateDesignJob.DowelSystemElement;


            DndSteelProof proof = new DndSteelProof();

            proof.IsDynamicLoadAmplitude = false;


            // The static resistance depends on the opening, not on the position; only the action
            // changes from one position to the next.
            proof.V_Rd_s = element.GetShearForceBearingCapacitySteel
                    (plateDesignJob.JointWidth + plateDesignJob.LongitudinalMovement);




            proof.V_Ed = verticalLoad;

            // Resistance and Action are the generic fields passed to FindUtilizationValue and used
            // by the base class; the named fields keep the same values for reporting.
            proof.Resistance = proof.V_Rd_s;


            proof.Action = proof.V_Ed;

            proof.Utilization = FindUtilizationValue(proof.Action,
                                                     proof.Resistance);




            // The proof state is derived only from the utilization just computed, so it must
            // follow that assignment.
            proof.ProofState = FindProofState(proof.Utilization);


            proof.Position = position;

            // NaN marks the amplitude quantities as not applicable to the static proof.
            proof.Delta_V_Ed = double.NaN;

            proof.Delta_V_Rd_s = double.NaN;







            // The amplitude proof uses the element's amplitude capacity and the position's dynamic
            // load amplitude in place of the static pair.
            DndSteelProof amplitudeProof = new DndSteelProof();

            amplitudeProof.IsDynamicLoadAmplitude = true;


            amplitudeProof.Delta_V_Rd_s = element.GetShearForceAmplitudeSteel
                    (plateDesignJob.JointWidth + plateDesignJob.LongitudinalMovement);




            amplitudeProof.Delta_V_Ed = loadAmplitude;

            amplitudeProof.Resistance = amplitudeProof.Delta_V_Rd_s;


            amplitudeProof.Action = amplitudeProof.Delta_V_Ed;

            amplitudeProof.Utilization = FindUtilizationValue(amplitudeProof.Action,
                                                              amplitudeProof.Resistance);




            amplitudeProof.ProofState = FindProofState(amplitudeProof.Utilization);


            amplitudeProof.Position = position;

            // Static quantities are blanked with NaN on the amplitude proof.
            amplitudeProof.V_Rd_s = double.NaN;

            amplitudeProof.V_Ed = double.NaN;



            return Tuple.Create<Proof, Proof>(proof, amplitudeProof);
        }


        /// <summary>
        /// Returns only the static edge proof, Item1 of CalcElementConcEdgeCapacity; the cast
        /// expects that item to be a DndConcreteEdgeProof.
        /// </summary>
        private DndConcreteEdgeProof CalcConcreteEdgeProof(DesignJobPlate plateDesignJob, double verticalLoad, double loadAmplitude, ElementPosition position)
        {
            // Set proof values
            DndConcreteEdgeProof edgeProof =
                    (DndConcreteEdgeProof) CalcElementConcEdgeCapacity(plateDesignJob, verticalLoad,
                        loadAmplitude,
                        position).Item1;


            return edgeProof;
        }

        /// <summary>
        /// Same call as CalcConcreteEdgeProof but keeps Item2, the amplitude edge proof, so the
        /// edge capacity is evaluated twice per position.
        /// </summary>
        private DndConcreteEdgeProof CalcConcreteEdgeAmplitudeProof(DesignJobPlate plateDesignJob, double verticalLoad, double loadAmplitude, ElementPosition position)
        {
            // Set proof values
            DndConcreteEdgeProof edgeProof =
                    (DndConcreteEdgeProof) CalcElementConcEdgeCapacity(plateDesignJob, verticalLoad,
                        loadAmplitude,
                        position).Item2;


            return edgeProof;
        }


        /// <summary>
        /// The static proof is the base class's EN unreinforced shear proof re-typed as a DND
        /// proof, so it depends only on the vertical load.
        /// </summary>
        private Tuple<Proof, Proof> CalcConcreteNoReinfProofs(DesignJobPlate plateDesignJob, double verticalLoad, double loadAmplitude, ElementPosition position)
        {
            // The EN calculation receives only the vertical load, so its utilization and state are
            // already final for the static proof and are copied as they are.
            EnConcreteNoReinfProof enProof = CalcEnElemConcShearCapacityNoReinf(plateDesignJob, verticalLoad, position);

            DndConcreteNoReinfProof proof = new DndConcreteNoReinfProof
            {
                Action = enProof.Action,
                C_nom = enProof.C_nom,
                D = enProof.D,
                F_ck = enProof.F_ck,
                D_l = enProof.D_l,
                Delta_V_Ed = double.NaN,
                Delta_V_Rd_c = double.NaN,
                E = enProof.E,
                Gamma_c = enProof.Gamma_c,
                H = enProof.H,
                IsDynamicLoadAmplitude = false,
                K = enProof.K,
                K_1 = enProof.K_1,
                K_2 = enProof.K_2,
                Nu_min = enProof.Nu_min,
                Position = enProof.Position,
                Prefactor_Nu_Min = enProof.Prefactor_Nu_Min,
                ProofState = enProof.ProofState,
                Resistance = enProof.Resistance,
                Utilization = enProof.Utilization,
                V_Ed = enProof.V_Ed,
                V_Rd_c = enProof.V_Rd_c
            };

            // The amplitude proof copies geometry, material values and V_Rd_c from the EN result
            // but not its action, resistance or utilization; those are set below.
            DndConcreteNoReinfProof amplitudeProof = new DndConcreteNoReinfProof
            {
                C_nom = enProof.C_nom,
                D = enProof.D,
                F_ck = enProof.F_ck,
                D_l = enProof.D_l,
                E = enProof.E,
                Gamma_c = enProof.Gamma_c,
                H = enProof.H,
                IsDynamicLoadAmplitude = true,
                K = enProof.K,
                K_1 = enProof.K_1,
                K_2 = enProof.K_2,
                Nu_min = enProof.Nu_min,
                Position = enProof.Position,
                Prefactor_Nu_Min = enProof.Prefactor_Nu_Min,
                V_Ed = enProof.V_Ed,
                V_Rd_c = enProof.V_Rd_c
            };

            // The amplitude resistance is half the static shear capacity; for example V_Rd_c = 40
            // gives Delta_V_Rd_c = 20, and an amplitude of 5 is then checked against 20.
            amplitudeProof.Delta_V_Rd_c = amplitudeProof.V_Rd_c / 2.0;
            amplitudeProof.Delta_V_Ed = loadAmplitude;
            amplitudeProof.Action = amplitudeProof.Delta_V_Ed;
            amplitudeProof.Resistance = amplitudeProof.Delta_V_Rd_c;
            // Utilization and state are recomputed because the amplitude action and resistance
            // differ from those of the EN proof.
            amplitudeProof.Utilization = FindUtilizationValue(amplitudeProof.Action, amplitudeProof.Resistance);
            amplitudeProof.ProofState = FindProofState(amplitudeProof.Utilization);

            return Tuple.Create<Proof, Proof>(proof, amplitudeProof);
        }

        /// <summary>
        /// Works like CalcConcreteNoReinfProofs but for the longitudinally reinforced EN shear
        /// proof, which also carries reinforcement areas, the ratio and the C_Rkc and C_Rdc
        /// coefficients.
        /// </summary>
        private Tuple<Proof, Proof> CalcConcreteLongReinfProofs(DesignJobPlate plateDesignJob, double verticalLoad, double loadAmplitude, ElementPosition position)
        {
            EnConcreteLongReinfProof enProof = CalcEnElemConcShearCapacityLongReinf(plateDesignJob, verticalLoad, position);

            DndConcreteLongReinfProof proof = new DndConcreteLongReinfProof
            {
                Action = enProof.Action,
                A_c = enProof.A_c,
                A_s = enProof.A_s,
                C_nom = enProof.C_nom,
                C_Rdc = enProof.C_Rdc,
                C_Rkc = enProof.C_Rkc,
                D = enProof.D,
                Delta_V_Ed = double.NaN,
                Delta_V_Rd_c = double.NaN,
                D_l = enProof.D_l,
                E = enProof.E,
                F_ck = enProof.F_ck,
                Gamma_c = enProof.Gamma_c,
                H = enProof.H,
                IsDynamicLoadAmplitude = false,
                K = enProof.K,
                K_1 = enProof.K_1,
                K_2 = enProof.K_2,
                N_l = enProof.N_l,
                Position = enProof.Position,
                ProofState = enProof.ProofState,
                Resistance = enProof.Resistance,
                Rho_l = enProof.Rho_l,
                Utilization = enProof.Utilization,
                V_Ed = enProof.V_Ed,
                V_Rd_c = enProof.V_Rd_c
            };

            // Utilization is copied from the EN result here and then replaced below by the
            // amplitude check.
            DndConcreteLongReinfProof amplitudeProof = new DndConcreteLongReinfProof
            {
                A_c = enProof.A_c,
                A_s = enProof.A_s,
                C_nom = enProof.C_nom,
                C_Rdc = enProof.C_Rdc,
                C_Rkc = enProof.C_Rkc,
                D = enProof.D,
                D_l = enProof.D_l,
                E = enProof.E,
                F_ck = enProof.F_ck,
                Gamma_c = enProof.Gamma_c,
                H = enProof.H,
                IsDynamicLoadAmplitude = true,
                K = enProof.K,
                K_1 = enProof.K_1,
                K_2 = enProof.K_2,
                N_l = enProof.N_l,
                Position = enProof.Position,
                Rho_l = enProof.Rho_l,
                Utilization = enProof.Utilization,
                V_Ed = enProof.V_Ed,
                V_Rd_c = enProof.V_Rd_c
            };

            amplitudeProof.Delta_V_Ed = loadAmplitude;
            // Half the static capacity again serves as the amplitude resistance.
            amplitudeProof.Delta_V_Rd_c =
                                               amplitudeProof.V_Rd_c / 2.0;


            amplitudeProof.Action = amplitudeProof.Delta_V_Ed;
            amplitudeProof.Resistance = amplitudeProof.Delta_V_Rd_c;
            amplitudeProof.Utilization = FindUtilizationValue(amplitudeProof.Action,
                                                              amplitudeProof.Resistance);

            amplitudeProof.ProofState = FindProofState(amplitudeProof.Utilization);

            return Tuple.Create<Proof, Proof>(proof, amplitudeProof);
        }


        /// <summary>
        /// Computes the punching proof pair for one position from slab geometry, reinforcement and
        /// the selected norm. The effective depth, the widths B_x and B_y and the bars counted
        /// inside them give the reinforcement ratio, from which the norm's formula yields V_Rd_c
        /// along perimeter U. The check is run only when both influence widths of the position
        /// exceed half of B_x; otherwise utilization is set to positive infinity, which
        /// DoPlateDesign reads as punching not applicable.
        /// </summary>
        private Tuple<Proof, Proof> CalcConcretePunchingProofs(DesignJobPlate plateDesignJob, double verticalLoad, double loadAmplitude, ElementPosition position)
        {
            // L_c depends on the job's IsAcousticBox flag, which GetProofsBySideInstallType has
            // set to false.
            DndConcretePunchingProof proof = new DndConcretePunchingProof
            {
                F_ck = plateDesignJob.ConcreteClassElem.CharCylinderCompressiveStrength,
                H = plateDesignJob.ConcSlabThickness,
                C_nom = plateDesignJob.ConcCoverTop,
                C_nom_side = plateDesignJob.ConcCoverSide,

                L_c = Get_Lc(plateDesignJob.DowelSystemElement, plateDesignJob.IsAcousticBox)
            };

            proof.D_q = (double) plateDesignJob.SuspendedReinforcement.Diameter;

            proof.D_l = (double) plateDesignJob.LongitudinalReinforcement.Diameter;


            // Effective depth is the slab thickness minus top cover minus half of both bar
            // diameters. Example: H = 250, C_nom = 30, D_l = 12 and D_q = 10 give D = 250 − 30 −
            // 11 = 209.
            proof.D = proof.H - proof.C_nom -
                      (proof.D_l +
                       proof.D_q) / 2.0;


            // B_x is three effective depths plus L_c, and B_y is one and a half depths plus the
            // side cover; with D = 209, L_c = 100 and side cover 30 this gives B_x = 727 and B_y =
            // 343.5.
            proof.B_x = 3 * proof.D + proof.L_c;

            proof.B_y = 1.5 * proof.D +
                        proof.C_nom_side;



            uint suspendedReinfCount;

            uint longReinfCount;



            // Bar counts are determined for the widths just computed, so B_x and B_y must be set
            // before this call.
            GetReinfCountForPunchingProof(plateDesignJob.DowelSystemElement,
                                          plateDesignJob.SuspendedReinforcement, plateDesignJob.LongitudinalReinforcement,
                                          plateDesignJob.ConcCoverSide,
                                          proof.B_x,
                                          proof.B_y,
                                          out suspendedReinfCount,
                                          out longReinfCount);


            // At most six bars of each kind are credited; a count of 9 becomes 6.
            proof.N_q = Math.Min(suspendedReinfCount, 6u);

            proof.N_l = Math.Min(longReinfCount, 6u);

            // Suspended bars give the reinforcement area in x, and longitudinal bars give the area
            // in y.
            proof.A_slx = proof.N_q * FindAreaFromDiameter(
                proof.D_q);

            proof.A_sly = proof.N_l * FindAreaFromDiameter(
                proof.D_l);



            proof.Gamma_c = plateDesignJob.ConcreteMaterialSafetyFactor;

            proof.Gamma_s = plateDesignJob.ReinforcementMaterialSafetyFactor;

            proof.Alpha_cc = plateDesignJob.ConcreteMaterialReductionFactor;

            proof.F_yk = plateDesignJob.YieldStrength;

            // Design strengths are derived from characteristic values and the job's safety and
            // reduction factors; both Rho_l2 formulas below use them.
            proof.F_yd = proof.F_yk / proof.Gamma_s;

            proof.F_cd = proof.F_ck * proof.Alpha_cc /
                         proof.Gamma_c;



            // The size factor is capped at 2; D = 209 gives 1 + sqrt(0.957) ≈ 1.978, while any D
            // of 200 or less gives 2.
            proof.K = Math.Min(1.0 + Math.Sqrt(200.0 / proof.D), 2.0);

            proof.Beta = GetPunchingBetaFactor(plateDesignJob.ElementPositions,
                position, plateDesignJob);


            // Item1 and Item2 become E_l and E_r, computed from the positions and the joint
            // length; both feed the applicability test below.
            Tuple<double, double> eccResult = FindElementInfluenceWidth(plateDesignJob.ElementPositions,
                position, plateDesignJob.JointLength);



            proof.E_l = eccResult.Item1;

            proof.E_r = eccResult.Item2;






            proof.ProofNorm = plateDesignJob.ConcPunchProofNormForDndElem;

            // Both norms share the perimeter, area and ratio steps; they differ in the Rho_l2
            // limit, the C_Rkc constant and whether a minimum shear stress applies.
            switch (plateDesignJob.ConcPunchProofNormForDndElem)
            {
                case FensanorDndPunchingProofNorm.Din1045_1:
                    // Perimeter as coded is a multiple of D plus twice the side cover plus L_c;
                    // with D = 209, side cover 30 and L_c = 100, U ≈ 984.9 + 60 + 100 = 1144.9.
                    proof.U = 4.712388980384690 * proof.D +
                              2 * proof.C_nom_side +
                              proof.L_c;


                    proof.A_cx = proof.D * proof.B_x;

                    proof.A_cy = proof.D * proof.B_y;



                    proof.Rho_lx = proof.A_slx / proof.A_cx;

                    proof.Rho_ly = proof.A_sly / proof.A_cy;



                    // The combined ratio is the geometric mean of the two directions; 0.004 and
                    // 0.009 give 0.006, which is then capped by Rho_l2 and 0.02.
                    proof.Rho_l1 = Math.Sqrt(proof.Rho_lx * proof.Rho_ly);


                    proof.Rho_l2 = (0.4 * proof.F_cd) /
                                   (proof.F_yd * proof.Alpha_cc);



                    proof.Rho_l = Math.Min(0.02, Math.Min(proof.Rho_l2,
                        proof.Rho_l1));


                    proof.C_Rkc = 0.21;

                    proof.C_Rdc = proof.C_Rkc / proof.Gamma_c;





                    // No minimum shear stress is used under this norm, so both fields are NaN.
                    proof.Nu_min = double.NaN;

                    proof.Prefactor_Nu_Min = double.NaN;



                    // V_Rd_c = C_Rdc · K · (100 · Rho_l · F_ck)^(1/3) · U · D / Beta; a larger
                    // Beta lowers the capacity proportionally.
                    proof.V_Rd_c = proof.C_Rdc * proof.K *
                                   Math.Pow(100 * proof.Rho_l * proof.F_ck,
                                            1.0 / 3.0) * proof.U *
                                   (proof.D / proof.Beta);


                    break;

                case FensanorDndPunchingProofNorm.EC2:
                    proof.U = 4.712388980384690 * proof.D +
                              2 * proof.C_nom_side +
                              proof.L_c;


                    proof.A_cx = proof.D * proof.B_x;

                    proof.A_cy = proof.D * proof.B_y;



                    proof.Rho_lx = proof.A_slx / proof.A_cx;

                    proof.Rho_ly = proof.A_sly / proof.A_cy;



                    proof.Rho_l1 = Math.Sqrt(proof.Rho_lx * proof.Rho_ly);


                    proof.Rho_l2 = 0.5 * proof.F_cd / proof.F_yd;



                    proof.Rho_l = Math.Min(0.02, Math.Min(proof.Rho_l2,
                        proof.Rho_l1));


                    proof.C_Rkc = 0.18;

                    proof.C_Rdc = proof.C_Rkc / proof.Gamma_c;





                    // The prefactor comes from the job rather than from a constant.
                    proof.Prefactor_Nu_Min = plateDesignJob.MinShearResFactor;



                    // The minimum shear stress is the prefactor over Gamma_c, times K^1.5, times
                    // sqrt(F_ck). K is already at most 2, so the inner Math.Min leaves it
                    // unchanged. Example: prefactor 0.035, Gamma_c 1.5, K 2 and F_ck 30 give about
                    // 0.0233 · 2.828 · 5.477 ≈ 0.361.
                    proof.Nu_min = (proof.Prefactor_Nu_Min / proof.Gamma_c) *
                                   Math.Pow(
                                       Math.Min(proof.K, 2.0), 1.5) *
                                   Math.Pow(proof.F_ck, 0.5);



                    double shearResistance = proof.C_Rdc * proof.K *
                                             Math.Pow(100 * proof.Rho_l *
                                                      proof.F_ck, 1.0 / 3.0);


                    // The larger of the minimum stress and the ratio-based stress is applied over
                    // U · D / Beta.
                    proof.V_Rd_c = Math.Max(proof.Nu_min, shearResistance) * proof.U *
                                   (proof.D / proof.Beta);
                    break;
            }



            // Amplitude fields are NaN on the static proof.
            proof.Delta_V_Ed = double.NaN;

            proof.Delta_V_Rd_c = double.NaN;





            proof.V_Ed = verticalLoad;

            proof.Resistance = proof.V_Rd_c;

            proof.Action = proof.V_Ed;




            // Applicability test: both influence widths must exceed half of B_x. With B_x = 727
            // the limit is 363.5, so E_l = 400 with E_r = 300 fails, and utilization becomes
            // positive infinity instead of a computed value.
            if (Math.Min(proof.E_l, proof.E_r) > 0.5 * proof.B_x)
            {
                proof.Utilization = FindUtilizationValue(proof.Action,
                                                         proof.Resistance);
            }

            else
            {
                proof.Utilization = double.PositiveInfinity;
            }


            proof.ProofState = FindProofState(proof.Utilization);

            proof.Position = position;







            // The amplitude proof copies every input and intermediate value of the static proof
            // instead of recomputing them, and it carries the same V_Ed.
            DndConcretePunchingProof amplitudeProof = new DndConcretePunchingProof
            {
                F_ck = proof.F_ck,
                H = proof.H,
                C_nom = proof.C_nom,
                C_nom_side = proof.C_nom_side,
                L_c = proof.L_c,
                D_l = proof.D_l,
                D_q = proof.D_q,
                N_l = proof.N_l,
                N_q = proof.N_q,
                A_slx = proof.A_slx,
                A_sly = proof.A_sly,
                Gamma_c = proof.Gamma_c,
                Gamma_s = proof.Gamma_s,
                Alpha_cc = proof.Alpha_cc,
                F_yk = proof.F_yk,
                F_yd = proof.F_yd,
                F_cd = proof.F_cd,
                D = proof.D,
                K = proof.K,
                Beta = proof.Beta,
                V_Ed = proof.V_Ed,
                E_l = proof.E_l,
                E_r = proof.E_r,
                IsDynamicLoadAmplitude = true,
                ProofNorm = proof.ProofNorm
            };

            // Both branches copy the same set of norm-dependent values from the static proof.
            switch (plateDesignJob.ConcPunchProofNormForDndElem)
            {
                case FensanorDndPunchingProofNorm.Din1045_1:
                    amplitudeProof.B_x = proof.B_x;
                    amplitudeProof.B_y = proof.B_y;


                    amplitudeProof.U = proof.U;


                    amplitudeProof.A_cx = proof.A_cx;
                    amplitudeProof.A_cy = proof.A_cy;

                    amplitudeProof.Rho_lx = proof.Rho_lx;
                    amplitudeProof.Rho_ly = proof.Rho_ly;
                    amplitudeProof.Rho_l1 = proof.Rho_l1;
                    amplitudeProof.Rho_l2 = proof.Rho_l2;
                    amplitudeProof.Rho_l = proof.Rho_l;

                    amplitudeProof.C_Rdc = proof.C_Rdc;
                    amplitudeProof.C_Rkc = proof.C_Rkc;

                    amplitudeProof.Nu_min = proof.Nu_min;
                    amplitudeProof.Prefactor_Nu_Min = proof.Prefactor_Nu_Min;

                    amplitudeProof.V_Rd_c = proof.V_Rd_c;
                    break;

                case FensanorDndPunchingProofNorm.EC2:
                    amplitudeProof.B_x = proof.B_x;
                    amplitudeProof.B_y = proof.B_y;


                    amplitudeProof.U = proof.U;


                    amplitudeProof.A_cx = proof.A_cx;
                    amplitudeProof.A_cy = proof.A_cy;

                    amplitudeProof.Rho_lx = proof.Rho_lx;
                    amplitudeProof.Rho_ly = proof.Rho_ly;
                    amplitudeProof.Rho_l1 = proof.Rho_l1;
                    amplitudeProof.Rho_l2 = proof.Rho_l2;
                    amplitudeProof.Rho_l = proof.Rho_l;

                    amplitudeProof.C_Rdc = proof.C_Rdc;
                    amplitudeProof.C_Rkc = proof.C_Rkc;

                    amplitudeProof.Nu_min = proof.Nu_min;
                    amplitudeProof.Prefactor_Nu_Min = proof.Prefactor_Nu_Min;

                    amplitudeProof.V_Rd_c = proof.V_Rd_c;
                    break;
            }



            amplitudeProof.Delta_V_Ed = loadAmplitude;

            // The amplitude resistance is half the punching capacity, as in the other concrete
            // proofs.
            amplitudeProof.Delta_V_Rd_c = amplitudeProof.V_Rd_c / 2.0;




            amplitudeProof.Resistance = amplitudeProof.Delta_V_Rd_c;

            amplitudeProof.Action = amplitudeProof.Delta_V_Ed;





            // This is the same width test as for the static proof, so both punching proofs of a
            // position are either evaluated or both set to positive infinity.
            if (Math.Min(amplitudeProof.E_l, amplitudeProof.E_r) > 0.5 * amplitudeProof.B_x)
            {
                amplitudeProof.Utilization = FindUtilizationValue(amplitudeProof.Action,
                                                                  amplitudeProof.Resistance);
            }

            else
            {
                amplitudeProof.Utilization = double.PositiveInfinity;
            }


            amplitudeProof.ProofState = FindProofState(amplitudeProof.Utilization);

            amplitudeProof.Position = position;


            return Tuple.Create<Proof, Proof>(proof, amplitudeProof);
        }
    }
}
