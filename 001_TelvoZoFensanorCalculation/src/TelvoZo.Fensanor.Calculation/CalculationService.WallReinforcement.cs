/*
 * Designs the wall-side reinforcement for one side of a dowel joint and records it on the element
 * result. It reads the wall dimensions from the position type, sets minimum or custom bar
 * diameters, and then attaches a normal result to every element position, plus a shear result in
 * some slab-to-wall cases. When face-of-wall design applies, it repeatedly raises bar counts or
 * diameters and reruns the EN, AUS or SIA proof services until the vertical and horizontal
 * utilizations pass or nothing more can be raised. It then stores the proofs per load combination
 * and sizes the suspension bars from the governing required steel area. Otherwise it adds two
 * horizontal edge bars, and every run that isn't stopped early by a custom-diameter check ends by
 * adding a four-bar suspension stirrup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data = TelvoZo.Fensanor.Data;
using Entities = TelvoZo.Fensanor.Entities;
namespace TelvoZo.Fensanor.Calculation
{
    public partial class CalculationService
    {
        /// <summary>
        /// Designs one side of the joint: side 1 fills the left-hand results and proof sets, any
        /// other value fills the right-hand ones. The outcome is written into elementResult through
        /// its reinforcement results, its proof sets and, on failure, its State, so nothing is
        /// returned. dowelPositions must hold at least one entry when face-of-wall design runs,
        /// because the first and last positions are read without a check. When additionalElement is
        /// true, no definition is added to the normal result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DesignDowelReinforcement(Entities.ProjectPosition position, Entities.ExpansionJointSection jointSection, Dictionary<LoadCombinationType, double> loadFactors, Entities.ElementResult elementResult, int side, Entities.DowelSystemElement dowelElement, List<double> dowelPositions, int dowelRowCount , bool additionalElement )
        {
            // minHeight serves as H_min for the proof services and also caps the vertical spacing
            // of horizontal bars in the face-of-wall design below.
            double minHeight = ComputeDowelEdgeDistance( dowelElement , additionalElement );
            // The three wall dimensions stay 0 for any position that is neither
            // wall-to-face-of-wall nor slab-to-wall.
            double wallLength = 0;
            double wallHeight = 0;
            double wallThickness = 0;
            bool isStandardMethod = true;
            if ( position is Entities.WallToFaceOfWallPosition ) 
            {
                wallLength = (position as Entities.WallToFaceOfWallPosition).WallLength;
                // For a wall-to-face-of-wall joint the joint runs up the wall, so the joint length
                // becomes the wall height; for slab-to-wall it runs along the wall and becomes the
                // wall length.
                wallHeight = jointSection.Length;
                wallThickness = (position as Entities.WallToFaceOfWallPosition).WallThickness;
            }
            else
            {
                if (position is Entities.SlabToWallPosition) 
                {
                    wallLength = jointSection.Length;
                    wallHeight = (position as Entities.SlabToWallPosition).WallHeight;
                    wallThickness = (position as Entities.SlabToWallPosition).WallThickness;
                    // Only the TelvoZoApproach design method counts as standard; any other method
                    // turns off the face-of-wall design for a slab-to-wall position.
                    isStandardMethod = (position as Entities.SlabToWallPosition).DesignMethod == Entities.SlabToWallDesignMethodType.TelvoZoApproach;
                }
            }
            // Face-of-wall design runs unless the element is a FensanorDndElement or the
            // slab-to-wall design method isn't standard; wall-to-face-of-wall positions always
            // keep isStandardMethod true.
            bool designFaceOfWall = dowelElement is Entities.FensanorDndElement == false && isStandardMethod;
            double maxBarDiameter = GetMaximumBarDiameter( dowelElement , wallThickness );
            uint maxFittingDiameter = 0;
            // Takes the largest available diameter that still fits the wall thickness with the
            // side cover. The first diameter that doesn't fit ends the search, so the list is
            // expected in ascending order; if even the first fails, maxFittingDiameter stays 0 and
            // later diameter increases are blocked.
            foreach (double diameterValue in  Country.GetAvailableReinforcementDiameters() )
            {
                uint diameter = (uint)(diameterValue);
                if (FitsWithinWidth( wallThickness , jointSection.DowelConnection.ConcreteCoverSide, diameter ) == false) 
                {
                    break;
                }
                else 
                { 
                    maxFittingDiameter = diameter;
                }
            }
            uint baseFactor, baseSuspensionDiameter ;
            // The base factor multiplies the provided suspension area later on, and the base
            // suspension diameter is the starting size that the suspension loop may raise.
            DetermineBaseDiameters( dowelElement , out baseFactor, out baseSuspensionDiameter );
            // Both bar directions start at 8 mm, which is also the lower bound a custom diameter
            // must reach.
            uint verticalDiameter = 8;
            uint horizontalDiameter = 8;
            uint suspensionDiameter = baseSuspensionDiameter;
            // Outside face-of-wall design, a slab-to-wall joint reuses the diameter of the
            // longitudinal bars already stored in the normal result of the first element position:
            // side 1 reads the right-hand result and any other side reads the left. This value
            // also becomes the minimum a custom Y diameter must meet.
            if (designFaceOfWall == false &&  position is Entities.SlabToWallPosition) 
            {
                horizontalDiameter = (side == 1 ? elementResult.GetReinforcementResultRight(elementResult.Positions.FirstOrDefault(), Entities.ReinforcementResultType.Normal) : elementResult.GetReinforcementResultLeft(elementResult.Positions.FirstOrDefault(), Entities.ReinforcementResultType.Normal)).ReinforcementDefinitions.Where(definition => definition.ReinforcementType == Entities.ReinforcementType.Longitudinal ).FirstOrDefault().Diameter;
            }
            // Custom diameters: X sets both the vertical and the suspension diameter, and Y sets
            // the horizontal one. Each must be at least the current minimum and must fit the wall;
            // otherwise State records why and the method returns before any reinforcement result
            // is attached to the positions.
            if ( jointSection.DowelConnection.UseCustomReinforcementDiameter) 
            { 
                if ( Convert.ToUInt32( jointSection.DowelConnection.CustomReinforcementDiameterX ) < verticalDiameter ) 
                {
                    elementResult.State = Entities.ElementResultState.CustomDiamLowerThanMinReinf;
                    return;
                }
                else if (FitsWithinWidth( wallThickness, jointSection.DowelConnection.ConcreteCoverSide, Convert.ToUInt32(jointSection.DowelConnection.CustomReinforcementDiameterX) ) == false )
                {
                    elementResult.State = Entities.ElementResultState.CustomDiamDoesntFit;
                    return;
                }
                else 
                {
                    verticalDiameter = Convert.ToUInt32(jointSection.DowelConnection.CustomReinforcementDiameterX);
                    suspensionDiameter = Convert.ToUInt32(jointSection.DowelConnection.CustomReinforcementDiameterX);
                }
                // horizontalDiameter may already hold the existing longitudinal bar diameter here,
                // so a custom Y below that bar size is rejected as well.
                if (Convert.ToUInt32(jointSection.DowelConnection.CustomReinforcementDiameterY) < horizontalDiameter) 
                { 
                    elementResult.State = Entities.ElementResultState.CustomDiamLowerThanMinReinf;
                    return;
                }
                else if (FitsWithinWidth( wallThickness, jointSection.DowelConnection.ConcreteCoverSide, Convert.ToUInt32(jointSection.DowelConnection.CustomReinforcementDiameterY) ) == false )
                {
                    elementResult.State = Entities.ElementResultState.CustomDiamDoesntFit;
                    return;
                }
                else
                {
                    horizontalDiameter = Convert.ToUInt32(jointSection.DowelConnection.CustomReinforcementDiameterY);
                }
            }
            double utilizationRatio = 0;
            // The concrete class for this side feeds the proof job and the final stirrup length.
            Entities.ConcreteClass concreteClass = side == 1 ? position.ConcreteClassElementLeft : position.ConcreteClassElementRight;
            Entities.ReinforcementResult standardResult = new Entities.ReinforcementResult() { ReinforcementResultType = Entities.ReinforcementResultType.Normal };
            Entities.ReinforcementResult torsionResult = null;
            // A second result of type Shear is created only for slab-to-wall joints with a
            // FensanorElement when the country code isn't "CH"; everything added to the normal
            // result from here on is added to it too, apart from the additionalElement rule.
            if (position is Entities.SlabToWallPosition && dowelElement is Entities.FensanorElement && Country.IsoCountryCode != "CH")
            {
                torsionResult = new Entities.ReinforcementResult() { ReinforcementResultType = Entities.ReinforcementResultType.Shear };
            }
            // The same two result instances are passed for every element position, and
            // reinforcement definitions are added to those instances further down, after this
            // loop.
            foreach (Entities.ElementPosition elementPosition in elementResult.Positions) 
            {
                if (side == 1) 
                {
                    elementResult.AddReinforcementResultLeft(elementPosition, standardResult);
                    if (torsionResult != null)
                    {
                        elementResult.AddReinforcementResultLeft( elementPosition, torsionResult );
                    }
                }
                else 
                {
                    elementResult.AddReinforcementResultRight(elementPosition, standardResult);
                    if (torsionResult != null)
                    {
                        elementResult.AddReinforcementResultRight( elementPosition, torsionResult );
                    }
                }
            }
            if ( designFaceOfWall ) {
                // edgeDistance is the smaller of the gap from the joint start to the first dowel
                // and the gap from the last dowel to the joint end; for example, positions 120 and
                // 880 on a 1000 joint give min(120, 120) = 120.
                double edgeDistance = Math.Min( dowelPositions[0] , jointSection.Length - dowelPositions[dowelPositions.Count - 1] );
                // The spacing of horizontal bars may not exceed the smallest of minHeight, 150 and
                // the edge distance.
                double maxSpacing = Math.Min( minHeight , Math.Min( 150 , edgeDistance ) );
                uint intervalCount = 1;
                double heightSpacing = double.NaN;
                
                if ( position is Entities.WallToFaceOfWallPosition ) 
                {
                    // When the dowel count divided by DowelElementRows is above 1, the gap between
                    // the first two dowels is the span to subdivide; otherwise the edge distance
                    // is used. The loop raises the interval count from 2 until the spacing is at
                    // most maxSpacing; for example, a 300 dowel gap and maxSpacing 150 stop at 2
                    // intervals of 150.
                    double dowelSpacing = dowelPositions.Count / (jointSection.DowelConnection.DowelElementRows) > 1
                        ? dowelPositions[1] - dowelPositions[0] : double.NaN;  
                    // Anzahl Zwischenräume (Bewehrungsstäbe)
                    do
                    {
                        intervalCount++;
                        heightSpacing = double.IsNaN( dowelSpacing ) ? edgeDistance / intervalCount : dowelSpacing / intervalCount;
                    }
                    while ( heightSpacing > maxSpacing );
                }
                else if ( position is Entities.SlabToWallPosition ) 
                {
                    // Slab-to-wall divides the wall height without top and bottom cover into equal
                    // intervals no wider than maxSpacing; for example, height 2500 with covers 30
                    // and 30 gives 2440 / 150 = 16.3, rounded up to 17 intervals of about 143.5.
                    intervalCount = Convert.ToUInt32( Math.Ceiling( (wallHeight - (jointSection.DowelConnection.ConcreteCoverTop+jointSection.DowelConnection.ConcreteCoverBottom)) / maxSpacing )) ;
                    heightSpacing = (wallHeight - (jointSection.DowelConnection.ConcreteCoverTop+jointSection.DowelConnection.ConcreteCoverBottom)) / intervalCount;
                }
                double lengthSpacingTarget = 150;
                // Vertical bars aim for 150 spacing along the wall length without both side
                // covers; for example, length 1000 with side cover 30 gives 940 / 150 = 6.3,
                // rounded up to 7 intervals of about 134.3.
                uint lengthIntervalCount = Convert.ToUInt32( Math.Ceiling((wallLength - 2*jointSection.DowelConnection.ConcreteCoverSide)/lengthSpacingTarget));
                double lengthSpacing = (wallLength - 2*jointSection.DowelConnection.ConcreteCoverSide)/lengthIntervalCount;

                // The proof job gets its own list holding the current element positions.
                List<Entities.ElementPosition> positions = new List<Entities.ElementPosition>();
                foreach (Entities.ElementPosition positionItem in elementResult.Positions)
                {
                    positions.Add(positionItem);
                }

                // One set of beta coefficients per element position: wall-to-face-of-wall uses the
                // same coefficients for all positions, while slab-to-wall asks for them at each
                // position's X.
                Dictionary<Entities.ElementPosition,Entities.BetaCoefficients> betaCoefficients = new Dictionary<Entities.ElementPosition,Entities.BetaCoefficients>(); 
                foreach ( Entities.ElementPosition betaPosition in  positions )
                {
                    if (position is Entities.WallToFaceOfWallPosition) 
                    {
                        betaCoefficients.Add(betaPosition, (position as Entities.WallToFaceOfWallPosition).GetBetaCoefficients());
                    }
                    else if (position is Entities.SlabToWallPosition) 
                    {
                        betaCoefficients.Add(betaPosition, (position as Entities.SlabToWallPosition).GetBetaCoefficients(betaPosition.X));
                    }
                }

                // These two definitions are created once and handed to the design job; the loop
                // below changes their fields in place on each pass rather than assigning new ones
                // to the job.
                Entities.ReinforcementDefinition verticalReinforcement = new Entities.ReinforcementDefinition(); 
                Entities.ReinforcementDefinition horizontalReinforcement = new Entities.ReinforcementDefinition(); 

                DesignJobWall designJob = new DesignJobWall()
                {
                    ActiveSide = (side == 1 ? Entities.ElementSide.Left : Entities.ElementSide.Right),
                    ConcreteMaterialReductionFactor = this.ReductionFactorConcreteMaterial,
                    ConcreteMaterialSafetyFactor = position.MaterialSafetyFactorConcrete,
                    ConcreteClassElem = concreteClass,
                    DowelSystemElement = dowelElement,
                    ElementPositions = positions,
                    YieldStrength =   Country.DefaultReinforcementMaterial.YieldStrength,
                    InstallationType = position.InstallationType,
                    JointWidth = jointSection.Width,
                    JointLength = jointSection.Length,
                    DowelMaterialSafetyFactor = position.MaterialSafetyFactorSteel,
                    ReinforcementMaterialSafetyFactor = position.MaterialSafetyFactorReinforcement,
                    ConcCoverSide = jointSection.DowelConnection.ConcreteCoverSide,
                    H_min = minHeight,
                    EffRowWidth = ComputeDowelLoadByMode( jointSection , side ),
                    
                    WallHeight =wallHeight,
                    WallLength = wallLength,
                    WallThickness = wallThickness,
                    FricFactorLat = Country.FrictionFactorSteelLateral,
                    FricFactorLong = Country.FrictionFactorSteelLongitudinal,
                    BetaCoeffs = betaCoefficients,
                    DowelRowCount = (uint) dowelRowCount ,
                    HorizontalReinforcement = horizontalReinforcement,
                    VerticalReinforcement = verticalReinforcement,
                    
                };



                // The current spacings change as bars are added; heightSpacing and lengthSpacing
                // stay as the starting values the loop returns to whenever a diameter is
                // increased.
                double currentHeightSpacing = heightSpacing;
                double currentLengthSpacing = lengthSpacing;

                // Adding a bar is only accepted while the new centre spacing stays above 100;
                // below that the loop increases the diameter instead.
                double minSpacing = 100;

                Dictionary<Entities.LoadCombinationResult, List<Entities.Proof>> proofsByCombination = null;

                bool canIncreaseHorizontal = true;
                bool canIncreaseVertical = true;

                // Bar count is intervals plus one, a bar at each end of each interval; for
                // example, 7 length intervals of 134.3 give 8 vertical bars.
                uint horizontalBarCount = Convert.ToUInt32( Math.Floor((wallHeight - jointSection.DowelConnection.ConcreteCoverTop - jointSection.DowelConnection.ConcreteCoverBottom)/currentHeightSpacing))+1;
                uint verticalBarCount = Convert.ToUInt32( Math.Floor((wallLength - 2*jointSection.DowelConnection.ConcreteCoverSide)/currentLengthSpacing))+1;
                // Each pass writes the current diameters and bar counts into the shared
                // definitions, runs the proofs for every load combination, and then increases bars
                // or diameters for any direction that fails. The loop stops once both directions
                // pass, when concrete proofs are off, or as soon as either direction can't be
                // increased any further.
                do 
                {

                    verticalReinforcement.Diameter = verticalDiameter; 
                    verticalReinforcement.Height = double.NaN;
                    verticalReinforcement.Length = wallHeight - jointSection.DowelConnection.ConcreteCoverTop - jointSection.DowelConnection.ConcreteCoverBottom;
                    verticalReinforcement.NumberOfBars = verticalBarCount;
                    verticalReinforcement.NumberOfLegs =1;
                    verticalReinforcement.ReinforcementType = Entities.ReinforcementType.Vertical;
                    verticalReinforcement.Spacing_0 = double.NaN;
                    // Spacing_1 holds the clear gap between bars, the centre spacing minus the bar
                    // diameter; for example, 134.3 - 8 = 126.3.
                    verticalReinforcement.Spacing_1 = currentLengthSpacing - verticalDiameter;
                    verticalReinforcement.Spacing_2 = double.NaN;

                    horizontalReinforcement.Diameter = horizontalDiameter;
                    horizontalReinforcement.Height = double.NaN;
                    horizontalReinforcement.Length = wallLength - 2*jointSection.DowelConnection.ConcreteCoverSide;
                    horizontalReinforcement.NumberOfBars = horizontalBarCount;
                    horizontalReinforcement.NumberOfLegs =1;
                    horizontalReinforcement.ReinforcementType = Entities.ReinforcementType.Horizontal;
                    horizontalReinforcement.Spacing_0 = double.NaN;
                    horizontalReinforcement.Spacing_1 = currentHeightSpacing - horizontalDiameter;
                    horizontalReinforcement.Spacing_2 = double.NaN;
                    horizontalReinforcement.LongitudinalBarsDiameter = horizontalDiameter;

                    // The maxima start at Int32.MinValue, so a proof type that no combination
                    // returns leaves its value very low and counts as passing.
                    double verticalUtilization = Int32.MinValue;
                    double horizontalUtilization = Int32.MinValue;
                    double concreteUtilization = Int32.MinValue;
                    double steelUtilization = Int32.MinValue;



                    // The dictionary is rebuilt on each pass, so after the loop it holds the
                    // proofs from the last tried layout, which the proof sets below are built
                    // from.
                    proofsByCombination = new Dictionary<Entities.LoadCombinationResult, List<Entities.Proof>>();
                    foreach (Entities.LoadCombinationResult combinationResult in elementResult.LoadCombinationResults) 
                    {
                        // The job's position results are replaced for each combination so that
                        // each proof run sees only that combination's forces.
                        designJob.ElementPositionResults = new Dictionary<Entities.ElementPosition, Entities.ElementPositionResult>();
                        foreach (Entities.ElementPosition resultPosition in  elementResult.Positions) 
                        {
                            designJob.ElementPositionResults.Add(resultPosition, combinationResult.GetElementPositionResult(resultPosition));
                        }
                        // The service is chosen from the runtime type of the combination result,
                        // EN, AUS or SIA, and each one is built with the same maximum allowed
                        // utilization.
                        if (combinationResult is Entities.EnLoadCombinationResult ) 
                        {
                            EnDesignService enService = new EnDesignService(MaxAllowedUtilization);
                            proofsByCombination.Add(combinationResult, enService.DetermineProofs( designJob , ElemSideInstallType.FaceOfWall ));
                        }
                        else if (combinationResult is Entities.AusLoadCombinationResult ) 
                        {
                            AusDesignService ausService = new AusDesignService(MaxAllowedUtilization);
                            proofsByCombination.Add(combinationResult, ausService.DesignProofsByElementType( designJob , ElemSideInstallType.FaceOfWall ));
                        }
                        else if (combinationResult is Entities.SiaLoadCombinationResult) 
                        {
                            SiaDesignService siaService = new SiaDesignService(MaxAllowedUtilization);
                            proofsByCombination.Add(combinationResult, siaService.DetermineProofs( designJob , ElemSideInstallType.FaceOfWall ));
                        }

                        // Utilizations are taken as the maximum over all combinations; structural
                        // safety proofs count toward the vertical utilization, and the steel and
                        // concrete strut maxima are gathered but don't steer the loop.
                        foreach (Entities.Proof proof in proofsByCombination[combinationResult])
                        {
                            if (proof is Entities.SteelProof) 
                            {
                                steelUtilization = Math.Max(steelUtilization, proof.Utilization);
                            }
                            else if (proof is Entities.FaceOfWallProof) 
                            {
                                if ( (proof as Entities.FaceOfWallProof).ProofType == Entities.FaceOfWallProofType.VerticalReinf ) 
                                {
                                    verticalUtilization = Math.Max(verticalUtilization, proof.Utilization);
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.HorizontalReinf ) 
                                {
                                    horizontalUtilization = Math.Max(horizontalUtilization, proof.Utilization);
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.ConcreteStrut ) 
                                {
                                    concreteUtilization = Math.Max(concreteUtilization, proof.Utilization);
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.StructSafety )
                                {
                                    verticalUtilization = Math.Max(verticalUtilization, proof.Utilization);
                                }
                            }
                        }
                    }

                    // A 0.001 tolerance above MaxAllowedUtilization is allowed. One bar is added
                    // and the spacing is the clear length over bars minus one; for example, 8 bars
                    // over 940 become 9 at 117.5, then 10 at 104.4, and 11 would give 94, which is
                    // below 100.
                    if ( verticalUtilization > MaxAllowedUtilization + 0.001 && position.DesignWithConcreteProofs == true) 
                    {
                        uint barCount = verticalReinforcement.NumberOfBars + 1;
                        double spacing = (wallLength - 2*jointSection.DowelConnection.ConcreteCoverSide)/ (barCount - 1);
                        if (spacing > minSpacing) 
                        {
                            currentLengthSpacing = spacing;
                            verticalBarCount = barCount;
                        }
                        else if (verticalReinforcement.Diameter < Math.Min(maxBarDiameter, maxFittingDiameter) && jointSection.DowelConnection.UseCustomReinforcementDiameter == false) 
                        {
                            verticalDiameter = GetNextReinforcementDiameter( verticalReinforcement.Diameter );
                            currentLengthSpacing = lengthSpacing;
                            verticalBarCount = Convert.ToUInt32( Math.Floor((wallLength - 2*jointSection.DowelConnection.ConcreteCoverSide)/currentLengthSpacing))+1;
                        }
                        else
                        {
                            canIncreaseVertical = false;
                        }
                    }

                    if (horizontalUtilization > MaxAllowedUtilization + 0.001 && position.DesignWithConcreteProofs == true) 
                    {
                        uint barCount = horizontalReinforcement.NumberOfBars + 1;
                        double spacing = double.NaN;
                        // For wall-to-face-of-wall the dowel gap or edge distance is divided by
                        // the new bar count itself, while slab-to-wall divides the clear height by
                        // the bar count minus one, as for the vertical bars.
                        if (position is Entities.WallToFaceOfWallPosition) 
                        {
                            double dowelSpacing = dowelPositions.Count / (jointSection.DowelConnection.DowelElementRows) > 1
                                ? dowelPositions[1] - dowelPositions[0] : double.NaN;  
                            spacing =  double.IsNaN( dowelSpacing ) ? edgeDistance / barCount : dowelSpacing / barCount;
                        }
                        else if (position is Entities.SlabToWallPosition) 
                        {
                            spacing = (wallHeight - jointSection.DowelConnection.ConcreteCoverTop - jointSection.DowelConnection.ConcreteCoverBottom)/ ( barCount - 1);
                        }
                        if (spacing > minSpacing) 
                        {
                            currentHeightSpacing = spacing;
                            horizontalBarCount = barCount;
                        }
                        else if (horizontalReinforcement.Diameter < Math.Min(maxBarDiameter, maxFittingDiameter) && jointSection.DowelConnection.UseCustomReinforcementDiameter == false) 
                        {
                            horizontalDiameter = GetNextReinforcementDiameter( horizontalReinforcement.Diameter );
                            currentHeightSpacing = heightSpacing;
                            horizontalBarCount = Convert.ToUInt32( Math.Floor((wallHeight - jointSection.DowelConnection.ConcreteCoverTop - jointSection.DowelConnection.ConcreteCoverBottom)/currentHeightSpacing))+1;
                        }
                        else
                        {
                            canIncreaseHorizontal = false;
                        }
                    }

                    // Without concrete proofs only one pass runs; otherwise the loop ends once
                    // neither direction exceeds the allowed utilization plus tolerance.
                    if ( position.DesignWithConcreteProofs == false || ( !( horizontalUtilization > MaxAllowedUtilization + 0.001 ) && !( verticalUtilization > MaxAllowedUtilization + 0.001 ) ) ) 
                    {
                        break;
                    }
                }
                while ( canIncreaseHorizontal == true && canIncreaseVertical == true );


                // The wall bars are added to the results only when the design uses concrete
                // proofs.
                if ( position.DesignWithConcreteProofs == true ) {
                    standardResult.AddReinforcementDefinition( verticalReinforcement );
                    standardResult.AddReinforcementDefinition( horizontalReinforcement );
                    if ( torsionResult != null )
                    {
                        torsionResult.AddReinforcementDefinition( verticalReinforcement );
                        torsionResult.AddReinforcementDefinition( horizontalReinforcement );
                    }
                }

                // These track, across all load combinations, the face-of-wall proof with the
                // highest vertical and horizontal utilization.
                Entities.FaceOfWallProof governingVerticalProof = null;
                Entities.FaceOfWallProof governingHorizontalProof = null;

                foreach (Entities.LoadCombinationResult combinationResult in elementResult.LoadCombinationResults)
                {
                    // Each combination gets a new proof set of its norm type, stored on the left
                    // or right side, and filled from the proofs of the final design pass.
                    if (combinationResult is Entities.EnLoadCombinationResult) 
                    {
                        Entities.EnProofSet enProofs = new Entities.EnProofSet();
                        if (side == 1) 
                        {
                            (combinationResult as Entities.EnLoadCombinationResult).ProofsLeft = enProofs;
                        }
                        else 
                        {
                            (combinationResult as Entities.EnLoadCombinationResult).ProofsRight = enProofs;
                        }
                        foreach (Entities.Proof proof in proofsByCombination[combinationResult])
                        {
                            if ( proof is Entities.SteelProof ) 
                            {
                                enProofs.SteelVertical = proof as Entities.SteelProof;
                            }
                            else if ( proof is Entities.FaceOfWallProof ) {
                                if ( ( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.VerticalReinf ) 
                                {
                                    enProofs.VerticalReinfFaceOfWall = proof as Entities.FaceOfWallProof;
                                    // Every proof is stored in the set before this check; the
                                    // continue only keeps the earlier governing proof when the new
                                    // utilization is not higher, so on a tie the first one found
                                    // stays.
                                    if (governingVerticalProof != null && !(enProofs.VerticalReinfFaceOfWall.Utilization > governingVerticalProof.Utilization)) 
                                    {
                                        continue;
                                    }
                                    governingVerticalProof = enProofs.VerticalReinfFaceOfWall;
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.HorizontalReinf ) 
                                {
                                    enProofs.HorizontalReinfFaceOfWall = proof as Entities.FaceOfWallProof;
                                    if (governingHorizontalProof != null && !(enProofs.HorizontalReinfFaceOfWall.Utilization > governingHorizontalProof.Utilization)) 
                                    {
                                        continue;
                                    }
                                    governingHorizontalProof = enProofs.HorizontalReinfFaceOfWall;
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.ConcreteStrut ) 
                                {
                                    enProofs.ConcreteStrutFaceOfWall = proof as Entities.FaceOfWallProof;
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.StructSafety )
                                {
                                    enProofs.StructSafetyFaceOfWall = proof as Entities.FaceOfWallProof;
                                    // Structural safety proofs compete with the vertical
                                    // reinforcement proofs for the governing vertical proof.
                                    if (governingVerticalProof == null || enProofs.StructSafetyFaceOfWall.Utilization > governingVerticalProof.Utilization) 
                                    {
                                        governingVerticalProof = enProofs.StructSafetyFaceOfWall;
                                    }
                                }
                            }
                        }
                    }
                    else if (combinationResult is Entities.AusLoadCombinationResult ) 
                    {
                        Entities.AusProofSet ausProofs = new Entities.AusProofSet();
                        if (side == 1) 
                        {
                            (combinationResult as Entities.AusLoadCombinationResult).ProofsLeft = ausProofs;
                        }
                        else 
                        {
                            (combinationResult as Entities.AusLoadCombinationResult).ProofsRight = ausProofs;
                        }
                        foreach (Entities.Proof proof in proofsByCombination[combinationResult])
                        {
                            if ( proof is Entities.SteelProof ) 
                            {
                                ausProofs.SteelVertical = proof as Entities.SteelProof;
                            }
                            else if ( proof is Entities.FaceOfWallProof && position.DesignWithConcreteProofs == true) 
                            {
                                if ( ( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.VerticalReinf ) 
                                {
                                    ausProofs.VerticalReinfFaceOfWall = proof as Entities.FaceOfWallProof;
                                    if (governingVerticalProof != null && !(ausProofs.VerticalReinfFaceOfWall.Utilization > governingVerticalProof.Utilization)) 
                                    {
                                        continue;
                                    }
                                    governingVerticalProof = ausProofs.VerticalReinfFaceOfWall;
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.HorizontalReinf ) 
                                {
                                    ausProofs.HorizontalReinfFaceOfWall = proof as Entities.FaceOfWallProof;
                                    if (governingHorizontalProof != null && !(ausProofs.HorizontalReinfFaceOfWall.Utilization > governingHorizontalProof.Utilization)) 
                                    {
                                        continue;
                                    }
                                    governingHorizontalProof = ausProofs.HorizontalReinfFaceOfWall;
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.ConcreteStrut ) 
                                {
                                    ausProofs.ConcreteStrutFaceOfWall = proof as Entities.FaceOfWallProof;
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.StructSafety )
                                {
                                    ausProofs.StructSafetyFaceOfWall = proof as Entities.FaceOfWallProof;
                                    if (governingVerticalProof == null || ausProofs.StructSafetyFaceOfWall.Utilization > governingVerticalProof.Utilization) 
                                    {
                                        governingVerticalProof = ausProofs.StructSafetyFaceOfWall;
                                    }
                                }
                            }
                        }
                    }
                    else if (combinationResult is Entities.SiaLoadCombinationResult ) 
                    {
                        Entities.SiaProofSet siaProofs = new Entities.SiaProofSet();
                        if (side == 1) 
                        {
                            (combinationResult as Entities.SiaLoadCombinationResult).ProofsLeft = siaProofs;
                        }
                        else 
                        {
                            (combinationResult as Entities.SiaLoadCombinationResult).ProofsRight = siaProofs;
                        }
                        foreach (Entities.Proof proof in proofsByCombination[combinationResult])
                        {
                            if ( proof is Entities.SteelProof ) 
                            {
                                siaProofs.SteelVertical = proof as Entities.SteelProof;
                            }
                            else if ( proof is Entities.FaceOfWallProof && position.DesignWithConcreteProofs == true) 
                            {
                                if ( ( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.VerticalReinf ) 
                                {
                                    siaProofs.VerticalReinfFaceOfWall = proof as Entities.FaceOfWallProof;
                                    if (governingVerticalProof != null && !(siaProofs.VerticalReinfFaceOfWall.Utilization > governingVerticalProof.Utilization)) 
                                    {
                                        continue;
                                    }
                                    governingVerticalProof = siaProofs.VerticalReinfFaceOfWall;
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.HorizontalReinf ) 
                                {
                                    siaProofs.HorizontalReinfFaceOfWall = proof as Entities.FaceOfWallProof;
                                    if (governingHorizontalProof != null && !(siaProofs.HorizontalReinfFaceOfWall.Utilization > governingHorizontalProof.Utilization)) 
                                    {
                                        continue;
                                    }
                                    governingHorizontalProof = siaProofs.HorizontalReinfFaceOfWall;
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.ConcreteStrut ) 
                                {
                                    siaProofs.ConcreteStrutFaceOfWall = proof as Entities.FaceOfWallProof;
                                }
                                else if (( proof as Entities.FaceOfWallProof ).ProofType == Entities.FaceOfWallProofType.StructSafety )
                                {
                                    siaProofs.StructSafetyFaceOfWall = proof as Entities.FaceOfWallProof;
                                    if (governingVerticalProof == null || siaProofs.StructSafetyFaceOfWall.Utilization > governingVerticalProof.Utilization) 
                                    {
                                        governingVerticalProof = siaProofs.StructSafetyFaceOfWall;
                                    }
                                }
                            }
                        }
                    }
                }

                // Increases the suspension diameter until the area it provides covers the
                // governing required vertical area, A_s_req. If the diameter reaches the thickness
                // or fit limit first, State is set to ConcreteUtilizationTooHigh and the loop ends
                // with the last area still short.
                if ( position.DesignWithConcreteProofs == true) 
                {
                    double providedArea ;
                    do
                    {
                        // The centre spacing of the suspension bars adds the element's own centre
                        // spacing, twice the value from ComputeDowelShearForce, three bar
                        // diameters and the clear gap between vertical bars, so it grows as the
                        // diameter grows.
                        double centerSpacing = GetSuspReinfCenterSpacing( dowelElement , additionalElement , suspensionDiameter ) 
                            + 2*ComputeDowelShearForce( dowelElement , suspensionDiameter , wallThickness) + 3*suspensionDiameter + verticalReinforcement.Spacing_1;


                        // Provided area is d squared over 4, times the base factor, times 1000
                        // over the centre spacing; for example, d = 10, factor 2 and spacing 250
                        // give 100 / 4 * 2 * 4 = 200.
                        providedArea = Math.Pow((double)suspensionDiameter, 2) / 4 * baseFactor * (1000/centerSpacing);

                        if ( governingVerticalProof.A_s_req > providedArea )
                        {
                            if ( suspensionDiameter < Math.Min(maxBarDiameter, maxFittingDiameter) )
                            {
                                suspensionDiameter = GetNextReinforcementDiameter( suspensionDiameter );
                            }
                            else
                            {
                                elementResult.State = Entities.ElementResultState.ConcreteUtilizationTooHigh;
                                break;    
                            }
                        }                        
                    }
                    while ( governingVerticalProof.A_s_req > providedArea );

                    // The ratio is at most 1 when the loop met the requirement and above 1 when it
                    // stopped at the diameter limit; it then feeds the stirrup length calculation.
                    utilizationRatio = governingVerticalProof.A_s_req / providedArea;
                }
            }
            // Without face-of-wall design, or without concrete proofs, two horizontal edge bars of
            // the current horizontal diameter run along the clear wall length instead.
            if (designFaceOfWall == false || position.DesignWithConcreteProofs == false) 
            {
                Entities.ReinforcementDefinition horizontalEdgeReinforcement = new Entities.ReinforcementDefinition();
                horizontalEdgeReinforcement.Diameter = horizontalDiameter; 
                horizontalEdgeReinforcement.Height = double.NaN;
                horizontalEdgeReinforcement.Length = wallLength - 2*jointSection.DowelConnection.ConcreteCoverSide;
                horizontalEdgeReinforcement.NumberOfBars = 2;
                horizontalEdgeReinforcement.NumberOfLegs =1;

                if ( position is Entities.SlabToWallPosition) 
                {
                    horizontalEdgeReinforcement.ReinforcementType = Entities.ReinforcementType.HorizontalApprovalSlabToWall;
                }
                else if ( position is Entities.WallToFaceOfWallPosition) 
                {
                    horizontalEdgeReinforcement.ReinforcementType = Entities.ReinforcementType.HorizontalApprovalWallToWall;
                }

                horizontalEdgeReinforcement.Spacing_1 = double.NaN;

                horizontalEdgeReinforcement.Spacing_2 = double.NaN;
                // Spacing_0 comes from the element type: the anchor body height, the minimum slab
                // thickness minus 40, or twice the acoustic box edge distance minus 40; for
                // example, an edge distance of 100 gives 160.
                if ( elementResult.DowelSystemElement is Entities.FensanorElement) 
                {
                    horizontalEdgeReinforcement.Spacing_0 = (elementResult.DowelSystemElement as Entities.FensanorElement).AnchorBodyHeight;
                }
                else if ( elementResult.DowelSystemElement is Entities.FensanorDndElement) 
                {
                    horizontalEdgeReinforcement.Spacing_0 = (elementResult.DowelSystemElement as Entities.FensanorDndElement).MinSlabThickness - 40;
                }
                else if ( elementResult.DowelSystemElement is Entities.SollabexElement) 
                {
                    horizontalEdgeReinforcement.Spacing_0 = 2 * (elementResult.DowelSystemElement as Entities.SollabexElement).AcousticBox.MinEdgeDistance - 40;
                }
                else if ( elementResult.DowelSystemElement is Entities.SollabexLightElement) 
                {
                    horizontalEdgeReinforcement.Spacing_0 = 2 * (elementResult.DowelSystemElement as Entities.SollabexLightElement).AcousticBox.MinEdgeDistance - 40;
                }
                // Additional elements don't add the edge bars to the normal result, but the shear
                // result, when present, still receives them.
                if (additionalElement == false)
                {
                    standardResult.AddReinforcementDefinition( horizontalEdgeReinforcement );
                }
                if (torsionResult != null)
                {
                    torsionResult.AddReinforcementDefinition( horizontalEdgeReinforcement );
                }
            }
            // Every run that reaches this point ends with a four-bar suspension stirrup whose
            // height is the wall thickness without both side covers.
            Entities.ReinforcementDefinition suspensionStirrup = new Entities.ReinforcementDefinition();
            suspensionStirrup.Diameter = suspensionDiameter;
            suspensionStirrup.Height = wallThickness - 2*jointSection.DowelConnection.ConcreteCoverSide;
            suspensionStirrup.NumberOfBars = 4;
            suspensionStirrup.NumberOfLegs = 1;
            suspensionStirrup.ReinforcementType = Entities.ReinforcementType.SuspendedLocal;
            // Spacing_0 is the element's centre spacing less one bar diameter, and Spacing_1 holds
            // the value from ComputeDowelShearForce, the same two terms used to derive the centre
            // spacing in the suspension loop.
            suspensionStirrup.Spacing_0 = GetSuspReinfCenterSpacing( dowelElement , additionalElement , suspensionDiameter ) - suspensionDiameter;
            suspensionStirrup.Spacing_1 = ComputeDowelShearForce( dowelElement , suspensionDiameter , wallThickness);
            suspensionStirrup.Spacing_2 = double.NaN;
            suspensionStirrup.LongitudinalBarsDiameter = horizontalDiameter;
            // The length is the larger of twice the stirrup height and the CalculateDowelForce
            // result, which receives utilizationRatio; that ratio stays 0 unless the suspension
            // loop ran.
            suspensionStirrup.Length = Math.Max(2 * suspensionStirrup.Height, CalculateDowelForce( suspensionDiameter, Country.DefaultReinforcementMaterial.YieldStrength, position.MaterialSafetyFactorReinforcement, wallThickness, concreteClass.CharCylinderCompressiveStrength, concreteClass.MeanCylinderCompressiveStrength, position.MaterialSafetyFactorConcrete, utilizationRatio));
            // Outside face-of-wall design with concrete proofs, the length is fixed at 50 bar
            // diameters instead; for example, 10 mm gives 500.
            if (designFaceOfWall == false || position.DesignWithConcreteProofs == false) 
            {
                suspensionStirrup.Length = 50 * suspensionStirrup.Diameter;
            }
            // As with the edge bars, an additional element leaves the stirrup out of the normal
            // result but still adds it to the shear result when one exists.
            if (additionalElement == false)
            {
                standardResult.AddReinforcementDefinition( suspensionStirrup );
            }
            if (torsionResult != null)
            {
                torsionResult.AddReinforcementDefinition( suspensionStirrup );
            }

        }
    }    
}
