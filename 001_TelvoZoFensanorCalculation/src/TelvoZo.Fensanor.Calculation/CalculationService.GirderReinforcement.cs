/*
 * Sizes the girder-side reinforcement of one dowel element, made of loop bars and four
 * longitudinal bars, then stores the chosen bars and the proofs that go with them. The process
 * first finds the largest bar diameter that fits the concrete height and girder width, and takes a
 * base bar count and diameter from the element type or from custom input. It checks that this
 * starting arrangement fits, then enters a loop: fill in both reinforcement definitions, run the
 * design service that matches each load combination's type, and enlarge the loop bars or the
 * longitudinal diameter while utilizations exceed MaxAllowedUtilization. The final definitions are
 * attached to the non-horizontal-load positions on the side chosen by posBeam, and the last
 * iteration's proofs become that side's proof sets. The remaining methods give base diameters,
 * minimum spacing, per-element maximum diameters, geometric fit tests and two ways of reducing a
 * proof list to one utilization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class CalculationService
    {
        /// <summary>
        /// posBeam equal to 1 means the left side, and any other value means the right side. Each
        /// failed check sets elementResult.State and returns at once, and State becomes Ok only at
        /// the very end.
        /// </summary>
        private void CalculateReinforcement(DowelSystemElement element,
            ExpansionJointSection expansionJointProps, ElementResult elementResult, ProjectPosition projectSettings,
            int posBeam, List<double> floorSection, bool suspTrans)
        {
            #region LongReinf
            // The returned value is used as the available concrete height throughout: in the fit
            // checks, for the loop bar height and as the design job's ConcSlabThickness.
            var slabThicknessMax = ComputeDowelLoadByMode(expansionJointProps, posBeam);
            // elementLength stays NaN unless the position is SlabToGirderPosition. Any comparison
            // with NaN is false, so every width check fails and diameterMax stays 0.
            double elementLength = double.NaN;
            if (projectSettings is SlabToGirderPosition)
            {
                elementLength = ((SlabToGirderPosition)projectSettings).GirderWidth;
            }

            uint diameterMax = 0;
            // The scan stops at the first diameter that does not fit, in the order the country
            // lists them. For example, with 8, 10, 12, 14 where 14 fails, diameterMax ends as 12.
            foreach (var cDiameter in Country.GetAvailableReinforcementDiameters())
            {
                var cDiameterInt = (uint)cDiameter;
                if (!FitsWithinConcreteCover(slabThicknessMax, elementLength
                    , expansionJointProps.DowelConnection.ConcreteCoverTop
                    , expansionJointProps.DowelConnection.ConcreteCoverBottom
                    , expansionJointProps.DowelConnection.ConcreteCoverSide, cDiameterInt))
                    break;
                diameterMax = cDiameterInt;
            }
            #endregion //LongReinf

            // numberOfUsedSuspReinfBars keeps the base loop bar count so the count can be reset to
            // it when the loop diameter is stepped up.
            uint suspReinfDiameter = 0;

            uint numberOfSuspReinfBars = 0, numberOfLongReinfGirderBars, numberOfUsedSuspReinfBars;
            // The second out value is used as a bar diameter, not as a count: it seeds both the
            // loop and the longitudinal diameters below.
            DetermineBaseDiameters(element, out numberOfUsedSuspReinfBars, out numberOfLongReinfGirderBars);
            numberOfSuspReinfBars = numberOfUsedSuspReinfBars;
            // The longitudinal reinforcement always has four bars, and only its diameter changes
            // during sizing.
            var numberOfLongReinfGirderBars_d = 4u;
            var diameterMin = (uint)0;
            // Both floor-section values are used only by FitsDowelArrangement, here and when loop
            // bars are added later.
            var slabThicknessMin = GetMinimumEdgeDistance(floorSection, expansionJointProps);
            var densElemenntLength = MinimumGap(floorSection);
            // The custom X value sets the loop bar diameter and the custom Y value sets the
            // longitudinal diameter.
            if (expansionJointProps.DowelConnection.UseCustomReinforcementDiameter)
            {
                suspReinfDiameter = Convert.ToUInt32(expansionJointProps.DowelConnection.CustomReinforcementDiameterX);
                diameterMin = Convert.ToUInt32(expansionJointProps.DowelConnection.CustomReinforcementDiameterY);
                
                // The custom loop diameter may not be below the base diameter from
                // DetermineBaseDiameters. The custom longitudinal diameter is not compared here.
                if (suspReinfDiameter < numberOfLongReinfGirderBars)
                {
                    elementResult.State = ElementResultState.CustomDiamLowerThanMinReinf;
                    return;
                }
                
                // This is the same cover test that bounds diameterMax, applied to the custom loop
                // diameter.
                if (!FitsWithinConcreteCover(slabThicknessMax, elementLength
                    , expansionJointProps.DowelConnection.ConcreteCoverTop
                    , expansionJointProps.DowelConnection.ConcreteCoverBottom
                    , expansionJointProps.DowelConnection.ConcreteCoverSide, suspReinfDiameter))
                {
                    elementResult.State = ElementResultState.CustomDiamDoesntFit;
                    return;
                }
            }
            else
            {
                // Without custom input, the loop and longitudinal bars both start at the element's
                // base diameter.
                suspReinfDiameter = numberOfLongReinfGirderBars;
                diameterMin = numberOfLongReinfGirderBars;
            }

            // The starting arrangement must pass both the loop-bar arrangement check and the
            // longitudinal length check before any design run is attempted.
            var concreteDimensionsValidSuspReinf = FitsDowelArrangement(suspReinfDiameter, numberOfSuspReinfBars
                , element, slabThicknessMax, expansionJointProps.DowelConnection.ConcreteCoverSide, densElemenntLength, slabThicknessMin, suspTrans);

            var concreteDimensionsValidLongReinf = FitsMinimumLength(suspReinfDiameter, diameterMin
                , numberOfLongReinfGirderBars_d
                , elementLength, expansionJointProps.DowelConnection.ConcreteCoverSide); 


            if (!concreteDimensionsValidSuspReinf
                || !concreteDimensionsValidLongReinf)
            {
                elementResult.State = ElementResultState.MinReinfDoesntFit;
                return;
            }

            // Both definitions are given to the design job once, before the loop, and are refilled
            // at the start of every iteration from the current diameters and counts.
            var longReinfGirder = new ReinforcementDefinition();
            var suspReinfGirder = new ReinforcementDefinition();

            // Only positions that are not horizontal-load dowels take part in the design and later
            // receive the reinforcement results.
            var constrCalcPositionsAlwaysCrit = new List<ElementPosition>();

            foreach (var elementPosition in elementResult.Positions)
            {
                if (!elementPosition.IsHorizontalLoadDowel
                    )
                    constrCalcPositionsAlwaysCrit.Add(elementPosition);
            }

            DesignJobGirder designJob = null;
            if (element is FensanorElement)
            {
                designJob = new DesignJobGirder
                {
                    ActiveSide = posBeam == 1 ? ElementSide.Left : ElementSide.Right,
                    ConcreteMaterialReductionFactor = ReductionFactorConcreteMaterial,
                    ConcreteMaterialSafetyFactor = projectSettings.MaterialSafetyFactorConcrete,
                    ConcreteClassElem = posBeam == 1 ? projectSettings.ConcreteClassElementLeft : projectSettings.ConcreteClassElementRight,
                    DowelSystemElement = element,
                    ElementPositions = constrCalcPositionsAlwaysCrit,
                    YieldStrength = Country.DefaultReinforcementMaterial.YieldStrength,
                    InstallationType = projectSettings.InstallationType,
                    JointWidth = expansionJointProps.Width,
                    JointLength = expansionJointProps.Length,
                    DowelMaterialSafetyFactor = projectSettings.MaterialSafetyFactorSteel,
                    MovType = expansionJointProps.DowelConnection.MovementType,
                    ConcSlabThickness = slabThicknessMax,
                    ConcCoverBottom = expansionJointProps.DowelConnection.ConcreteCoverBottom,
                    ConcCoverTop = expansionJointProps.DowelConnection.ConcreteCoverTop,
                    FricFactorLat = Country.FrictionFactorSteelLateral,
                    FricFactorLong = Country.FrictionFactorSteelLongitudinal,
                    HasOptionalLoopReinforcement = expansionJointProps.DowelConnection.HasOptionalLoopReinforcement,
                    ReinforcementMaterialSafetyFactor = projectSettings.MaterialSafetyFactorReinforcement,
                    GirderDepth = ((FensanorElement)element).AnchorBodyHeight,
                    DowelSteelArea = ((FensanorElement)element).AnchorBody.BarDiameter,

                    LongitudinalReinforcement = longReinfGirder,
                    SuspendedReinforcement = suspReinfGirder,
                };
            }
            else
            {
                return;
            }
            // Each flag turns false when its bar group still exceeds the limit but can grow no
            // further, and that ends the do-while after the current iteration.
            var isAsValid = true;
            var isAlValid = true;
            Dictionary<LoadCombinationResult, List<Proof>> calcProofsDict;
            do
            {
                #region SuspReinfGirder
                suspReinfGirder.Diameter = suspReinfDiameter;
                // The loop height is the concrete height less top and bottom cover, for example
                // 300 − 30 − 30 = 240. The loop length is elementLength less two side covers.
                suspReinfGirder.Height = slabThicknessMax - expansionJointProps.DowelConnection.ConcreteCoverTop
                                          - expansionJointProps.DowelConnection.ConcreteCoverBottom;
                suspReinfGirder.Length = elementLength - 2.0 * expansionJointProps.DowelConnection.ConcreteCoverSide;
                suspReinfGirder.NumberOfBars = numberOfSuspReinfBars;
                suspReinfGirder.NumberOfLegs = 1;
                suspReinfGirder.ReinforcementType = ReinforcementType.Loop;
                // For a FensanorElement the center spacing is LoopMaxOuterSpacing + diameter, so
                // subtracting the diameter leaves LoopMaxOuterSpacing. For example, 100 + 12 − 12
                // = 100.
                suspReinfGirder.Spacing_0 = GetSuspReinfCenterSpacing(element, suspTrans, suspReinfDiameter) - suspReinfDiameter;
                // Spacing_1 is set only for more than two loop bars and Spacing_2 only for more
                // than four. With four bars, Spacing_1 is computed and Spacing_2 is NaN.
                suspReinfGirder.Spacing_1 =
                    ((numberOfSuspReinfBars > 2) ? ComputeDowelShearForce(element, suspReinfDiameter, slabThicknessMax) : double.NaN);
                suspReinfGirder.Spacing_2 =
                    ((numberOfSuspReinfBars > 4) ? ComputeSplitLoad(element, suspReinfDiameter, slabThicknessMax) : double.NaN);
                #endregion //SuspReinfGirder
                #region LongReinfGirder
                longReinfGirder.Diameter = diameterMin;
                longReinfGirder.Height = double.NaN;
                longReinfGirder.Length = expansionJointProps.Length - 2.0 * expansionJointProps.DowelConnection.ConcreteCoverSide;
                longReinfGirder.NumberOfBars = numberOfLongReinfGirderBars_d;
                longReinfGirder.NumberOfLegs = 1;
                longReinfGirder.ReinforcementType = ReinforcementType.Longitudinal;
                longReinfGirder.Spacing_0 = double.NaN;
                // This is the clear width between longitudinal bars inside the loops, for example
                // 400 − 2 × (30 + 12 + 10) = 296.
                longReinfGirder.Spacing_1 = elementLength - 2.0 * (expansionJointProps.DowelConnection.ConcreteCoverSide + suspReinfGirder.Diameter + diameterMin);
                longReinfGirder.Spacing_2 = double.NaN;
                #endregion //LongReinfGirder

                // A new dictionary is made each iteration, so after the loop it holds only the
                // proofs of the last evaluated definitions, which are stored at the end.
                calcProofsDict = new Dictionary<LoadCombinationResult, List<Proof>>();

                // These track the highest utilization over all load combinations: concrete from
                // LongReinfGirderProof and steel from SuspReinfSteelProof.
                var calcResultSteel = 0.0;
                var calcResultConcrete = 0.0;
                foreach (LoadCombinationResult loadCombinationResult in elementResult.LoadCombinationResults)
                {
                    // The position results are rebuilt for each load combination, so each design
                    // run sees only that combination's forces.
                    designJob.ElementPositionResults =
                        new Dictionary<ElementPosition, ElementPositionResult>();
                    foreach (ElementPosition elementPosition in constrCalcPositionsAlwaysCrit)
                    {
                        designJob.ElementPositionResults.Add(elementPosition, loadCombinationResult.GetElementPositionResult(elementPosition));
                    }
                    if (loadCombinationResult is EnLoadCombinationResult)
                    {
                        EnDesignService service = new EnDesignService(MaxAllowedUtilization);
                        calcProofsDict.Add(loadCombinationResult, service.DetermineProofs(designJob, ElemSideInstallType.Girder));
                    }
                    else if (loadCombinationResult is AusLoadCombinationResult)
                    {
                        AusDesignService service = new AusDesignService(MaxAllowedUtilization);
                        calcProofsDict.Add(loadCombinationResult, service.DesignProofsByElementType(designJob, ElemSideInstallType.Girder));
                    }
                    else if (loadCombinationResult is SiaLoadCombinationResult)
                    {
                        SiaDesignService service = new SiaDesignService(MaxAllowedUtilization);
                        calcProofsDict.Add(loadCombinationResult, service.DetermineProofs(designJob, ElemSideInstallType.Girder));
                    }

                    foreach (var proof in calcProofsDict[loadCombinationResult])
                    {
                        if (proof is LongReinfGirderProof)
                        {
                            calcResultConcrete = Math.Max(calcResultConcrete, proof.Utilization);
                        }
                        else if (proof is SuspReinfSteelProof)
                        {
                            calcResultSteel = Math.Max(calcResultSteel, proof.Utilization);
                        }
                    }
                }

                // Utilizations up to MaxAllowedUtilization + 0.001 are accepted. On steel
                // overload, two loop bars are added. If they no longer fit, the diameter steps up
                // and the count returns to its base value, for example from 4×12 to 6×12, and
                // then, if 6 fail, to 4×14.
                if (projectSettings.DesignWithConcreteProofs
                    && calcResultSteel > MaxAllowedUtilization + 0.001)
                {
                    numberOfSuspReinfBars += 2;
                    if (!FitsDowelArrangement(suspReinfDiameter, numberOfSuspReinfBars
                        , element, slabThicknessMax, expansionJointProps.DowelConnection.ConcreteCoverSide, densElemenntLength, slabThicknessMin, suspTrans))
                    {
                        // The loop diameter may rise only while it is below both diameterMax from
                        // the cover scan and the element-type limit. Otherwise isAsValid ends the
                        // loop.
                        if (suspReinfDiameter < Math.Min(diameterMax, GetMaximumBarDiameter(element, slabThicknessMax)))
                        {
                            suspReinfDiameter = GetNextReinforcementDiameter(suspReinfDiameter);
                            numberOfSuspReinfBars = numberOfUsedSuspReinfBars;
                        }
                        else
                        {
                            isAsValid = false;
                        }
                    }
                }
                
                 // On concrete overload the longitudinal diameter steps up. If the larger diameter
                 // fails the length check, the break exits with the previous iteration's
                 // definitions, because diameterMin is only written into longReinfGirder at the
                 // start of the next pass.
                 if (projectSettings.DesignWithConcreteProofs
                    && calcResultConcrete > MaxAllowedUtilization + 0.001)
                {
                    if (diameterMin < GetMaximumBarDiameter(element, slabThicknessMax))
                    {
                        diameterMin = GetNextReinforcementDiameter(diameterMin);
                        if (!FitsMinimumLength(suspReinfDiameter, diameterMin
                            , numberOfLongReinfGirderBars_d, elementLength, expansionJointProps.DowelConnection.ConcreteCoverSide))
                        {
                            break;
                        }
                    }
                    else
                    {
                        isAlValid = false;
                    }                        
                }

                // When concrete proofs are disabled, the body runs exactly once. Otherwise the
                // loop stops as soon as neither maximum exceeds the limit.
                if (!projectSettings.DesignWithConcreteProofs 
                    || (!(calcResultConcrete > MaxAllowedUtilization + 0.001)
                       && !(calcResultSteel > MaxAllowedUtilization + 0.001)))
                    break;
            } while (isAsValid && isAlValid);

            elementResult.State = ElementResultState.Ok;

            // Both result objects reference the same two definitions. The Shear variant exists
            // only for FensanorElement outside country code "CH", and non-Fensanor elements have
            // already returned.
            var reinforcementResult = new ReinforcementResult
            {
                ReinforcementResultType = ReinforcementResultType.Normal
            };

            ReinforcementResult reinforcementResultNoReinforcement = null;

            if (element is FensanorElement && Country.IsoCountryCode != "CH")
            {
                reinforcementResultNoReinforcement = new ReinforcementResult
                {
                    ReinforcementResultType = ReinforcementResultType.Shear
                };
            }

            reinforcementResult.AddReinforcementDefinition(suspReinfGirder);
            reinforcementResult.AddReinforcementDefinition(longReinfGirder);
            if (reinforcementResultNoReinforcement != null)
            {
                reinforcementResultNoReinforcement.AddReinforcementDefinition(suspReinfGirder);
                reinforcementResultNoReinforcement.AddReinforcementDefinition(longReinfGirder);
            }


            // Every non-horizontal-load position gets the Normal result, plus the Shear one when
            // it exists, on the left for posBeam 1 and on the right otherwise.
            foreach (ElementPosition elementPosition in elementResult.Positions)
            {
                if (posBeam == 1)
                {
                    if (!elementPosition.IsHorizontalLoadDowel)
                    {
                        elementResult.AddReinforcementResultLeft(elementPosition, reinforcementResult);

                        if (reinforcementResultNoReinforcement != null)
                        {
                            elementResult.AddReinforcementResultLeft(elementPosition, reinforcementResultNoReinforcement);
                        }
                    }

                }
                else
                {
                    if (!elementPosition.IsHorizontalLoadDowel)
                    {
                        elementResult.AddReinforcementResultRight(elementPosition, reinforcementResult);

                        if (reinforcementResultNoReinforcement != null)
                        {
                            elementResult.AddReinforcementResultRight(elementPosition, reinforcementResultNoReinforcement);
                        }
                    }
                }

            }
            // Each combination gets a new proof set for this side, replacing any earlier one. If a
            // proof list contains several proofs of one type, the last one assigned wins.
            foreach (LoadCombinationResult calcResult in elementResult.LoadCombinationResults)
            {
                if (calcResult is EnLoadCombinationResult)
                {
                    EnProofSet proofSet = new EnProofSet();
                    if (posBeam == 1)
                    {
                        ((EnLoadCombinationResult)calcResult).ProofsLeft = proofSet;
                    }
                    else
                    {
                        ((EnLoadCombinationResult)calcResult).ProofsRight = proofSet;
                    }


                    // EN proof sets take the girder proofs unconditionally, while the AUS and SIA
                    // branches below take them only when concrete proofs are enabled.
                    foreach (var girderCalc in calcProofsDict[calcResult])
                    {
                        if (girderCalc is SuspReinfSteelProof)
                        {
                            proofSet.SuspReinfGirder = girderCalc as SuspReinfSteelProof;
                        }                        
                        if (girderCalc is LongReinfGirderProof)
                        {
                            proofSet.LongReinfGirder = girderCalc as LongReinfGirderProof;
                        }
                    }
                }
                else if (calcResult is AusLoadCombinationResult)
                {
                    AusProofSet proofSet = new AusProofSet();
                    if (posBeam == 1)
                    {
                        ((AusLoadCombinationResult)calcResult).ProofsLeft = proofSet;
                    }
                    else
                    {
                        ((AusLoadCombinationResult)calcResult).ProofsRight = proofSet;
                    }


                    foreach (var girderCalc in calcProofsDict[calcResult])
                    {
                        if (girderCalc is SuspReinfSteelProof && projectSettings.DesignWithConcreteProofs)
                        {
                            proofSet.SuspReinfGirder = girderCalc as SuspReinfSteelProof;
                        }                        
                        if (girderCalc is LongReinfGirderProof && projectSettings.DesignWithConcreteProofs)
                        {
                            proofSet.LongReinfGirder = girderCalc as LongReinfGirderProof;
                        }
                    }
                }
                else if (calcResult is SiaLoadCombinationResult)
                {
                    SiaProofSet proofSet = new SiaProofSet();
                    if (posBeam == 1)
                    {
                        ((SiaLoadCombinationResult)calcResult).ProofsLeft = proofSet;
                    }
                    else
                    {
                        ((SiaLoadCombinationResult)calcResult).ProofsRight = proofSet;
                    }


                    foreach (var girderCalc in calcProofsDict[calcResult])
                    {
                        if (girderCalc is SuspReinfSteelProof && projectSettings.DesignWithConcreteProofs)
                        {
                            proofSet.SuspReinfGirder = girderCalc as SuspReinfSteelProof;
                        }
                        if (girderCalc is LongReinfGirderProof && projectSettings.DesignWithConcreteProofs)
                        {
                            proofSet.LongReinfGirder = girderCalc as LongReinfGirderProof;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first out value is the base loop bar count. The second is a base bar diameter:
        /// FensanorElement reads both from its own data, and the other known types use fixed pairs
        /// such as 4 and 10 for SollabexElement. An unknown type leaves both at 0. A diameter the
        /// country does not offer is moved up to the next available one.
        /// </summary>
        private void DetermineBaseDiameters(DowelSystemElement dowelSystemElement,
            out uint numberOfUsedSuspReinfBars, out uint numberOfLongReinfGirderBars)
        {
            numberOfUsedSuspReinfBars = 0;
            numberOfLongReinfGirderBars = 0;
            if (dowelSystemElement is FensanorElement)
            {
                numberOfUsedSuspReinfBars = GetFensanorSuspendedMinCount((FensanorElement)dowelSystemElement);
                numberOfLongReinfGirderBars = ConvertDoubleToUInt(GetFensanorSuspendedMinDiameter((FensanorElement)dowelSystemElement));
            }
            else if (dowelSystemElement is FensanorDndElement)
            {
                numberOfUsedSuspReinfBars = 4;
                numberOfLongReinfGirderBars = 8;
            }
            else if (dowelSystemElement is EgcodubelElement)
            {
                numberOfUsedSuspReinfBars = 4;
                numberOfLongReinfGirderBars = 8;
            }
            else if (dowelSystemElement is SollabexElement)
            {
                numberOfUsedSuspReinfBars = 4;
                numberOfLongReinfGirderBars = 10;
            }
            else if (dowelSystemElement is SollabexLightElement)
            {
                numberOfUsedSuspReinfBars = 4;
                numberOfLongReinfGirderBars = 8;
            }

            if (!HasReinforcementDiameter(numberOfLongReinfGirderBars))
            {
                numberOfLongReinfGirderBars = GetNextReinforcementDiameter(numberOfLongReinfGirderBars);
            }
        }

        /// <summary>
        /// The spacing is 4 × diameter below 20 and 7 × diameter from 20 upward: 16 gives 64 and 20
        /// gives 140, before NormalizeUInt is applied.
        /// </summary>
        private uint GetMinimumBarSpacing(uint barDiameter)
        {
            return NormalizeUInt(barDiameter < 20u ? 4u * barDiameter : 7u * barDiameter);
        }

        /// <summary>
        /// Steel proofs and EnConcreteShearReinfProof are ignored. Edge and loop proofs enter the
        /// result directly by maximum. Dynamic-amplitude Dnd proofs are held aside, and the two AUS
        /// types contribute only their highest proof to the remaining list. From that list the
        /// proof with the lowest utilization is taken after the ascending sort, then combined by
        /// maximum with the first held fatigue proof of the same runtime type. For example, edge 80
        /// and a remaining list of 60 and 90 give max(80, 60) = 80. With nothing counted, the
        /// result is negative infinity.
        /// </summary>
        private double GetGoverningUtilization(List<Proof> proofs)
        {
            double result = Double.NegativeInfinity;
            List<Proof> proofsWithoutSteel = new List<Proof>();
            List<Proof> dndDynFatigue = new List<Proof>();
            List<Proof> aus = new List<Proof>();
            foreach (Proof proof in proofs)
            {
                if (proof is SteelProof || proof is DndSteelProof || proof is EnConcreteShearReinfProof)
                {
                    continue;
                }
                if (proof is ConcreteEdgeProof || proof is DndConcreteEdgeProof || proof is ConcreteLoopReinfProof)
                {
                    result = Math.Max(result, proof.Utilization);
                }
                else
                {
                    if (proof is DndConcreteLongReinfProof { IsDynamicLoadAmplitude: true } 
                        || proof is DndConcreteNoReinfProof { IsDynamicLoadAmplitude: true } 
                        || proof is DndConcretePunchingProof { IsDynamicLoadAmplitude: true } )
                    {
                        dndDynFatigue.Add(proof);
                    }
                    else if (proof is AusConcreteWebCrushingProof || proof is AusConcreteLongReinfProof)
                    {
                        aus.Add(proof);
                    }
                    else
                    {
                        proofsWithoutSteel.Add(proof);
                    }
                }
            }
            if (aus.Count > 0)
            {
                proofsWithoutSteel.Add(aus.OrderBy(p => p.Utilization).ToList().LastOrDefault());
            }

            if (proofsWithoutSteel.Count > 0)
            {
                Proof proof = proofsWithoutSteel.OrderBy(p => p.Utilization).ToList().FirstOrDefault();
                result = Math.Max(result, proof.Utilization);
                if (dndDynFatigue.Count > 0)
                {
                    Proof proof2 = dndDynFatigue.FirstOrDefault(p => p.GetType() == proof.GetType());
                    result = Math.Max(result, proof2.Utilization);
                }
            }
            return result;
        }

        /// <summary>
        /// A null list gives 0.0, while an empty list gives negative infinity.
        /// </summary>
        private double GetMaxUtilization(List<Proof> proofs)
        {
            if (proofs == null)
            {
                return 0.0;
            }
            double num = Double.NegativeInfinity;
            foreach (Proof item in proofs)
            {
                if (item.Utilization > num)
                {
                    num = item.Utilization;
                }
            }
            return num;
        }

        /// <summary>
        /// Despite its name, diameterMin holds the upper limit for the element type.
        /// FensanorDndElement depends on thickness: below 300 gives 16, 300 to 350 gives 20 and
        /// above 350 gives 25. An unknown type gives 0.
        /// </summary>
        private uint GetMaximumBarDiameter(DowelSystemElement dowelSystemElement, double slabThicknessMax)
        {
            var diameterMin = (uint)0;
            if (dowelSystemElement is FensanorElement)
            {
                diameterMin = 25;
            }
            else if (dowelSystemElement is FensanorDndElement)
            {
                if (slabThicknessMax < 300)
                {
                    diameterMin = 16;
                }
                else if (slabThicknessMax <= 350)
                {
                    diameterMin = 20;
                }
                else
                {
                    diameterMin = 25;
                }
            }
            else if (dowelSystemElement is EgcodubelElement
                || dowelSystemElement is SollabexElement
                || dowelSystemElement is SollabexLightElement)
            {
                diameterMin = 16;
            }

            if (HasReinforcementDiameter(diameterMin))
            {
                return diameterMin;
            }

            // If the country does not offer the limit itself, the result is the listed diameter
            // just before the first one above the limit. For example, a limit of 25 with 20 and 28
            // listed gives 20. If no listed diameter exceeds the limit, the last one is kept.
            List<uint> availableBarDiameters = new List<uint>();
            foreach (var cDiameter in Country.GetAvailableReinforcementDiameters())
            {
                availableBarDiameters.Add(Convert.ToUInt32(cDiameter));
            }
              
            var diameterLimit = diameterMin;
            for (int i = 0; i < availableBarDiameters.Count; i++)
            {
                if (availableBarDiameters[i] > diameterLimit)
                {
                    diameterMin = availableBarDiameters[i - 1];
                    break;
                }

                diameterMin = availableBarDiameters.Last();
            }

            return diameterMin;
        }

        /// <summary>
        /// Two bars plus the minimum spacing must fit both between top and bottom cover and between
        /// the two side covers. For example, a 12 bar needs 48 + 30 + 30 + 24 = 132 ≤ thickness. A
        /// NaN thickness or length always fails.
        /// </summary>
        private bool FitsWithinConcreteCover(double slabThickness, double elementLength,
            double concreteCoverTop, double concreteCoverBottom, double concreteCoverSide, uint barDiameter)
        {
            #region EvaluateInputParameters
            if (!(GetMinimumBarSpacing(barDiameter) + concreteCoverTop + concreteCoverBottom + 2.0 * barDiameter
                 <= slabThickness))
            {
                return false;
            }

            if (!(GetMinimumBarSpacing(barDiameter) + 2.0 * concreteCoverSide + 2.0 * barDiameter
                 <= elementLength))
            {
                return false;
            }

            return true;
            #endregion //EvaluateInputParameters

        }

        /// <summary>
        /// This is the height half of FitsWithinConcreteCover on its own.
        /// </summary>
        private bool FitsWithinHeight(double slabThickness, double concreteCoverTop, double concreteCoverBottom, uint barDiameter)
        {
            if (!(GetMinimumBarSpacing(barDiameter) + concreteCoverTop + concreteCoverBottom + 2u * barDiameter <= slabThickness))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is the width half of FitsWithinConcreteCover on its own. A NaN elementLength
        /// returns false.
        /// </summary>
        private bool FitsWithinWidth(double elementLength, double concreteCoverSide, uint barDiameter)
        {
            if (!(GetMinimumBarSpacing(barDiameter) + 2.0 * concreteCoverSide + 2.0 * (double)barDiameter <= elementLength))
            {
                return false;
            }

            return true;
        }
    }
}
