/*
 * Runs the girder-related element design checks and supplies the geometry and reinforcement
 * helpers they rely on. Each Perform method walks the job's element positions and reads that
 * position's vertical load from ElementPositionResults. It hands that load to a calculation
 * routine and keeps the returned proof with the highest utilization through
 * DetermineGoverningProof. EvaluateSuspReinfSteelProof first fills a proof's inputs from a girder
 * or wall job, then derives the required and provided steel area, resistance, utilization and
 * state. GetEdgeDistanceAndCover turns slab geometry into the governing edge distance, cover and
 * signed action by calling CalcConcreteEdgeDistance for the relevant faces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Calculation
{
    /// <summary>
    /// Performs element design calculations.
    /// </summary>
    public partial class DesignService
    {
        /// <summary>
        /// Evaluates the suspended and the longitudinal reinforcement proofs at every element
        /// position and returns the two governing ones, suspended first. With no positions, the
        /// loop does not run and both sentinel proofs come back with NegativeInfinity utilization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected List<Proof> PerformFensanorElementDesignGirder(DesignJobGirder designJobGirder)
        {
            List<Proof> listofProofs = new List<Proof>();

            Proof tempProof = null;
            // The NegativeInfinity utilization lets the first computed proof with a real
            // utilization replace these placeholders in DetermineGoverningProof.
            var govProofSusp = new SuspReinfSteelProof { Utilization = double.NegativeInfinity };
            var govProofLong = new LongReinfGirderProof { Utilization = double.NegativeInfinity };

            double verticalLoad = double.NaN;

            // Find worst element in loading condition
            for (int i = 0; i < designJobGirder.ElementPositions.Count; i++)
            {
                // ElementPositionResults is indexed by the position object itself, so every listed
                // position must have an entry there or the lookup throws.
                verticalLoad = designJobGirder.ElementPositionResults[designJobGirder.ElementPositions[i]].VerticalLoad;

                // Reinf steel design
                tempProof = CalcSuspReinfGirder(designJobGirder, verticalLoad, designJobGirder.ElementPositions[i]);
                // The explicit cast throws at runtime unless CalcSuspReinfGirder returned a
                // SuspReinfSteelProof. The same holds for CalcLongReinfGirder and
                // LongReinfGirderProof below.
                govProofSusp = (SuspReinfSteelProof)DetermineGoverningProof(tempProof, govProofSusp);


                // Long reinf design
                tempProof = CalcLongReinfGirder(designJobGirder, verticalLoad, designJobGirder.ElementPositions[i]);
                govProofLong = (LongReinfGirderProof)DetermineGoverningProof(tempProof, govProofLong);

            }

            // The order is fixed: index 0 holds the suspended reinforcement proof and index 1 the
            // longitudinal one.
            listofProofs.Add(govProofSusp);
            listofProofs.Add(govProofLong);

            return listofProofs;
        }

        /// <summary>
        /// Same governing-proof search as the girder method, but for a plate job with one concrete
        /// edge proof per position, so the result list always holds exactly one proof.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected List<Proof> PerformEgcodubelElementDesignGirder(DesignJobPlate designJobPlate)
        {
            List<Proof> listofProofs = new List<Proof>();

            Proof tempProof = null;
            // Sentinel proof; if there are no positions, or no computed utilization exceeds
            // NegativeInfinity, this object is what gets returned.
            var govProof = new ConcreteEdgeProof { Utilization = double.NegativeInfinity };

            double verticalLoad = double.NaN;
            double horizontalLoad = double.NaN;

            // Find worst element in loading condition
            for (int i = 0; i < designJobPlate.ElementPositions.Count; i++)
            {
                verticalLoad = designJobPlate.ElementPositionResults[designJobPlate.ElementPositions[i]].VerticalLoad;
                


                // The horizontal load passed here is the local value declared above; the loop only
                // ever assigns the vertical load.
                tempProof = CalcEgcodubelConcEdgeCapacityIndependent(designJobPlate, verticalLoad, horizontalLoad, designJobPlate.ElementPositions[i]);
                govProof = (ConcreteEdgeProof)DetermineGoverningProof(tempProof, govProof);

            }

            listofProofs.Add(govProof);

            return listofProofs;
        }

        /// <summary>
        /// Identical flow to the Egcodubel variant, differing only in the capacity routine called
        /// per position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected List<Proof> PerformSollabexElementDesignGirder(DesignJobPlate designJobPlate)
        {
            List<Proof> listofProofs = new List<Proof>();

            Proof tempProof = null;
            var govProof = new ConcreteEdgeProof { Utilization = double.NegativeInfinity };

            double verticalLoad = double.NaN;
            double horizontalLoad = double.NaN;

            // Find worst element in loading condition
            for (int i = 0; i < designJobPlate.ElementPositions.Count; i++)
            {
                verticalLoad = designJobPlate.ElementPositionResults[designJobPlate.ElementPositions[i]].VerticalLoad;


                // The result must be a ConcreteEdgeProof, or the cast on the next line throws.
                tempProof = CalcSollabexConcEdgeCapacityAcBoxIndependent(designJobPlate, verticalLoad, horizontalLoad, designJobPlate.ElementPositions[i]);
                govProof = (ConcreteEdgeProof)DetermineGoverningProof(tempProof, govProof);

            }

            listofProofs.Add(govProof);

            return listofProofs;
        }


        /// <summary>
        /// Area of a circle from its diameter, π/4·d². For example, d = 10 gives about 78.54 in
        /// squared input units.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double FindAreaFromDiameter(double diameter)
        {
            return Math.PI / 4 * Math.Pow(diameter, 2);
        }

        /// <summary>
        /// Returns whichever proof has the larger utilization. Because the comparison is strict, a
        /// tie keeps the existing governing proof, so the earliest position wins. A NaN utilization
        /// in tempProof never replaces the current one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Proof DetermineGoverningProof(Proof tempProof, Proof govProof)
        {
            // Both arguments must be non-null, since Utilization is read from each.
            if (tempProof.Utilization > govProof.Utilization)
            {
                return tempProof;
            }

            return govProof;
        }

        /// <summary>
        /// Degrees to radians, for example 90 gives π/2 ≈ 1.5708.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double FindAngleInRad(double angleInDeg)
        {
            return angleInDeg * (Math.PI / 180.0);
        }

        /// <summary>
        /// Determines the number of bars and stirrups inside the concrete punching shear perimeter.
        /// </summary>
        /// <param name="dowel">Load transfer dowel system element.</param>
        /// <param name="suspended">Suspended reinforcement (stirrups).</param>
        /// <param name="longitudinal">Longitudinal reinforcement (top/bottom steel).</param>
        /// <param name="concCoverSide">Concrete cover for the side faces.</param>
        /// <param name="b_x">Concrete punching shear perimeter in lateral (axial) direction.</param>
        /// <param name="b_y">Concrete punching shear perimeter in height (vertical) direction.</param>
        /// <param name="stirrupsInsidePerimeter">Number of suspended reinforcements (stirrups) inside the punching shear perimeter.</param>
        /// <param name="longBarsInsidePerimeter">Number of longitudinal reinforcements (top/bottom steel) inside the punching shear perimeter.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void GetReinfCountForPunchingProof(DowelSystemElement dowel, ReinforcementDefinition suspended, ReinforcementDefinition longitudinal,
                                                      double concCoverSide, double b_x, double b_y, out uint stirrupsInsidePerimeter, out uint longBarsInsidePerimeter)
        {
            // Distance from the element centreline outward along one side. Stirrups sit
            // symmetrically, so each accepted step counts two stirrups.
            double horizontalSpace = 0;
            stirrupsInsidePerimeter = 0;

            // Walks at most half of the suspended bar count, because each iteration represents one
            // mirrored pair.
            for (int countStirrups = 0; countStirrups < GetBarCount(suspended) / 2; countStirrups++)
            {
                // The first stirrup sits half of spacing 0 from the centre, the second spacing 1
                // further out, and all later ones spacing 2 apart, each step adding one bar
                // diameter. Example with spacing0 = 100, spacing1 = 80, spacing2 = 80, diameter 10
                // and b_x = 400: the steps reach 60, 150 and then 240, which exceeds 200, so the
                // count is 4.
                if (countStirrups == 0)
                    horizontalSpace += GetReinforcementSpacing0(suspended) / 2 + GetReinforcementDiameter(suspended);
                else if (countStirrups == 1)
                    horizontalSpace += ReadReinforcementDefSpacing1(suspended) + GetReinforcementDiameter(suspended);
                else
                    horizontalSpace += GetReinforcementSpacing2(suspended) + GetReinforcementDiameter(suspended);

                // Exit condition
                if (horizontalSpace > b_x / 2) break;

                // Counted only after the exit check passes, so a stirrup that lies beyond half the
                // perimeter width is never included.
                stirrupsInsidePerimeter += 2;
            }

            // Measured from the side face, so unlike the horizontal loop the limit is the full b_y
            // rather than half of it.
            double verticalSpace = 0;
            longBarsInsidePerimeter = 0;

            // Like the stirrup loop, this iterates over half the longitudinal bar count, but each
            // accepted bar adds one rather than two.
            for (int countBars = 0; countBars < GetBarCount(longitudinal) / 2; countBars++)
            {
                // The first bar's position includes the side cover, the stirrup diameter and its
                // own diameter. Later bars add spacing 1 plus one bar diameter. Example with cover
                // 30, stirrup 10, bar 12, spacing 100 and b_y = 200: the positions are 52, then
                // 164, then 276, which exceeds 200, so the count is 2.
                if (countBars == 0)
                    verticalSpace += concCoverSide + GetReinforcementDiameter(suspended) + GetReinforcementDiameter(longitudinal);
                else
                    verticalSpace += ReadReinforcementDefSpacing1(longitudinal) + GetReinforcementDiameter(longitudinal);

                // Exit condition
                if (verticalSpace > b_y) break; 

                // Both out parameters are set to zero before their loops, so a zero bar count or
                // an immediate exit yields 0.
                longBarsInsidePerimeter += 1;
            }
        }

        /// <summary>
        /// Gets the reinforcement area per meter of element
        /// </summary>
        /// <param name="reinfDiam">Diameter of the reinforcement</param>
        /// <param name="reinfSpacing">Spacing in between bars, m</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetReinfAreaPerMeter(double reinfDiam, double reinfSpacing)
        {
            // Area of 1 steel bar
            double reinfArea = Math.Pow(reinfDiam, 2) * Math.PI / 4;

            // How many bars in a 1 meter band
            double numBarsPerMeter = 1000 / reinfSpacing;

            // Steel area in 1 meter band
            double reinfAreaPerMeter = reinfArea * numBarsPerMeter;

            // Example: a diameter of 10 at spacing 200 gives 78.54 per bar times 5 bars, about
            // 392.7. The 1000 in the bar count assumes the spacing is in the same unit as a
            // 1000-per-metre length. A zero spacing makes the count infinite.
            return reinfAreaPerMeter;
        }

        /// <summary>
        /// Computes the distance between the element and the concrete face for the given side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double CalcConcreteEdgeDistance(ElementSide side, double slabThickness, double centerlineOffset, double elevation, double plateOffset, bool oppositeFace)
        {
            // The left near face is measured as elevation from one slab face. The right near face
            // is measured as slab thickness minus plate offset minus elevation. The opposite-face
            // distances are their complements, so near plus opposite always equals slab thickness.
            double result = 0;

            // Example with thickness 250, elevation 80 and plate offset 20: left gives 80 on the
            // near face and 170 opposite, right gives 150 on the near face and 100 opposite.
            if (oppositeFace)
            {
                if (side == ElementSide.Left)
                {
                    result = slabThickness - elevation;
                }
                else if (side == ElementSide.Right)
                {
                    result = elevation + plateOffset;
                }
                else
                {
                    // Any side other than Left or Right yields a zero distance.
                    result = 0.0;
                }
            }
            else
            {
                if (side == ElementSide.Left)
                {
                    result = elevation;
                }
                else if (side == ElementSide.Right)
                {
                    result = slabThickness - plateOffset - elevation;
                }
                else
                {
                    result = 0.0;
                }
            }

            return result;
        }

        /// <summary>
        /// Evaluates the suspended reinforcement steel proof of a girder or wall design job.
        /// </summary>
        /// <param name="djob">Design job.</param>
        /// <param name="VEdsup">Maximum vertical force (girder).</param>
        /// <param name="ep">Element position (girder).</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SuspReinfSteelProof EvaluateSuspReinfSteelProof(DesignJob djob, double VEdsup, ElementPosition ep)
        {
            // The returned proof holds inputs copied from the job, followed by values derived from
            // them; the reads below depend on the writes happening first.
            var suspReinfSteelProof = new SuspReinfSteelProof();

            // For a job that is neither a girder nor a wall, neither branch runs and the common
            // calculation below works on a proof with default inputs.
            if (djob is DesignJobGirder)
            {
                var djobG = (DesignJobGirder)djob;

                WriteSteelProofFYk(suspReinfSteelProof, GetJobFyk(djobG));
                WriteSteelProofGammaS(suspReinfSteelProof, GetReinforcementMaterialSafetyFactor(djobG));
                // Design yield strength fyd = fyk / γs, read back from the proof, so FYk and
                // GammaS must be written first. For example, 500 / 1.15 gives about 434.8.
                WriteSteelProofFYd(suspReinfSteelProof, ReadSteelProofFYk(suspReinfSteelProof) / ReadSteelProofGammaS(suspReinfSteelProof));
                WriteSteelProofN(suspReinfSteelProof, GetBarCount(GetGirderSuspendedReinforcement(djobG)));
                WriteSteelProofNLegs(suspReinfSteelProof, GetLegCount(GetGirderSuspendedReinforcement(djobG)));
                WriteSteelProofD(suspReinfSteelProof, GetReinforcementDiameter(GetGirderSuspendedReinforcement(djobG)));
                WriteSteelProofVEd(suspReinfSteelProof, VEdsup);
                SetProofPosition(suspReinfSteelProof, ep);
            }
            else if (djob is DesignJobWall)
            {
                var djobW = (DesignJobWall)djob;

                WriteSteelProofFYk(suspReinfSteelProof, GetJobFyk(djobW));
                WriteSteelProofGammaS(suspReinfSteelProof, GetReinforcementMaterialSafetyFactor(djobW));
                WriteSteelProofFYd(suspReinfSteelProof, ReadSteelProofFYk(suspReinfSteelProof) / ReadSteelProofGammaS(suspReinfSteelProof));
                WriteSteelProofN(suspReinfSteelProof, GetBarCount(GetWallSuspendedReinforcementPos1(djobW)));
                WriteSteelProofNLegs(suspReinfSteelProof, GetLegCount(GetWallSuspendedReinforcementPos1(djobW)));
                WriteSteelProofD(suspReinfSteelProof, GetReinforcementDiameter(GetWallSuspendedReinforcementPos1(djobW)));
                // For walls the shear comes from the wall job itself, and the vertical force
                // argument is not used.
                WriteSteelProofVEd(suspReinfSteelProof, GetWallVEdSuspReinfPos1(djobW));
                // First throws if the wall job has no element positions.
                SetProofPosition(suspReinfSteelProof, djob.ElementPositions.First());
            }

            // From here on the steps are shared by both job types. The action is the shear written
            // above.
            SetProofAction(suspReinfSteelProof, ReadSteelProofVEd(suspReinfSteelProof));
            // Required stirrup area is the shear divided by fyd.
            WriteSteelProofAswReq(suspReinfSteelProof, ReadSteelProofVEd(suspReinfSteelProof) / ReadSteelProofFYd(suspReinfSteelProof));
            // Provided area is bars × legs × bar area. For example, 4 bars with 2 legs of diameter
            // 10 give 8 × 78.54 ≈ 628.3.
            WriteSteelProofAswTot(suspReinfSteelProof, ReadSteelProofN(suspReinfSteelProof) * ReadSteelProofNLegs(suspReinfSteelProof) * FindAreaFromDiameter(ReadSteelProofD(suspReinfSteelProof)));
            // Resistance is the provided area times fyd, about 628.3 × 434.8 ≈ 273,200 with the
            // numbers above.
            SetProofResistance(suspReinfSteelProof, ReadSteelProofAswTot(suspReinfSteelProof) * ReadSteelProofFYd(suspReinfSteelProof));
            // Utilization and state are derived last because they need both the action and the
            // resistance to be set.
            suspReinfSteelProof.Utilization = FindUtilizationValue(GetProofAction(suspReinfSteelProof), GetProofResistance(suspReinfSteelProof));
            SetProofState(suspReinfSteelProof, FindProofState(suspReinfSteelProof.Utilization));

            return suspReinfSteelProof;
        }

        /// <summary>
        /// Calculate element ConcreteEdgeProof.
        /// </summary>
        /// <param name="djFensanor">Fensanor design job geometry (all main dimensions).</param>
        /// <param name="VEdsup">Maximum vertical force.</param>
        /// <param name="HEdsup">Maximum horizontal force.</param>
        /// <param name="ep">Element position.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ConcreteEdgeProof GetConcreteEdgeProof(DesignJobPlate djFensanor, double VEdsup, double HEdsup, ElementPosition ep)
        {
            // Only the first tuple item of the capacity result is kept, cast to a concrete edge
            // proof.
            return (ConcreteEdgeProof)CalcElementConcEdgeCapacity(djFensanor, VEdsup, HEdsup, ep).Item1;
        }
        
        /// <summary>
        /// Determines the governing edge distance and concrete cover for the active side.
        /// </summary>
        /// <param name="djFensanor">Fensanor design job geometry (all main dimensions).</param>
        /// <param name="VEdsup">Maximum vertical force.</param>
        /// <param name="elevation">Elevation of the element.</param>
        /// <returns>Tuple.Item1 = edge distance, Item2 = concrete cover, Item3 = acting vertical force.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Tuple<double, double, double> GetEdgeDistanceAndCover(DesignJobPlate djFensanor, double VEdsup, double elevation)
        {
            // All three stay 0 when the active side matches neither case in the non-Dnd branch.
            double edgeDistance = 0, cover = 0, act = 0;

            // For Fensanor Dnd elements both faces are measured and the closer one governs,
            // whatever the sign of the load.
            if (djFensanor.DowelSystemElement is FensanorDndElement)
            {
                var distanceTop = double.NaN;
                var distanceBottom = double.NaN;
                // On the left side the near face counts as the top; on the right side the near
                // face counts as the bottom, matching the covers chosen below.
                switch (djFensanor.ActiveSide)
                {
                    case ElementSide.Left:
                        distanceTop = CalcConcreteEdgeDistance(ElementSide.Left, djFensanor.ConcSlabThickness, djFensanor.DowelJointCenterlineOffset, elevation, djFensanor.PlateHeightOffset, false);
                        distanceBottom = CalcConcreteEdgeDistance(ElementSide.Left, djFensanor.ConcSlabThickness, djFensanor.DowelJointCenterlineOffset, elevation, djFensanor.PlateHeightOffset, true);
                        break;
                    case ElementSide.Right:
                        distanceBottom = CalcConcreteEdgeDistance(ElementSide.Right, djFensanor.ConcSlabThickness, djFensanor.DowelJointCenterlineOffset, elevation, djFensanor.PlateHeightOffset, false); 
                        distanceTop = CalcConcreteEdgeDistance(ElementSide.Right, djFensanor.ConcSlabThickness, djFensanor.DowelJointCenterlineOffset, elevation, djFensanor.PlateHeightOffset, true);
                        break;
                }

                act = VEdsup;
                // A tie picks the bottom face. If the active side is neither Left nor Right, both
                // distances stay NaN, the comparison is false, and the bottom cover is used with a
                // NaN distance.
                if (distanceTop < distanceBottom)
                {
                    edgeDistance = distanceTop;
                    cover = djFensanor.ConcCoverTop;
                }
                else
                {
                    edgeDistance = distanceBottom;
                    cover = djFensanor.ConcCoverBottom;
                }

            }
            else
            {
                // For other elements, the load sign selects the face: a non-negative load uses the
                // near face and a negative load uses the opposite face.
                if (VEdsup >= 0)
                {
                    switch (djFensanor.ActiveSide)
                    {
                        case ElementSide.Left:
                            edgeDistance = CalcConcreteEdgeDistance(ElementSide.Left, djFensanor.ConcSlabThickness, djFensanor.DowelJointCenterlineOffset, elevation, djFensanor.PlateHeightOffset, false);
                            act = VEdsup;
                            cover = djFensanor.ConcCoverTop;

                            break;
                        case ElementSide.Right:
                            edgeDistance = CalcConcreteEdgeDistance(ElementSide.Right, djFensanor.ConcSlabThickness, djFensanor.DowelJointCenterlineOffset, elevation, djFensanor.PlateHeightOffset, false);
                            // Across both sign branches, the action works out to the absolute load
                            // on the left side and the negative absolute load on the right side.
                            // For example, a load of −12 on the right uses the opposite face with
                            // top cover and gives an action of −12.
                            act = -VEdsup;
                            cover = djFensanor.ConcCoverBottom;
                            break;
                    }
                }
                else
                {
                    // This is the opposite-face case, so the cover switches relative to the
                    // non-negative branch: bottom cover on the left, top cover on the right.
                    switch (djFensanor.ActiveSide)
                    {
                        case ElementSide.Left:
                            edgeDistance = CalcConcreteEdgeDistance(ElementSide.Left, djFensanor.ConcSlabThickness, djFensanor.DowelJointCenterlineOffset, elevation, djFensanor.PlateHeightOffset, true);
                            act = -VEdsup;
                            cover = djFensanor.ConcCoverBottom;
                            break;
                        case ElementSide.Right:
                            edgeDistance = CalcConcreteEdgeDistance(ElementSide.Right, djFensanor.ConcSlabThickness, djFensanor.DowelJointCenterlineOffset, elevation, djFensanor.PlateHeightOffset, true);
                            act = VEdsup;
                            cover = djFensanor.ConcCoverTop;
                            break;
                    }
                }
            }

            // The tuple order is edge distance, then cover, then signed acting force, which
            // callers must read in that order.
            return Tuple.Create(edgeDistance, cover, act); 
        }
    }
}
