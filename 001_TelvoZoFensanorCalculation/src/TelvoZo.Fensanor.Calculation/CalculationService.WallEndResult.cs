/*
 * Sizes the suspended reinforcement for one side of an end-of-wall dowel connection, then runs the
 * design proofs for it. DesignDowelReinforcement turns the largest load into required areas for
 * four reinforcement positions. It picks bar counts and a diameter that fit the free length beside
 * the dowel row, and builds four ReinforcementDefinition objects that one ReinforcementResult and
 * a DesignJobWall share. Each load combination goes to the EN, Australian or SIA design service
 * that matches its type, and the proofs returned are filed into that combination's left or right
 * proof set. The bar lengths of positions 2 to 4 are set only afterwards, from the highest
 * utilization found, and any size or fit failure sets elementResult.State and returns before
 * results are attached or proofs run.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Data;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class CalculationService
    {
        /// <summary>
        /// Expects positions to be non-empty, because the load per dowel divides by positions.Count
        /// and Last() throws on an empty list. side 1 means the left element and any other value
        /// the right one. horizontalLoadOnly limits which positions get results and sends the
        /// proofs to the Horizontal slots of the proof sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DesignDowelReinforcement(DowelSystemElement element,
                               List<ElementPosition> positions,
                               Dictionary<LoadCombinationType, double> loads,
                               ElementResult elementResult,
                               ExpansionJointSection jointSection,
                               ProjectPosition projectPosition,
                               Int32 side,
                               Int32 dowelRowCount,
                               double edgeDistanceStart,
                               double edgeDistanceEnd,
                               bool horizontalLoadOnly)
        {
            // The design strength of the reinforcement steel is the country's default yield
            // strength divided by the project's reinforcement safety factor. Every required area
            // below is a load divided by this value.
            double designYieldStrength = Country.DefaultReinforcementMaterial.YieldStrength / projectPosition.MaterialSafetyFactorReinforcement;
            // Sollabex and SollabexLight elements on side 2 take the edge distance computed with
            // true, and all other cases take it with false. The value becomes H_min of the design
            // job and, multiplied by the position count, the height over which the position 1 bars
            // are spread.
            double minHeight = (element is SollabexElement || element is SollabexLightElement) && (side == 2) ? ComputeDowelEdgeDistance(element, true) : ComputeDowelEdgeDistance(element, false);
            double maxLoad = 0;
            // Only the largest combination load is designed for. Because the maximum starts from
            // 0, an empty dictionary or only negative loads give maxLoad 0, and then every
            // required area stays at the minimum.
            foreach (double load in loads.Values)
            {
                maxLoad = Math.Max(maxLoad, load);
            }
            // This value is the floor for each of the four required areas, and it is the only
            // value used when the project is designed without concrete proofs.
            double minimumArea = 28.274333882308138;
            double requiredAreaPos1 = minimumArea;
            double requiredAreaPos2 = minimumArea;
            double requiredAreaPos3 = minimumArea;
            double requiredAreaPos4 = minimumArea;
            // Without concrete proofs no area is derived from the load, so the bar counts below
            // come only from the minimum area.
            if (projectPosition.DesignWithConcreteProofs)
            {
                // Position 1 carries the full load, positions 2 and 3 the load per dowel, and
                // position 4 half of the load per dowel, each scaled by MaxAllowedUtilization
                // percent. Example with MaxAllowedUtilization 100, maxLoad 50000, design strength
                // 435 and two positions: Pos1 = 114.9, Pos2 = Pos3 = 57.5 and Pos4 = 28.7, each
                // raised to the floor if smaller.
                requiredAreaPos1 = Math.Max(minimumArea, MaxAllowedUtilization / 100.0 * maxLoad / designYieldStrength);
                requiredAreaPos2 = Math.Max(minimumArea, MaxAllowedUtilization / 100.0 * (maxLoad / positions.Count) / designYieldStrength);
                requiredAreaPos3 = Math.Max(minimumArea, MaxAllowedUtilization / 100.0 * (maxLoad / positions.Count) / designYieldStrength);
                requiredAreaPos4 = Math.Max(minimumArea, MaxAllowedUtilization / 100.0 * 0.5 * (maxLoad / positions.Count) / designYieldStrength);
            }

            UInt32 baseBarCount = 0;
            UInt32 baseDiameter = 0;
            // Gets the element's base bar count and diameter. The diameter is the first size the
            // search below tries, and it is the lower limit for a custom Y diameter.
            DetermineBaseDiameters(element, out baseBarCount, out baseDiameter);
            // The area the base bars already give is count × π·d²/4. The count and the squared
            // diameter are multiplied as UInt32 before the product becomes a double.
            double providedArea = Convert.ToDouble(baseBarCount * baseDiameter * baseDiameter * Math.PI / 4.0);

            // When the base bars already give more than positions 2 and 3 need together, both
            // requirements are scaled by one factor so that their sum equals the provided area and
            // their ratio is kept. Example: provided 200 with Pos2 = Pos3 = 57.5 gives a factor of
            // 1.739, so each becomes 100. Positions 1 and 4 are not changed.
            if (providedArea > requiredAreaPos2 + requiredAreaPos3)
            {
                double scale = providedArea / (requiredAreaPos2 + requiredAreaPos3);
                requiredAreaPos2 = requiredAreaPos2 * scale;
                requiredAreaPos3 = requiredAreaPos3 * scale;
            }

            // This row width is used throughout: for the free length at each end, the bar heights,
            // the maximum diameter and the design job.
            double effectiveRowWidth = ComputeDowelLoadByMode(jointSection, side);
            // Only a WallToEndOfWallPosition has a horizontal offset. It shifts the dowel
            // positions on sides other than 1 when the free length at both ends is measured.
            double horizontalOffset = projectPosition is WallToEndOfWallPosition ? ((WallToEndOfWallPosition)projectPosition).HorizontalOffset : 0;

            // The search below has two upper limits. One comes from the element and the row width;
            // the other is the largest available diameter whose bars still fit the row with the
            // side cover.
            UInt32 maxDiameterByElement = GetMaximumBarDiameter(element, effectiveRowWidth);
            UInt32 maxDiameterByWidth = 0;
            // Diameters are taken in the order the country returns them, and the loop stops at the
            // first one that fails to fit, so maxDiameterByWidth is the last fitting diameter
            // before that. If the first diameter already fails, the value stays 0, which caps the
            // search below at 0 and ends in MinReinfDoesntFit.
            foreach (double availableDiameter in Country.GetAvailableReinforcementDiameters())
            {
                UInt32 candidateDiameter = (UInt32)availableDiameter;
                if (!FitsWithinWidth(effectiveRowWidth, jointSection.DowelConnection.ConcreteCoverSide, candidateDiameter))
                {
                    break;
                }
                maxDiameterByWidth = candidateDiameter;
            }

            UInt32 diameter = baseDiameter;
            UInt32 barsPos3 = 0;
            UInt32 barsPos2 = 0;
            UInt32 barsPos4 = 0;
            bool fits = false;
            // Starting at infinity keeps fits false until a layout has actually been measured.
            double requiredWidth = double.PositiveInfinity;
            // availableStart is the free length before the first dowel and availableEnd the free
            // length after the last one, each less its edge distance. Positions are taken in list
            // order, so the first and last entries must be the outermost along Y. Example on side
            // 1 with row width 1000, first Y 300, last Y 700 and edge distances of 50: 250 at each
            // end.
            double availableStart = side == 1 ? positions.FirstOrDefault().Y - edgeDistanceStart : positions.FirstOrDefault().Y + horizontalOffset - edgeDistanceStart;
            double availableEnd = side == 1 ? effectiveRowWidth - positions.LastOrDefault().Y - edgeDistanceEnd : effectiveRowWidth - positions.LastOrDefault().Y - horizontalOffset - edgeDistanceEnd;
            UInt32 diameterX = 0;
            UInt32 diameterY = 0;

            // With custom diameters the search is skipped and the layout is checked once instead
            // of growing the diameter. X sizes position 4, and Y sizes positions 2 and 3 and later
            // position 1.
            if (jointSection.DowelConnection.UseCustomReinforcementDiameter)
            {
                diameterX = Convert.ToUInt32(jointSection.DowelConnection.CustomReinforcementDiameterX);
                diameterY = Convert.ToUInt32(jointSection.DowelConnection.CustomReinforcementDiameterY);
                // A custom Y diameter below the element's base diameter is rejected before any bar
                // count is computed.
                if (diameterY < baseDiameter)
                {
                    elementResult.State = ElementResultState.CustomDiamLowerThanMinReinf;
                    return;
                }
                // The larger of the two custom diameters must fit the row with the side cover.
                // This branch does not check the element-based maximum diameter.
                if (!FitsWithinWidth(effectiveRowWidth, jointSection.DowelConnection.ConcreteCoverSide, Math.Max(diameterX, diameterY)))
                {
                    elementResult.State = ElementResultState.CustomDiamDoesntFit;
                    return;
                }

                // The bar count is the required area divided by the area of one bar, rounded up:
                // ceil(4A / (π·d²)). Example: A = 57.5 with d = 8 gives 1.14, so 2 bars; with d =
                // 6 it gives 2.03, so 3 bars.
                barsPos4 = Convert.ToUInt32(Math.Ceiling(4.0 * requiredAreaPos4 / (Math.Pow(diameterX, 2.0) * Math.PI)));
                // Counts are rounded up to an even number, so 3 becomes 4. All three positions
                // follow this rule, in both branches.
                if (barsPos4 % 2 != 0)
                {
                    barsPos4++;
                }

                barsPos2 = Convert.ToUInt32(Math.Ceiling(4.0 * requiredAreaPos2 / (Math.Pow(diameterY, 2.0) * Math.PI)));
                if (barsPos2 % 2 != 0)
                {
                    barsPos2++;
                }

                barsPos3 = Convert.ToUInt32(Math.Ceiling(4.0 * requiredAreaPos3 / (Math.Pow(diameterY, 2.0) * Math.PI)));
                if (barsPos3 % 2 != 0)
                {
                    barsPos3++;
                }

                // This is the width of the bar group along the row. The first pair needs the
                // GetSuspReinfCenterSpacing value plus one diameter, and each position 2 bar
                // beyond two, as well as each position 3 bar, adds the ComputeDowelShearForce
                // value plus one diameter.
                requiredWidth = GetSuspReinfCenterSpacing(element, false, diameterY) + Convert.ToDouble(diameterY);
                // The guard stops the unsigned subtraction barsPos2 - 2 from wrapping when only
                // two bars are needed.
                if (barsPos2 > 2)
                {
                    requiredWidth = requiredWidth + (barsPos2 - 2) * (ComputeDowelShearForce(element, diameterY, effectiveRowWidth) + Convert.ToDouble(diameterY));
                }

                // Every position 3 bar adds one pitch, including its first bar, whereas the first
                // two position 2 bars are already counted in the starting width.
                requiredWidth = requiredWidth + barsPos3 * (ComputeDowelShearForce(element, diameterY, effectiveRowWidth) + Convert.ToDouble(diameterY));
                // The group is centred on the dowel row, so each end needs half the required
                // width, and the tighter end decides.
                fits = Math.Min(availableStart, availableEnd) >= requiredWidth / 2.0;
                if (!fits)
                {
                    elementResult.State = ElementResultState.MinReinfDoesntFit;
                    return;
                }
            }
            else
            {
                // The search starts from the base diameter. Each pass recomputes the counts and
                // the width, then moves to the next diameter until the layout fits or the smaller
                // of the two limits is reached.
                while (!fits && diameter <= Math.Min(maxDiameterByElement, maxDiameterByWidth))
                {
                    barsPos4 = Convert.ToUInt32(Math.Ceiling(4.0 * requiredAreaPos4 / (Math.Pow(diameter, 2.0) * Math.PI)));
                    if (barsPos4 % 2 != 0)
                    {
                        barsPos4++;
                    }

                    barsPos2 = Convert.ToUInt32(Math.Ceiling(4.0 * requiredAreaPos2 / (Math.Pow(diameter, 2.0) * Math.PI)));
                    if (barsPos2 % 2 != 0)
                    {
                        barsPos2++;
                    }

                    barsPos3 = Convert.ToUInt32(Math.Ceiling(4.0 * requiredAreaPos3 / (Math.Pow(diameter, 2.0) * Math.PI)));
                    if (barsPos3 % 2 != 0)
                    {
                        barsPos3++;
                    }

                    requiredWidth = GetSuspReinfCenterSpacing(element, false, diameter) + Convert.ToDouble(diameter);
                    if (barsPos2 > 2)
                    {
                        requiredWidth = requiredWidth + (barsPos2 - 2) * (ComputeDowelShearForce(element, diameter, effectiveRowWidth) + Convert.ToDouble(diameter));
                    }

                    requiredWidth = requiredWidth + barsPos3 * (ComputeDowelShearForce(element, diameter, effectiveRowWidth) + Convert.ToDouble(diameter));
                    fits = Math.Min(availableStart, availableEnd) >= requiredWidth / 2.0;
                    // continue goes back to the loop condition, which ends the loop now that fits
                    // is true and keeps the current diameter.
                    if (fits)
                    {
                        continue;
                    }

                    // A failed fit at the limit diameter ends the design right away with
                    // MinReinfDoesntFit.
                    if (diameter == Math.Min(maxDiameterByElement, maxDiameterByWidth))
                    {
                        elementResult.State = ElementResultState.MinReinfDoesntFit;
                        return;
                    }

                    // The next size comes from GetNextReinforcementDiameter. The loop condition
                    // then stops the search once the size exceeds the smaller limit.
                    diameter = GetNextReinforcementDiameter(diameter);
                }

                // This check catches two cases: the loop never ran because the base diameter was
                // already above a limit, or the diameter stepped past a limit without matching it
                // exactly.
                if (!fits)
                {
                    elementResult.State = ElementResultState.MinReinfDoesntFit;
                    return;
                }

                // The automatic design uses one diameter for positions 2, 3 and 4.
                diameterX = diameter;
                diameterY = diameter;
            }

            UInt32 verticalBarCount = 0;
            UInt32 diameterPos1 = 0;
            UInt32 barsPos1 = 0;
            // Position 1 bars are spread over one minHeight per position. totalHeight /
            // spacingDivisor equals minHeight / 2 whatever the count, and
            // ClassifyDistanceThreshold turns that value into the spacing used.
            double totalHeight = positions.Count * minHeight;
            double spacingDivisor = positions.Count * 2;
            // This is the required position 1 area per 1000 length units of totalHeight. Example:
            // 114.9 over a height of 400 gives 287.3.
            double requiredAreaPerMeter = requiredAreaPos1 / (totalHeight / 1000.0);
            // Position 1 is the only definition built with two legs; the other three use one.
            UInt16 legCount = 2;
            double spacingPos1 = 0;
            if (jointSection.DowelConnection.UseCustomReinforcementDiameter)
            {
                diameterPos1 = Convert.ToUInt32(jointSection.DowelConnection.CustomReinforcementDiameterY);
                // With a custom diameter, position 1 uses the custom Y diameter at the classified
                // spacing, and it is not checked against the required area.
                spacingPos1 = ClassifyDistanceThreshold(totalHeight / spacingDivisor);
            }
            else
            {
                spacingPos1 = ClassifyDistanceThreshold(totalHeight / spacingDivisor);
                // The diameter comes from the area per metre. With n = 1000 / spacing bars per
                // metre, each bar needs 4a / (π·n) of d², so d = floor(sqrt(...)). Example: 287.3
                // at spacing 100 gives 10 bars and sqrt(36.6) = 6.05, floored to 6. The floored
                // value is then passed to GetNextReinforcementDiameter, because flooring can fall
                // below the size needed.
                diameterPos1 = Convert.ToUInt32(Math.Floor(Math.Sqrt(4.0 * requiredAreaPerMeter / (Math.PI * (1000.0 / spacingPos1)))));
                diameterPos1 = GetNextReinforcementDiameter(diameterPos1);
            }

            // The bar count over the height includes both ends, so 400 / 100 gives 4 gaps and 5
            // bars. The proofs use this count; NumberOfBars is replaced by verticalBarCount once
            // the proofs have run.
            barsPos1 = Convert.ToUInt32(Math.Floor(totalHeight / spacingPos1)) + 1;
            // These are the bars needed from zero to half a minHeight beyond the last position's
            // X, at the same spacing and again counting both ends. The call uses Last(), which
            // throws on an empty list.
            verticalBarCount = Convert.ToUInt32(Math.Floor((positions.Last().X + minHeight / 2.0) / spacingPos1)) + 1;
            // One result object holds every definition and is attached to every selected position
            // of this side, so all those positions share the same definition objects.
            ReinforcementResult reinforcementResult = new ReinforcementResult() { ReinforcementResultType = ReinforcementResultType.Normal, };

            // For the position 1 definition, Spacing_0 and Spacing_1 are the clear gap, which is
            // the spacing less the diameter. NumberOfBars is overwritten after the proofs.
            ReinforcementDefinition reinforcementDefinition = new ReinforcementDefinition()
            {
                Diameter = diameterPos1,
                Height = jointSection.Length - jointSection.DowelConnection.ConcreteCoverTop - jointSection.DowelConnection.ConcreteCoverBottom,
                Length = effectiveRowWidth - 2 * jointSection.DowelConnection.ConcreteCoverSide,
                NumberOfBars = barsPos1,
                NumberOfLegs = legCount,
                ReinforcementType = ReinforcementType.SuspendedPos1,
                Spacing_0 = spacingPos1 - diameterPos1,
                Spacing_1 = spacingPos1 - diameterPos1,
                Spacing_2 = double.NaN
            };
            // Positions 1 and 4 are listed in the result only when concrete proofs are enabled,
            // while positions 2 and 3 are always listed. The design job receives all four
            // definitions either way.
            if (projectPosition.DesignWithConcreteProofs)
            {
                reinforcementResult.AddReinforcementDefinition(reinforcementDefinition);
            }

            // Position 2 takes the smaller of the two edge distances as its height. Its Length is
            // set only at the end, from the utilization the proofs give. Spacing_1 is given only
            // when there are more than two bars.
            ReinforcementDefinition reinforcementDefinition2 = new ReinforcementDefinition()
            {
                Diameter = diameterY,
                Height = Math.Min(ComputeDowelEdgeDistance(element, true), ComputeDowelEdgeDistance(element, false)),
                NumberOfBars = barsPos2,
                NumberOfLegs = 1,
                ReinforcementType = ReinforcementType.SuspendedPos2,
                Spacing_0 = GetSuspReinfCenterSpacing(element, false, diameterY) - diameterY,
                Spacing_1 = barsPos2 > 2 ? ComputeDowelShearForce(element, diameterY, effectiveRowWidth) : double.NaN,
                Spacing_2 = double.NaN,
            };
            reinforcementResult.AddReinforcementDefinition(reinforcementDefinition2);
            // Position 3's Spacing_0 is derived from position 2's gap and diameter, so a change to
            // the position 2 layout shifts it as well.
            ReinforcementDefinition reinforcementDefinition3 = new ReinforcementDefinition()
            {
                Diameter = diameterY,
                Height = jointSection.Length - jointSection.DowelConnection.ConcreteCoverTop - jointSection.DowelConnection.ConcreteCoverBottom,
                NumberOfBars = barsPos3,
                NumberOfLegs = 1,
                ReinforcementType = ReinforcementType.SuspendedPos3,
                Spacing_0 = reinforcementDefinition2.Spacing_0 + 2u * reinforcementDefinition2.Diameter + 2.0 * ComputeDowelShearForce(element, diameterY, effectiveRowWidth),
                Spacing_1 = barsPos3 > 2 ? ComputeDowelShearForce(element, diameterY, effectiveRowWidth) : double.NaN,
                Spacing_2 = double.NaN,
            };
            reinforcementResult.AddReinforcementDefinition(reinforcementDefinition3);
            // Position 4 uses diameterX, and its height spans the row between the side covers. Its
            // Spacing_0 is the smaller edge distance less two position 2 diameters.
            ReinforcementDefinition reinforcementDefinition4 = new ReinforcementDefinition()
            {
                Diameter = diameterX,
                Height = effectiveRowWidth - 2.0 * jointSection.DowelConnection.ConcreteCoverSide,
                NumberOfBars = barsPos4,
                NumberOfLegs = 1,
                ReinforcementType = ReinforcementType.SuspendedPos4,
                Spacing_0 = Math.Min(ComputeDowelEdgeDistance(element, true), ComputeDowelEdgeDistance(element, false)) - 2u * reinforcementDefinition2.Diameter,
                Spacing_1 = barsPos4 > 2 ? ComputeDowelShearForce(element, diameter, effectiveRowWidth) : double.NaN,
                Spacing_2 = double.NaN,
            };
            if (projectPosition.DesignWithConcreteProofs)
            {
                reinforcementResult.AddReinforcementDefinition(reinforcementDefinition4);
            }

            // Attaches the shared result to the left or right side of each position; with
            // horizontalLoadOnly, only horizontal-load dowels get it. This loop uses
            // elementResult.Positions, not the positions argument.
            foreach (ElementPosition item in elementResult.Positions)
            {
                if (side == 1)
                {
                    if (horizontalLoadOnly)
                    {
                        if (item.IsHorizontalLoadDowel)
                        {
                            elementResult.AddReinforcementResultLeft(item, reinforcementResult);
                        }
                    }
                    else
                    {
                        elementResult.AddReinforcementResultLeft(item, reinforcementResult);
                    }
                }
                else if (horizontalLoadOnly)
                {
                    if (item.IsHorizontalLoadDowel)
                    {
                        elementResult.AddReinforcementResultRight(item, reinforcementResult);
                    }
                }
                else
                {
                    elementResult.AddReinforcementResultRight(item, reinforcementResult);
                }
            }

            // This is the same filter as above. Only these positions go into the design job, while
            // ElementPositionResults below is filled for all positions.
            List<ElementPosition> designPositions = new List<ElementPosition>();
            foreach (ElementPosition item2 in elementResult.Positions)
            {
                if (horizontalLoadOnly)
                {
                    if (item2.IsHorizontalLoadDowel)
                    {
                        designPositions.Add(item2);
                    }
                }
                else
                {
                    designPositions.Add(item2);
                }
            }

            // The concrete class and ActiveSide follow the same side 1 or other test as the rest
            // of the method.
            ConcreteClass concreteClass = side == 1 ? projectPosition.ConcreteClassElementLeft : projectPosition.ConcreteClassElementRight;
            // The loads in the job match the required-area loads above: the full maxLoad for
            // position 1, the load per dowel for positions 2 and 3, and half of that for position
            // 4. The job holds the same definition objects as the result. YieldStrength here is
            // the unfactored value, and the safety factor is passed separately.
            DesignJobWall designJob = new DesignJobWall()
            {
                ActiveSide = side == 1 ? ElementSide.Left : ElementSide.Right,
                ConcreteMaterialReductionFactor = ReductionFactorConcreteMaterial,
                ConcreteMaterialSafetyFactor = projectPosition.MaterialSafetyFactorConcrete,
                ConcreteClassElem = concreteClass,
                DowelSystemElement = element,
                ElementPositions = designPositions,
                YieldStrength = Country.DefaultReinforcementMaterial.YieldStrength,
                InstallationType = projectPosition.InstallationType,
                JointWidth = jointSection.Width,
                JointLength = jointSection.Length,
                DowelMaterialSafetyFactor = projectPosition.MaterialSafetyFactorSteel,
                ReinforcementMaterialSafetyFactor = projectPosition.MaterialSafetyFactorReinforcement,
                H_min = minHeight,
                EffRowWidth = ComputeDowelLoadByMode(jointSection, side),
                WallHeight = jointSection.Length,
                DowelRowCount = (UInt32)dowelRowCount,
                FricFactorLat = Country.FrictionFactorSteelLateral,
                FricFactorLong = Country.FrictionFactorSteelLongitudinal,
                V_Ed = maxLoad / positions.Count,
                SuspendedRenforcement_Pos1 = reinforcementDefinition,
                V_Ed_SuspReinf_Pos1 = maxLoad,
                SuspendedRenforcement_Pos2 = reinforcementDefinition2,
                V_Ed_SuspReinf_Pos2 = maxLoad / positions.Count,
                SuspendedRenforcement_Pos3 = reinforcementDefinition3,
                V_Ed_SuspReinf_Pos3 = maxLoad / positions.Count,
                SuspendedRenforcement_Pos4 = reinforcementDefinition4,
                V_Ed_SuspReinf_Pos4 = 0.5 * maxLoad / positions.Count,
            };
            // The proofs of every combination are gathered first and filed into proof sets in a
            // second pass.
            Dictionary<LoadCombinationResult, List<Proof>> proofsByCombination = new Dictionary<LoadCombinationResult, List<Proof>>();
            double utilizationPos2 = 0;
            double utilizationPos3 = 0;
            double utilizationPos4 = 0;
            foreach (LoadCombinationResult combinationResult in elementResult.LoadCombinationResults)
            {
                // The single job object is reused. Its position result map is replaced for each
                // combination, so each service sees only that combination's results.
                designJob.ElementPositionResults = new Dictionary<ElementPosition, ElementPositionResult>();
                foreach (ElementPosition item3 in elementResult.Positions)
                {
                    designJob.ElementPositionResults.Add(item3, combinationResult.GetElementPositionResult(item3));
                }

                // The service is picked by the combination's runtime type. A combination of any
                // other type gets no entry and is also passed over by the second loop. A
                // combination listed twice would make Add throw.
                if (combinationResult is EnLoadCombinationResult)
                {
                    EnDesignService enDesignService = new EnDesignService(MaxAllowedUtilization);
                    proofsByCombination.Add(combinationResult, enDesignService.DetermineProofs(designJob, ElemSideInstallType.EndOfWall));
                }
                else if (combinationResult is AusLoadCombinationResult)
                {
                    AusDesignService ausDesignService = new AusDesignService(MaxAllowedUtilization);
                    proofsByCombination.Add(combinationResult, ausDesignService.DesignProofsByElementType(designJob, ElemSideInstallType.EndOfWall));
                }
                else if (combinationResult is SiaLoadCombinationResult)
                {
                    SiaDesignService siaDesignService = new SiaDesignService(MaxAllowedUtilization);
                    proofsByCombination.Add(combinationResult, siaDesignService.DetermineProofs(designJob, ElemSideInstallType.EndOfWall));
                }
            }
            // Only now, after the proofs have used barsPos1, does position 1 take the vertical bar
            // count. Because the object is shared, the job and the attached result see the new
            // count too, and minLengthPos3 below uses it.
            reinforcementDefinition.NumberOfBars = verticalBarCount;
            // In the second pass each proof is filed into the proof set of its combination and
            // side. For positions 2, 3 and 4 the pass also records the highest ratio of required
            // to provided area, across every combination, standard and slot.
            foreach (LoadCombinationResult loadCombinationResult in elementResult.LoadCombinationResults)
            {
                if (loadCombinationResult is EnLoadCombinationResult)
                {
                    EnProofSet enProofSet = null;
                    // An existing proof set is reused, so calls for the other side, or for
                    // horizontal and vertical loads on the same combination, fill one set. A new
                    // set is created and stored only when none exists.
                    if (side == 1)
                    {
                        enProofSet = ((EnLoadCombinationResult)loadCombinationResult).ProofsLeft == null
                            ? new EnProofSet() : ((EnLoadCombinationResult)loadCombinationResult).ProofsLeft;
                        ((EnLoadCombinationResult)loadCombinationResult).ProofsLeft = enProofSet;
                    }
                    else
                    {
                        enProofSet = ((EnLoadCombinationResult)loadCombinationResult).ProofsRight == null
                            ? new EnProofSet() : ((EnLoadCombinationResult)loadCombinationResult).ProofsRight;
                        ((EnLoadCombinationResult)loadCombinationResult).ProofsRight = enProofSet;
                    }

                    foreach (Proof item4 in proofsByCombination[loadCombinationResult])
                    {
                        // With horizontalLoadOnly the proofs go to the Horizontal slots and each
                        // case ends with continue; otherwise they go to the vertical and EndOfWall
                        // slots. A later proof of the same kind overwrites an earlier one in its
                        // slot.
                        if (horizontalLoadOnly)
                        {
                            if (item4 is SteelProof)
                            {
                                enProofSet.SteelHorizontal = item4 as SteelProof;
                                continue;
                            }

                            if (item4 is ConcreteStrutEndOfWallProof)
                            {
                                enProofSet.ConcreteStrutHorizontal = item4 as ConcreteStrutEndOfWallProof;
                                continue;
                            }

                            // Proofs of any other type are ignored.
                            if (!(item4 is SuspReinfSteelProof))
                            {
                                continue;
                            }

                            // Position 1 proofs are stored without a utilization, since this
                            // method computes no length for position 1.
                            switch (((SuspReinfSteelProof)item4).ReinfPosition)
                            {
                                case SuspReinfEndOfWallPosition.Pos1:
                                    enProofSet.SuspReinfHorizontalPos1 = item4 as SuspReinfSteelProof;
                                    break;
                                case SuspReinfEndOfWallPosition.Pos2:
                                    enProofSet.SuspReinfHorizontalPos2 = item4 as SuspReinfSteelProof;
                                    // Utilization is A_sw_req / A_sw_tot, kept as a running
                                    // maximum. Example: 80 required of 100 provided gives 0.8, and
                                    // a later 0.6 leaves it at 0.8.
                                    utilizationPos2 = Math.Max(utilizationPos2, enProofSet.SuspReinfHorizontalPos2.A_sw_req / enProofSet.SuspReinfHorizontalPos2.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos3:
                                    enProofSet.SuspReinfHorizontalPos3 = item4 as SuspReinfSteelProof;
                                    utilizationPos3 = Math.Max(utilizationPos3, enProofSet.SuspReinfHorizontalPos3.A_sw_req / enProofSet.SuspReinfHorizontalPos3.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos4:
                                    enProofSet.SuspReinfHorizontalPos4 = item4 as SuspReinfSteelProof;
                                    utilizationPos4 = Math.Max(utilizationPos4, enProofSet.SuspReinfHorizontalPos4.A_sw_req / enProofSet.SuspReinfHorizontalPos4.A_sw_tot);
                                    break;
                                default:
                                    break;
                            }

                            continue;
                        }

                        // In the EN branch, vertical and end-of-wall proofs are filed whatever the
                        // value of DesignWithConcreteProofs.
                        if (item4 is SteelProof)
                        {
                            enProofSet.SteelVertical = item4 as SteelProof;
                        }
                        else if (item4 is ConcreteStrutEndOfWallProof)
                        {
                            enProofSet.ConcreteStrutEndOfWall = item4 as ConcreteStrutEndOfWallProof;
                        }
                        else if (item4 is SuspReinfSteelProof)
                        {
                            switch (((SuspReinfSteelProof)item4).ReinfPosition)
                            {
                                case SuspReinfEndOfWallPosition.Pos1:
                                    enProofSet.SuspReinfEndOfWallPos1 = item4 as SuspReinfSteelProof;
                                    break;
                                case SuspReinfEndOfWallPosition.Pos2:
                                    enProofSet.SuspReinfEndOfWallPos2 = item4 as SuspReinfSteelProof;
                                    utilizationPos2 = Math.Max(utilizationPos2, enProofSet.SuspReinfEndOfWallPos2.A_sw_req / enProofSet.SuspReinfEndOfWallPos2.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos3:
                                    enProofSet.SuspReinfEndOfWallPos3 = item4 as SuspReinfSteelProof;
                                    utilizationPos3 = Math.Max(utilizationPos3, enProofSet.SuspReinfEndOfWallPos3.A_sw_req / enProofSet.SuspReinfEndOfWallPos3.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos4:
                                    enProofSet.SuspReinfEndOfWallPos4 = item4 as SuspReinfSteelProof;
                                    utilizationPos4 = Math.Max(utilizationPos4, enProofSet.SuspReinfEndOfWallPos4.A_sw_req / enProofSet.SuspReinfEndOfWallPos4.A_sw_tot);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                else if (loadCombinationResult is AusLoadCombinationResult)
                {
                    // Australian proof sets are reused or created in the same way as the EN ones.
                    AusProofSet ausProofSet = null;
                    if (side == 1)
                    {
                        ausProofSet = ((AusLoadCombinationResult)loadCombinationResult).ProofsLeft == null
                            ? new AusProofSet() : ((AusLoadCombinationResult)loadCombinationResult).ProofsLeft;
                        ((AusLoadCombinationResult)loadCombinationResult).ProofsLeft = ausProofSet;
                    }
                    else
                    {
                        ausProofSet = ((AusLoadCombinationResult)loadCombinationResult).ProofsRight == null
                            ? new AusProofSet()
                            : ((AusLoadCombinationResult)loadCombinationResult).ProofsRight;
                        ((AusLoadCombinationResult)loadCombinationResult).ProofsRight = ausProofSet;
                    }

                    foreach (Proof item5 in proofsByCombination[loadCombinationResult])
                    {
                        if (horizontalLoadOnly)
                        {
                            if (item5 is SteelProof)
                            {
                                ausProofSet.SteelHorizontal = item5 as SteelProof;
                                continue;
                            }

                            // Unlike the EN branch, the Australian branch files concrete strut and
                            // suspended reinforcement proofs only when concrete proofs are
                            // enabled. Otherwise those proofs are dropped and add nothing to the
                            // utilizations.
                            if (item5 is ConcreteStrutEndOfWallProof && projectPosition.DesignWithConcreteProofs)
                            {
                                ausProofSet.ConcreteStrutHorizontal = item5 as ConcreteStrutEndOfWallProof;
                                continue;
                            }

                            // This skips proofs that are not suspended reinforcement and, without
                            // concrete proofs, suspended reinforcement proofs too.
                            if (!(item5 is SuspReinfSteelProof) || !projectPosition.DesignWithConcreteProofs)
                            {
                                continue;
                            }

                            switch (((SuspReinfSteelProof)item5).ReinfPosition)
                            {
                                case SuspReinfEndOfWallPosition.Pos1:
                                    ausProofSet.SuspReinfHorizontalPos1 = item5 as SuspReinfSteelProof;
                                    break;
                                case SuspReinfEndOfWallPosition.Pos2:
                                    ausProofSet.SuspReinfHorizontalPos2 = item5 as SuspReinfSteelProof;
                                    utilizationPos2 = Math.Max(utilizationPos2, ausProofSet.SuspReinfHorizontalPos2.A_sw_req / ausProofSet.SuspReinfHorizontalPos2.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos3:
                                    ausProofSet.SuspReinfHorizontalPos3 = item5 as SuspReinfSteelProof;
                                    utilizationPos3 = Math.Max(utilizationPos3, ausProofSet.SuspReinfHorizontalPos3.A_sw_req / ausProofSet.SuspReinfHorizontalPos3.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos4:
                                    ausProofSet.SuspReinfHorizontalPos4 = item5 as SuspReinfSteelProof;
                                    utilizationPos4 = Math.Max(utilizationPos4, ausProofSet.SuspReinfHorizontalPos4.A_sw_req / ausProofSet.SuspReinfHorizontalPos4.A_sw_tot);
                                    break;
                                default:
                                    break;
                            }

                            continue;
                        }

                        if (item5 is SteelProof)
                        {
                            ausProofSet.SteelVertical = item5 as SteelProof;
                        }
                        else if (item5 is ConcreteStrutEndOfWallProof && projectPosition.DesignWithConcreteProofs)
                        {
                            ausProofSet.ConcreteStrutEndOfWall = item5 as ConcreteStrutEndOfWallProof;
                        }
                        else if (item5 is SuspReinfSteelProof && projectPosition.DesignWithConcreteProofs)
                        {
                            switch (((SuspReinfSteelProof)item5).ReinfPosition)
                            {
                                case SuspReinfEndOfWallPosition.Pos1:
                                    ausProofSet.SuspReinfEndOfWallPos1 = item5 as SuspReinfSteelProof;
                                    break;
                                case SuspReinfEndOfWallPosition.Pos2:
                                    ausProofSet.SuspReinfEndOfWallPos2 = item5 as SuspReinfSteelProof;
                                    utilizationPos2 = Math.Max(utilizationPos2, ausProofSet.SuspReinfEndOfWallPos2.A_sw_req / ausProofSet.SuspReinfEndOfWallPos2.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos3:
                                    ausProofSet.SuspReinfEndOfWallPos3 = item5 as SuspReinfSteelProof;
                                    utilizationPos3 = Math.Max(utilizationPos3, ausProofSet.SuspReinfEndOfWallPos3.A_sw_req / ausProofSet.SuspReinfEndOfWallPos3.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos4:
                                    ausProofSet.SuspReinfEndOfWallPos4 = item5 as SuspReinfSteelProof;
                                    utilizationPos4 = Math.Max(utilizationPos4, ausProofSet.SuspReinfEndOfWallPos4.A_sw_req / ausProofSet.SuspReinfEndOfWallPos4.A_sw_tot);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                else if (loadCombinationResult is SiaLoadCombinationResult)
                {
                    // SIA proofs are filed by the same rules as the Australian ones, including the
                    // DesignWithConcreteProofs checks.
                    SiaProofSet siaProofSet = null;
                    if (side == 1)
                    {
                        siaProofSet = ((SiaLoadCombinationResult)loadCombinationResult).ProofsLeft == null
                            ? new SiaProofSet()
                            : ((SiaLoadCombinationResult)loadCombinationResult).ProofsLeft;
                        ((SiaLoadCombinationResult)loadCombinationResult).ProofsLeft = siaProofSet;
                    }
                    else
                    {
                        siaProofSet = ((SiaLoadCombinationResult)loadCombinationResult).ProofsRight == null
                            ? new SiaProofSet()
                            : ((SiaLoadCombinationResult)loadCombinationResult).ProofsRight;
                        ((SiaLoadCombinationResult)loadCombinationResult).ProofsRight = siaProofSet;
                    }

                    foreach (Proof item5 in proofsByCombination[loadCombinationResult])
                    {
                        if (horizontalLoadOnly)
                        {
                            if (item5 is SteelProof)
                            {
                                siaProofSet.SteelHorizontal = item5 as SteelProof;
                                continue;
                            }

                            if (item5 is ConcreteStrutEndOfWallProof && projectPosition.DesignWithConcreteProofs)
                            {
                                siaProofSet.ConcreteStrutHorizontal = item5 as ConcreteStrutEndOfWallProof;
                                continue;
                            }

                            if (!(item5 is SuspReinfSteelProof) || !projectPosition.DesignWithConcreteProofs)
                            {
                                continue;
                            }

                            switch (((SuspReinfSteelProof)item5).ReinfPosition)
                            {
                                case SuspReinfEndOfWallPosition.Pos1:
                                    siaProofSet.SuspReinfHorizontalPos1 = item5 as SuspReinfSteelProof;
                                    break;
                                case SuspReinfEndOfWallPosition.Pos2:
                                    siaProofSet.SuspReinfHorizontalPos2 = item5 as SuspReinfSteelProof;
                                    utilizationPos2 = Math.Max(utilizationPos2, siaProofSet.SuspReinfHorizontalPos2.A_sw_req / siaProofSet.SuspReinfHorizontalPos2.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos3:
                                    siaProofSet.SuspReinfHorizontalPos3 = item5 as SuspReinfSteelProof;
                                    utilizationPos3 = Math.Max(utilizationPos3, siaProofSet.SuspReinfHorizontalPos3.A_sw_req / siaProofSet.SuspReinfHorizontalPos3.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos4:
                                    siaProofSet.SuspReinfHorizontalPos4 = item5 as SuspReinfSteelProof;
                                    utilizationPos4 = Math.Max(utilizationPos4, siaProofSet.SuspReinfHorizontalPos4.A_sw_req / siaProofSet.SuspReinfHorizontalPos4.A_sw_tot);
                                    break;
                                default:
                                    break;
                            }

                            continue;
                        }

                        if (item5 is SteelProof)
                        {
                            siaProofSet.SteelVertical = item5 as SteelProof;
                        }
                        else if (item5 is ConcreteStrutEndOfWallProof && projectPosition.DesignWithConcreteProofs)
                        {
                            siaProofSet.ConcreteStrutEndOfWall = item5 as ConcreteStrutEndOfWallProof;
                        }
                        else if (item5 is SuspReinfSteelProof && projectPosition.DesignWithConcreteProofs)
                        {
                            switch (((SuspReinfSteelProof)item5).ReinfPosition)
                            {
                                case SuspReinfEndOfWallPosition.Pos1:
                                    siaProofSet.SuspReinfEndOfWallPos1 = item5 as SuspReinfSteelProof;
                                    break;
                                case SuspReinfEndOfWallPosition.Pos2:
                                    siaProofSet.SuspReinfEndOfWallPos2 = item5 as SuspReinfSteelProof;
                                    utilizationPos2 = Math.Max(utilizationPos2, siaProofSet.SuspReinfEndOfWallPos2.A_sw_req / siaProofSet.SuspReinfEndOfWallPos2.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos3:
                                    siaProofSet.SuspReinfEndOfWallPos3 = item5 as SuspReinfSteelProof;
                                    utilizationPos3 = Math.Max(utilizationPos3, siaProofSet.SuspReinfEndOfWallPos3.A_sw_req / siaProofSet.SuspReinfEndOfWallPos3.A_sw_tot);
                                    break;
                                case SuspReinfEndOfWallPosition.Pos4:
                                    siaProofSet.SuspReinfEndOfWallPos4 = item5 as SuspReinfSteelProof;
                                    utilizationPos4 = Math.Max(utilizationPos4, siaProofSet.SuspReinfEndOfWallPos4.A_sw_req / siaProofSet.SuspReinfEndOfWallPos4.A_sw_tot);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            // Lengths are set last because they need the utilizations. The position 2 length is
            // the larger of 1.5 × its height and the CalculateDowelForce value for its diameter,
            // materials, row width, concrete class and utilizationPos2. A position with no filed
            // proof keeps a utilization of 0.
            reinforcementDefinition2.Length = Math.Max(1.5 * reinforcementDefinition2.Height, CalculateDowelForce(reinforcementDefinition2.Diameter, Country.DefaultReinforcementMaterial.YieldStrength, projectPosition.MaterialSafetyFactorReinforcement, effectiveRowWidth, concreteClass.CharCylinderCompressiveStrength, concreteClass.MeanCylinderCompressiveStrength, projectPosition.MaterialSafetyFactorConcrete, utilizationPos2));
            // Position 3 must at least span the position 1 bars: (bars − 1) × centre distance plus
            // the side cover, where Spacing_1 + diameter gives back the position 1 spacing.
            // Example: 5 bars at spacing 100 with a cover of 30 gives 430. NumberOfBars here is
            // verticalBarCount, which is at least 1.
            double minLengthPos3 = (reinforcementDefinition.NumberOfBars - 1) * (reinforcementDefinition.Spacing_1 + (double)reinforcementDefinition.Diameter) + jointSection.DowelConnection.ConcreteCoverSide;
            // Position 3 takes the larger of that span and the CalculateDowelForce value computed
            // with utilizationPos3.
            reinforcementDefinition3.Length = Math.Max(minLengthPos3, CalculateDowelForce(reinforcementDefinition3.Diameter, Country.DefaultReinforcementMaterial.YieldStrength, projectPosition.MaterialSafetyFactorReinforcement, effectiveRowWidth, concreteClass.CharCylinderCompressiveStrength, concreteClass.MeanCylinderCompressiveStrength, projectPosition.MaterialSafetyFactorConcrete, utilizationPos3));
            // Position 4 follows the position 2 rule, using its own height, diameter and
            // utilizationPos4.
            reinforcementDefinition4.Length = Math.Max(1.5 * reinforcementDefinition4.Height, CalculateDowelForce(reinforcementDefinition4.Diameter, Country.DefaultReinforcementMaterial.YieldStrength, projectPosition.MaterialSafetyFactorReinforcement, effectiveRowWidth, concreteClass.CharCylinderCompressiveStrength, concreteClass.MeanCylinderCompressiveStrength, projectPosition.MaterialSafetyFactorConcrete, utilizationPos4));
        }
    }
}
