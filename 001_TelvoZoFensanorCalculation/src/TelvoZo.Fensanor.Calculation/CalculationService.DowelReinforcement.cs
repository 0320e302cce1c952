/*
 * Computes the reinforcement layout and design proofs for one slab side of a dowel joint and
 * stores them on the given ElementResult. It first takes the largest bar diameter that fits the
 * slab height and the base diameter and bar count for the dowel system. It checks that this
 * minimum layout fits, returning early with an error state if not. For Fensanor elements with
 * Eurocode combinations it sizes stirrup-type shear reinforcement, and for Sollabex Light with
 * optional loops it sizes cap and loop bars. A loop then runs the norm-specific design services
 * per load combination, adding bars or stepping diameters until utilization passes. Finally it
 * sorts the proofs into per-norm proof sets and attaches reinforcement results to the element
 * positions.
 */
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;



namespace TelvoZo.Fensanor.Calculation
{
    
    public partial class CalculationService
    {
        
        #region CalculateSlabToGirderResult
        
        /// <summary>
        /// Fills result.State, the left or right proof sets of each load combination, and the
        /// reinforcement results for one side; internalSlabElementIndex 1 selects the left side and
        /// any other value the right. On the three failure states it returns before any proofs or
        /// reinforcement results are written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateDowelReinforcement(
            DowelSystemElement girderSystemElement,
            List<double> elementCenterLocationsY,
            ExpansionJointSection section,
            ElementResult result,
            ProjectPosition position,
            int internalSlabElementIndex,
            bool isNodeDowelJoint
        )
        {
            
            // Get only relevant element positions for this calculation
            List<ElementPosition> allElementPositions = new List<ElementPosition>();
            // Horizontal load dowel positions are left out here and again when results are
            // attached at the end. This list is the one handed to the design services and searched
            // for the Sollabex Light load maximum.
            foreach (var elementPosition in result.Positions) {
                if (!elementPosition.IsHorizontalLoadDowel) allElementPositions.Add(elementPosition);
            }

            // Read relevant information from the section and results for the convenience of reading the code 
            double slabThickness = ComputeDowelLoadByMode(section, internalSlabElementIndex);
            // Position types other than these two keep an offset of 0. The value is only read for
            // the Sollabex Light loop length, whereas desPlate.PlateHeightOffset further down
            // reads the offset from SlabToSlabPosition alone.
            double plateHeightOffset = 0.0;
            if (position is SlabToSlabPosition)
            {
                plateHeightOffset = ((SlabToSlabPosition)position).HeightOffset;
            }
            else if (position is SlabToGirderPosition)
            {
                plateHeightOffset = ((SlabToGirderPosition)position).HeightOffset;
            }

            // Top and bottom covers bound the usable height for bars in every FitsWithinHeight
            // check.
            var concreteCoverTop = section.DowelConnection.ConcreteCoverTop;
            var concreteCoverBottom = section.DowelConnection.ConcreteCoverBottom;

            // Determine the maximum reinforcement diameters from the structural height that is set for the section
            // Diameters are in mm
            var maxReinfDiaNormalY = 0u;
            // Diameters come back as doubles in mm and are cast to uint, which drops any
            // fractional part.
            var availableReinfDiameters = Country.GetAvailableReinforcementDiameters();
            
            // The loop stops at the first diameter that fails the height check, so the result is
            // the last fitting diameter before it in list order. For a list 8, 10, 12, 14 where 14
            // fails, the maximum is 12. If even the first fails, the maximum stays 0 and later
            // diameter steps cannot happen.
            foreach (double diameter in availableReinfDiameters) {
                uint testDiameter = (uint) diameter;
                if (this.FitsWithinHeight(
                    slabThickness,
                    concreteCoverTop,
                    concreteCoverBottom,
                    testDiameter
                ) == false) break;
                maxReinfDiaNormalY = testDiameter;
            }
            
            // The X count starts at two bars, and this starting value is restored whenever the
            // loop below steps to a larger diameter.
            var minimumReinfNumberNormalY = 0u;
            var minimumReinfNumberShearX = 2u;

            var reinfDiaNormalY = 0u;
            // Supplies the minimum vertical bar count and the base diameter for this dowel system
            // element. Both are kept as the reset values for the adaptation loop.
            this.DetermineBaseDiameters(girderSystemElement, out minimumReinfNumberNormalY, out reinfDiaNormalY);

            // Working values start at the minimums. The X diameter starts equal to the vertical
            // diameter unless a custom diameter overrides it.
            var reinfNumberNormalY = minimumReinfNumberNormalY;
            var reinfDiaShearX = reinfDiaNormalY;
            var reinfNumberShearX = minimumReinfNumberShearX;
            
            // With a custom diameter the X value replaces the vertical diameter. It must be at
            // least the base diameter and must fit the slab height, or the method stops with a
            // specific state.
            if (section.DowelConnection.UseCustomReinforcementDiameter) {
                // If custom reinforcement diameter is used, the minimum diameter is the custom diameter.
                if (Convert.ToUInt32(section.DowelConnection.CustomReinforcementDiameterX) < reinfDiaNormalY) {
                    result.State = ElementResultState.CustomDiamLowerThanMinReinf;
                    return;
                }

                // Only the X custom diameter is checked against the base diameter and the height.
                // The Y custom diameter is taken for the X-direction bars as given.
                reinfDiaNormalY = Convert.ToUInt32(section.DowelConnection.CustomReinforcementDiameterX);
                
                // Same height test as in the search for the maximum diameter, now applied to the
                // custom value.
                var structuralHeightPossible = this.FitsWithinHeight(
                    slabThickness,
                    concreteCoverTop,
                    concreteCoverBottom,
                    reinfDiaNormalY
                );
                
                if (structuralHeightPossible == false) {
                    result.State = ElementResultState.CustomDiamDoesntFit;
                    return;
                }

                // A custom diameter also blocks the diameter-stepping branch in the adaptation
                // loop, so only the bar counts can grow.
                reinfDiaShearX = Convert.ToUInt32(section.DowelConnection.CustomReinforcementDiameterY);
            }
            
            // Both available heights are derived from the element center locations and are reused
            // unchanged for every later arrangement check in the loop.
            var structuralHeightAvailableUpToNodeTopLayerBar = this.GetMinimumEdgeDistance(
                elementCenterLocationsY, 
                section
            );
            
            // The smallest gap between element centers is used here as an available height, and
            // again below as the width term in the strut resistance.
            var structuralHeightAvailableNodeHeightYToNodeTopBar =
                MinimumGap(elementCenterLocationsY);
            
            // Check whether the reinforcement can be placed in the node
            bool reinfAlongSideFits = this.FitsDowelArrangement(
                reinfDiaNormalY,
                reinfNumberNormalY,
                girderSystemElement,
                slabThickness,
                section.DowelConnection.ConcreteCoverSide,
                structuralHeightAvailableNodeHeightYToNodeTopBar,
                structuralHeightAvailableUpToNodeTopLayerBar,
                isNodeDowelJoint
            );
            // The bottom check uses the X bar count together with both diameters and the bottom
            // and side covers.
            bool reinfAlongBottomFits = this.FitsReinforcementArrangement(
                reinfDiaNormalY,
                reinfDiaShearX,
                reinfNumberShearX,
                slabThickness,
                section.DowelConnection.ConcreteCoverBottom,
                section.DowelConnection.ConcreteCoverSide
            );

            // Both checks must pass with the starting counts, otherwise no layout is attempted and
            // the method returns with MinReinfDoesntFit.
            if (reinfAlongSideFits == false || reinfAlongBottomFits == false) {
                result.State = ElementResultState.MinReinfDoesntFit;
                return;
            }

            // These two objects are handed to desPlate below and then updated in place on every
            // loop pass; desPlate's properties are not reassigned to new objects inside the loop.
            var longitudinalReinforcement = new ReinforcementDefinition();
            var suspendedReinforcement = new ReinforcementDefinition();
            
            // Shear reinforcement stays null unless the Fensanor branch below builds it; a null
            // value later means that no shear result is produced.
            ReinforcementDefinition shearReinforcement = null;
            ReinforcementDefinition shearSuspendedReinforcement = null;
            double maxShearCrackSpacingL = double.NaN;
            double maxShearCrackSpacingT = double.NaN;
            
            // Only the type of the first load combination decides whether shear reinforcement is
            // sized at all.
            if (girderSystemElement is FensanorElement && result.LoadCombinationResults.FirstOrDefault() is EnLoadCombinationResult) {
                // Compute shear crack spacing
                ConcreteClass slabConcreteClass = internalSlabElementIndex == 1 ? position.ConcreteClassElementLeft : position.ConcreteClassElementRight;

                // The same minimum center gap as above serves here as the width term in the strut
                // resistance.
                var minimumGap = MinimumGap(elementCenterLocationsY);
                // Structural height is the slab height minus top cover and one and a half bar
                // diameters. For a 250 slab, 30 cover and 12 bars this gives 250 - 30 - 18 = 202.
                var structuralHeight = slabThickness - section.DowelConnection.ConcreteCoverTop - 1.5 * reinfDiaNormalY;
                var innerLeverArm = 0.0;
                var shearCrackReductionFacVRdSl = 0.0;
                // Returns the inner lever arm for this structural height; the reduction factor it
                // also returns is not used in this branch.
                EnDesignService.CalcShearReinfLeverArm(Country.IsoCountryCode, section.DowelConnection.ConcreteCoverTop, structuralHeight, reinfDiaNormalY, out shearCrackReductionFacVRdSl, out innerLeverArm);
                
                // Capped at 1.0. For fck 30 it gives min(1.0, 1.1 - 0.06) = 1.0, and for fck 60 it
                // gives 1.1 - 0.12 = 0.98.
                var effectiveConcreteStrength = Math.Min(1.0, 1.1 - slabConcreteClass.CharCylinderCompressiveStrength / 500);
                var redFactorSumVRd = Country.ShearCrackReductionFactor * effectiveConcreteStrength;
                // The strut angle is stored in degrees and converted to radians for Math.Tan.
                var compStrutAngTan = Math.Tan(Country.CompressiveStrutAngle * (Math.PI / 180.0));
                // The denominator below is cot plus tan; at 45 degrees this is 1 + 1 = 2.
                var compStrutAngFractionTan = 1.0 / compStrutAngTan;
                
                // Design compressive strength: the reduction factor times fck, divided by the
                // concrete safety factor.
                var charCompressiveConcreteStrengthMPa = ReductionFactorConcreteMaterial * slabConcreteClass.CharCylinderCompressiveStrength / Country.DefaultMaterialSafetyFactorConcrete;
                // The strut resistance multiplies gap width, lever arm, reduction factors and
                // design strength, divided by cot plus tan of the strut angle.
                var vRds = Country.CompressiveStrutStressStateFactor * minimumGap * innerLeverArm * redFactorSumVRd * charCompressiveConcreteStrengthMPa / (compStrutAngFractionTan + compStrutAngTan);
                // The largest load combination value is compared against fractions of vRds to pick
                // one of three spacing bands.
                var maxShearForce = this.FindMaxLoadCombinationValue(result);

                // Restricting maximum shear crack spacing in node
                if (maxShearForce < 0.3 * vRds) {
                    // Low band, below 0.3 vRds. Concrete above fck 50 gets tighter caps. For a 250
                    // slab with fck 30: L = min(800, 250) = 250 and T = min(300, 175) = 175.
                    maxShearCrackSpacingL = slabConcreteClass.CharCylinderCompressiveStrength > 50 ? Math.Min(600, slabThickness) : Math.Min(800, slabThickness);
                    maxShearCrackSpacingT = slabConcreteClass.CharCylinderCompressiveStrength > 50 ? Math.Min(200, 0.7 * slabThickness) : Math.Min(300, 0.7 * slabThickness);
                }
                else if (maxShearForce >= 0.3 * vRds && maxShearForce <= 0.6 * vRds) {
                    // Middle band, from 0.3 to 0.6 vRds. T is limited to half the slab thickness;
                    // with a 250 slab and fck 30 this gives 125.
                    maxShearCrackSpacingL = slabConcreteClass.CharCylinderCompressiveStrength > 50 ? Math.Min(400, slabThickness) : Math.Min(600, slabThickness);
                    maxShearCrackSpacingT = slabConcreteClass.CharCylinderCompressiveStrength > 50 ? Math.Min(200, 0.5 * slabThickness) : Math.Min(300, 0.5 * slabThickness);
                }
                else {
                    // High band, above 0.6 vRds. T is min(200, 0.25 h) for every concrete class,
                    // so a 250 slab gives 62.5.
                    maxShearCrackSpacingL = slabConcreteClass.CharCylinderCompressiveStrength > 50 ? Math.Min(400, slabThickness) : Math.Min(600, slabThickness);
                    maxShearCrackSpacingT = Math.Min(200, 0.25 * slabThickness);
                }
                
                // Outer stirrup width is the suspended bar center spacing plus two diameters. With
                // 100 spacing and 12 bars this gives 124.
                var tlshD0Dot = GetSuspReinfCenterSpacing(girderSystemElement, isNodeDowelJoint, reinfDiaNormalY) + reinfDiaNormalY + reinfDiaNormalY;
                // With more than two vertical bars the width grows by 2 × (20 + diameter), but
                // only while it stays within the L limit. In the example: 124 + 64 = 188, kept if
                // 188 ≤ maxShearCrackSpacingL.
                if (reinfNumberNormalY > 2 && tlshD0Dot + 2 * (20 + reinfDiaNormalY) <= maxShearCrackSpacingL) {
                    tlshD0Dot = tlshD0Dot + 2 * (20 + reinfDiaNormalY);
                }

                // Stirrup height is the clear height between covers. Spacing_1 is the T limit
                // minus one diameter, so Spacing_1 plus the diameter equals maxShearCrackSpacingT
                // until the diameter changes.
                shearReinforcement = new ReinforcementDefinition()
                {
                    Diameter = reinfDiaNormalY,
                    Height = slabThickness - section.DowelConnection.ConcreteCoverTop - section.DowelConnection.ConcreteCoverBottom,
                    Length = tlshD0Dot + reinfDiaNormalY,
                    NumberOfLegs = 2,
                    ReinforcementType = ReinforcementType.Shear,
                    Spacing_0 = tlshD0Dot - reinfDiaNormalY,
                    Spacing_1 = maxShearCrackSpacingT - reinfDiaNormalY,
                    Spacing_2 = double.NaN
                };

                // The suspended shear bars are shorter than the stirrup by two diameters and a
                // tenth of the minimum bar spacing. Their Spacing_1 is only set when more than two
                // vertical bars are used.
                shearSuspendedReinforcement = new ReinforcementDefinition()
                {
                    Diameter = shearReinforcement.Diameter,
                    Height = shearReinforcement.Height - 2 * shearReinforcement.Diameter - 0.1 * this.GetMinimumBarSpacing(shearReinforcement.Diameter),
                    NumberOfBars = reinfNumberNormalY,
                    NumberOfLegs = 1,
                    ReinforcementType = ReinforcementType.SuspendedShearReinforcement,
                    Spacing_0 = GetSuspReinfCenterSpacing(girderSystemElement, isNodeDowelJoint, reinfDiaNormalY),
                    Spacing_1 = reinfNumberNormalY > 2 ? ComputeDowelShearForce(girderSystemElement, reinfDiaNormalY, slabThickness) : double.NaN,
                    Spacing_2 = tlshD0Dot - 3 * reinfDiaNormalY
                };
            }
            
            // Custom reinforcements initialized with null
            ReinforcementDefinition eotCapReinforcement = null;
            // Cap and loop stay null for all other elements, and a null loop switches the spacing
            // formulas in the loop below to their general form.
            ReinforcementDefinition eotLoopReinforcement = null;
            // Sollabex Light special case with optional loop reinforcement
            if (girderSystemElement is SollabexLightElement && isNodeDowelJoint == false && section.DowelConnection.HasOptionalLoopReinforcement) {
                // The design yield strength used below is this yield strength divided by the
                // position's reinforcement safety factor.
                var steelYieldStrength = Country.DefaultReinforcementMaterial.YieldStrength;
                var matSafetyFactSteel = position.MaterialSafetyFactorReinforcement;
                
                // Starts at negative infinity so that the first vertical load found always
                // replaces it. The search covers every combination and every non-horizontal-load
                // position.
                var maxDynLoadAmplitude = double.NegativeInfinity;
                foreach (LoadCombinationResult currentLoadGroup in result.LoadCombinationResults) {
                    foreach (var elementPosition in allElementPositions) {
                        maxDynLoadAmplitude = Math.Max(maxDynLoadAmplitude, currentLoadGroup.GetElementPositionResult(elementPosition).VerticalLoad);
                    }
                }

                // Scales the maximum load by a factor that rises linearly with section.Width. With
                // a width of 20 the factor is (190 + 20 + 38.333) / 130 ≈ 1.910.
                var weightElementAxisInMM = maxDynLoadAmplitude * ((190 + section.Width + 38.333333333333336) / 130);
                
                // Despite its name this is a diameter. The load over the design yield strength
                // gives an area, which is split over 2 × 2 cross sections, matching the loop's 2
                // bars with 2 legs, and converted with d = sqrt(4A/π). The result is floored
                // before GetNextReinforcementDiameter maps it.
                var steelAreaEOT_uncoordinatedMM2 =
                    Math.Floor(
                    Math.Sqrt(
                    weightElementAxisInMM / (steelYieldStrength / matSafetyFactSteel) / 2.0 / 2.0 * 4.0 / Math.PI));

                // This diameter is used for the loop bars and inside the loop length formula
                // below.
                var diameterEOT = this.GetNextReinforcementDiameter(Convert.ToUInt32(steelAreaEOT_uncoordinatedMM2));

                // Same conversion as above, applied to the difference between the scaled and the
                // unscaled load, and used for the cap bar.
                var steelAreaEOT_uncoordinated =
                    Math.Floor(
                    Math.Sqrt(
                    Math.Abs(weightElementAxisInMM - maxDynLoadAmplitude) / (2
                                                                                     * steelYieldStrength /
                                                                                     matSafetyFactSteel) / 2.0 * 4.0 /
                    Math.PI));
                // The cap diameter is fixed here and is not changed by the adaptation loop.
                var eotCapDiameter = this.GetNextReinforcementDiameter(Convert.ToUInt32(steelAreaEOT_uncoordinated));
                
                // Define group of capping reinforcement
                eotCapReinforcement = new ReinforcementDefinition()
                {
                    Diameter = eotCapDiameter,
                    Height = slabThickness - section.DowelConnection.ConcreteCoverTop - section.DowelConnection.ConcreteCoverBottom,
                    Length = 130.0,
                    NumberOfBars = 1,
                    NumberOfLegs = 2,
                    ReinforcementType = ReinforcementType.Cap,
                    Spacing_0 = double.NaN,
                    Spacing_1 = double.NaN,
                    Spacing_2 = double.NaN
                };

                // The plate Y coordinate is derived from the section and the height offset taken
                // earlier for slab-to-slab or slab-to-girder positions.
                var plateHeightOffsetY = DowelSpacingFactory.GetElementCoorY_plate(section, plateHeightOffset);
                // Loop height is six loop diameters, plus half the dowel diameter, plus the slab
                // height above the plate coordinate, minus the bottom cover.
                var loopReinfLength = 6 * diameterEOT + 0.5 * ((SollabexLightElement)girderSystemElement).DowelDiameter + (slabThickness - plateHeightOffsetY) - section.DowelConnection.ConcreteCoverBottom;
                // The loop's 2 bars and 2 legs match the four cross sections assumed in the
                // diameter formula above.
                eotLoopReinforcement = new ReinforcementDefinition()
                {
                    Diameter = diameterEOT,
                    Height = loopReinfLength,
                    Length = 280.0,
                    NumberOfBars = 2,
                    NumberOfLegs = 2,
                    ReinforcementType = ReinforcementType.Loop,
                    Spacing_0 = double.NaN,
                    Spacing_1 = 20.0,
                    Spacing_2 = double.NaN
                };

                // Overrides the minimum count from DetermineBaseDiameters. A diameter step in the
                // loop resets the count to that minimum rather than to 2.
                reinfNumberNormalY = 2;
            }

            // Only the normal-utilization branch of the loop changes this flag; the shear branch
            // leaves it as it is.
            var canAdaptReinforcement = true;
            
            // Rebuilt on every pass, so after the loop it holds the proofs of the final layout
            // only, and the proof sorting below reads it.
            Dictionary<LoadCombinationResult, List<Proof>> concreteProofSet = null;
            // Kept across passes and only replaced by a shear proof with higher utilization. It is
            // only set for Fensanor elements when concrete proofs are active.
            EnConcreteShearReinfProof governingShearProof = null;

            // Create design plate object for later input into proof classes
            var concreteClassElem = internalSlabElementIndex == 1 ? position.ConcreteClassElementLeft : position.ConcreteClassElementRight;

            // One plate object serves all load combinations. Only ElementPositionResults is
            // swapped per combination, and the reinforcement objects it holds are mutated between
            // passes.
            var desPlate = new DesignJobPlate();
            // Index 1 means the left side, matching the concrete class choice above and the
            // ProofsLeft and ProofsRight assignment below.
            desPlate.ActiveSide = internalSlabElementIndex == 1 ? ElementSide.Left : ElementSide.Right;
            desPlate.ConcreteMaterialReductionFactor = ReductionFactorConcreteMaterial;
            desPlate.ConcreteMaterialSafetyFactor = position.MaterialSafetyFactorConcrete;
            desPlate.ShearCapRedFactorAus = Country.DefaultShearCapacityReductionFactor;
            desPlate.ConcreteClassElem = concreteClassElem;
            desPlate.DowelSystemElement = girderSystemElement;
            desPlate.ElementPositions = allElementPositions;
            desPlate.YieldStrength = Country.DefaultReinforcementMaterial.YieldStrength;
            desPlate.InstallationType = position.InstallationType;
            desPlate.JointWidth = section.Width;
            desPlate.JointLength = section.Length;
            desPlate.DowelMaterialSafetyFactor = position.MaterialSafetyFactorSteel;
            desPlate.MovType = section.DowelConnection.MovementType;
            desPlate.LongitudinalMovement = section.DowelConnection.LongitudinalMovement;
            desPlate.IsoCountryCode = Country.IsoCountryCode;
            desPlate.BetaFactorPunchingInnerSupport = Country.BetaFactorPunchingInnerSupport;
            desPlate.BetaFactorPunchingOuterSupport = Country.BetaFactorPunchingOuterSupport;
            desPlate.CharConcResistanceConstLongReinf = Country.CharLongitudinalReinforcementShearResistanceConst;
            desPlate.CharConcResistanceConstPunching = Country.CharPunchingResistanceConst;
            desPlate.ConcCoverBottom = section.DowelConnection.ConcreteCoverBottom;
            desPlate.ConcCoverTop = section.DowelConnection.ConcreteCoverTop;
            desPlate.ConcCoverSide = section.DowelConnection.ConcreteCoverSide;
            desPlate.ConcSlabThickness = slabThickness;
            desPlate.FricFactorLat = Country.FrictionFactorSteelLateral;
            desPlate.FricFactorLong = Country.FrictionFactorSteelLongitudinal;
            desPlate.HasOptionalLoopReinforcement = section.DowelConnection.HasOptionalLoopReinforcement;
            desPlate.MaxReinfPercentagePunching = Country.MaxReinforcementPercentagePunching;
            desPlate.MinShearResFactor = Country.MinShearResistanceFactor;
            // Only slab-to-slab positions pass their height offset to the proofs; all other
            // positions pass 0.
            desPlate.PlateHeightOffset =
                position is SlabToSlabPosition ? ((SlabToSlabPosition)position).HeightOffset : 0.0;
            desPlate.DowelJointCenterlineOffset = section.DowelConnection.DowelJointCenterlineOffset;
            desPlate.ReinforcementMaterialSafetyFactor = position.MaterialSafetyFactorReinforcement;
            desPlate.CompressiveStrutAngle = Country.CompressiveStrutAngle;
            desPlate.CompStrutStressFactor = Country.CompressiveStrutStressStateFactor;
            desPlate.ConcPunchProofNormForDndElem = position.FensanorDndPunchingProofNorm;
            // Cap and loop are null except in the Sollabex Light case; shear and suspended shear
            // are null except in the Fensanor case or after the loop drops them.
            desPlate.LongitudinalReinforcement = longitudinalReinforcement;
            desPlate.SuspendedReinforcement = suspendedReinforcement;
            desPlate.ShearCrackRedFactor = Country.ShearCrackReductionFactor;
            desPlate.ShearReinforcement = shearReinforcement;
            desPlate.ShearSuspendedReinforcement = shearSuspendedReinforcement;
            desPlate.CapTypeReinforcementSollabexLight = eotCapReinforcement;
            desPlate.LoopTypeReinforcementSollabexLight = eotLoopReinforcement;

            // Calculate longitudinal reinforcement and suspended reinforcement. Test if it is possible to place the reinforcement there and recalculate with more bars or the next diameters if not
            bool needsMoreReinforcement;
            // Each pass rewrites the longitudinal and suspended definitions from the current
            // diameters and counts, runs the proofs, and then grows bars or resizes shear
            // reinforcement if utilization is too high.
            do {
                // The longitudinal bars take the X diameter and count, so growing
                // reinfNumberShearX adds longitudinal bars.
                longitudinalReinforcement.Diameter = reinfDiaShearX;
                longitudinalReinforcement.Height = double.NaN;
                // Length spans the section between both side covers.
                longitudinalReinforcement.Length = section.Length - 2 * section.DowelConnection.ConcreteCoverSide;
                longitudinalReinforcement.NumberOfBars = reinfNumberShearX;
                longitudinalReinforcement.NumberOfLegs = 1;
                longitudinalReinforcement.ReinforcementType = ReinforcementType.Longitudinal;
                longitudinalReinforcement.Spacing_0 = double.NaN;
                // Clear spacing is the larger of the diameter and 20, so 16 mm bars give 20 and 25
                // mm bars give 25. With a Sollabex Light loop it is fixed at 100.
                longitudinalReinforcement.Spacing_1 = eotLoopReinforcement == null ? Math.Max(Convert.ToDouble(reinfDiaShearX), 20.0) : 100.0; // Sollabex Light has its own explicit calculation here
                longitudinalReinforcement.Spacing_2 = double.NaN;

                // Vertical suspended bars use the current vertical diameter and count and the
                // clear height between covers.
                suspendedReinforcement.Diameter = reinfDiaNormalY;
                suspendedReinforcement.Height = slabThickness - section.DowelConnection.ConcreteCoverTop - section.DowelConnection.ConcreteCoverBottom;
                suspendedReinforcement.NumberOfBars = reinfNumberNormalY;
                suspendedReinforcement.NumberOfLegs = 1;
                suspendedReinforcement.ReinforcementType = ReinforcementType.Suspended;
                // Without a loop the spacing is the center spacing minus one diameter. With a loop
                // it is 12 loop diameters plus twice the largest of 20 and both diameters; for a
                // 10 loop and 12 bars this gives 120 + 2 × 20 = 160.
                suspendedReinforcement.Spacing_0 = eotLoopReinforcement == null ? GetSuspReinfCenterSpacing(
                    girderSystemElement,
                    isNodeDowelJoint,
                    reinfDiaNormalY
                ) - reinfDiaNormalY : 12.0 * eotLoopReinforcement.Diameter + 2.0 * Math.Max(20.0, Math.Max(eotLoopReinforcement.Diameter, suspendedReinforcement.Diameter)); // Sollabex Light has its own explicit calculation here
                // Spacing_1 is only defined from three bars upward and Spacing_2 from five bars
                // upward; below these counts they are NaN.
                suspendedReinforcement.Spacing_1 = reinfNumberNormalY > 2 ? ComputeDowelShearForce(girderSystemElement, reinfDiaNormalY, slabThickness) : double.NaN;
                suspendedReinforcement.Spacing_2 = reinfNumberNormalY > 4 ? ComputeSplitLoad(girderSystemElement, reinfDiaNormalY, slabThickness) : double.NaN;

                // Proofs are keyed by load combination so that the sorting after the loop can look
                // them up per combination.
                concreteProofSet = new Dictionary<LoadCombinationResult, List<Proof>>();
                var maximumUtilizationNormal = 0.0;
                var maximumUtilizationShear = 0.0;
                
                // The maximum utilization over every combination decides whether the layout must
                // grow.
                foreach (LoadCombinationResult currentLoadGroup in result.LoadCombinationResults) {
                    // A fresh dictionary per combination keeps position results from different
                    // combinations apart.
                    desPlate.ElementPositionResults =
                        new Dictionary<ElementPosition, ElementPositionResult>();

                    foreach (var elementPosition in allElementPositions) {
                        desPlate.ElementPositionResults.Add(elementPosition, currentLoadGroup.GetElementPositionResult(elementPosition));
                    }

                    // The runtime type of the combination picks the design service, all created
                    // with the same MaxAllowedUtilization; a combination of any other type gets no
                    // entry.
                    if (currentLoadGroup is DndLoadCombinationResult) {
                        var designService = new DndDesignService(MaxAllowedUtilization);
                        concreteProofSet.Add(currentLoadGroup, designService.GetProofsBySideInstallType(desPlate, ElemSideInstallType.Plate));
                    }
                    else if (currentLoadGroup is EnLoadCombinationResult) {
                        var designService = new EnDesignService(MaxAllowedUtilization);
                        concreteProofSet.Add(currentLoadGroup, designService.DetermineProofs(desPlate, ElemSideInstallType.Plate));
                    }
                    else if (currentLoadGroup is AusLoadCombinationResult) {
                        var designService = new AusDesignService(MaxAllowedUtilization);
                        concreteProofSet.Add(currentLoadGroup, designService.DesignProofsByElementType(desPlate, ElemSideInstallType.Plate));
                    }
                    else if (currentLoadGroup is SiaLoadCombinationResult) {
                        var designService = new SiaDesignService(MaxAllowedUtilization);
                        concreteProofSet.Add(currentLoadGroup, designService.DetermineProofs(desPlate, ElemSideInstallType.Plate));
                    }

                    // When concrete proofs are off, both utilizations stay 0, so the loop ends
                    // after one pass.
                    if (
                        position.DesignWithConcreteProofs
                    ) {
                        // The normal utilization is the governing value from the whole proof list
                        // of this combination.
                        maximumUtilizationNormal = Math.Max(maximumUtilizationNormal, this.GetGoverningUtilization(concreteProofSet[currentLoadGroup]));

                        if (girderSystemElement is FensanorElement) {
                            // Only the first proof not marked NotRelevant is considered, and the
                            // as-cast yields null when that proof is of another type.
                            var tempShearProof =
                                concreteProofSet[currentLoadGroup]
                                    .Where(p => p.ProofState != ProofState.NotRelevant)
                                    .ToList()
                                    .FirstOrDefault() as EnConcreteShearReinfProof;

                            // The proof with the highest shear utilization across combinations
                            // becomes the governing shear proof used for resizing.
                            if (tempShearProof != null &&
                                tempShearProof.Utilization > maximumUtilizationShear) {
                                governingShearProof =
                                    concreteProofSet[currentLoadGroup]
                                        .Where(p => p.ProofState != ProofState.NotRelevant)
                                        .ToList()
                                        .FirstOrDefault() as
                                        EnConcreteShearReinfProof;

                                maximumUtilizationShear = governingShearProof.Utilization;
                            }
                        }
                    }
                }

                // A margin of 0.001 makes a utilization just under the limit count as exceeded; a
                // value of max - 0.0005 still triggers growth.
                if (maximumUtilizationNormal + 0.001 > MaxAllowedUtilization) {
                    // Vertical bars only grow when they match the X count, while the X count grows
                    // every time. Counts 2/2 become 4/4; counts 4/2 become 4/4.
                    var newReinfNumberNormalY = reinfNumberNormalY == reinfNumberShearX
                        ? reinfNumberNormalY + 2u
                        : reinfNumberNormalY;
                    
                    // Bars are added in pairs to keep the layout symmetric in count.
                    var newReinfNumberShearX = reinfNumberShearX + 2u;

                    // The larger counts are tested with the same available heights and covers as
                    // the starting layout.
                    var sectionReinfFits = this.FitsDowelArrangement(
                        reinfDiaNormalY,
                        newReinfNumberNormalY,
                        girderSystemElement,
                        slabThickness,
                        section.DowelConnection.ConcreteCoverSide,
                        structuralHeightAvailableNodeHeightYToNodeTopBar,
                        structuralHeightAvailableUpToNodeTopLayerBar,
                        isNodeDowelJoint
                    );
                    var bottomReinfFits = this.FitsReinforcementArrangement(
                        reinfDiaNormalY,
                        reinfDiaShearX,
                        newReinfNumberShearX,
                        slabThickness,
                        section.DowelConnection.ConcreteCoverBottom,
                        section.DowelConnection.ConcreteCoverSide
                    );
                    
                    // The larger counts are only kept when both arrangements fit.
                    if (sectionReinfFits && bottomReinfFits) {
                        reinfNumberNormalY = newReinfNumberNormalY;
                        reinfNumberShearX = newReinfNumberShearX;

                        canAdaptReinforcement = true;
                    }
                    else if (
                        Math.Max(reinfDiaNormalY, reinfDiaShearX) <
                        Math.Min(maxReinfDiaNormalY,
                        this.GetMaximumBarDiameter(girderSystemElement, slabThickness)) &&
                        section.DowelConnection.UseCustomReinforcementDiameter == false) {
                        // If the counts cannot grow, both diameters step up and the counts fall
                        // back to their minimums. This happens only while the larger diameter is
                        // below both height-based and element-based maxima and no custom diameter
                        // is set.
                        reinfDiaNormalY = this.GetNextReinforcementDiameter(reinfDiaNormalY);
                        reinfNumberNormalY = minimumReinfNumberNormalY;
                        reinfDiaShearX = this.GetNextReinforcementDiameter(reinfDiaShearX);
                        reinfNumberShearX = minimumReinfNumberShearX;

                        canAdaptReinforcement = true;
                    }
                    else {
                        // With no possible change the loop ends after this pass even if
                        // utilization is still too high.
                        canAdaptReinforcement = false;
                    }
                }

                // Shear reinforcement is resized or dropped when the governing shear proof exceeds
                // the limit.
                if (maximumUtilizationShear + 0.001 > MaxAllowedUtilization) {
                    // If the design shear force exceeds the strut limit scaled by
                    // min(MaxAllowedUtilization, 100) / 100, stirrups cannot help. Shear
                    // reinforcement is dropped, and its utilization is reset so it no longer
                    // drives the loop.
                    if (governingShearProof.V_Ed > governingShearProof.V_Rd_max * Math.Min(MaxAllowedUtilization, 100.0) / 100.0) {
                        shearReinforcement = null;
                        desPlate.ShearReinforcement = null;
                        maximumUtilizationShear = 0.0;
                    }
                    else {
                        double tslshReinfTransShearMin;
                        double shearReinfDiaEgo;

                        // The proof's required area and N_q give the starting point of the
                        // fixed-point iteration below.
                        var requiredShearReinfArea = governingShearProof.A_sw_req;
                        var diameterEgo = shearReinforcement.Diameter;
                        var nq = governingShearProof.N_q;

                        // On the first pass this equals maxShearCrackSpacingT, since Spacing_1 was
                        // set to that limit minus the diameter.
                        var tslshEgoD0Dot = shearReinforcement.Spacing_1 + shearReinforcement.Diameter;
                        // Iterates diameter and lever arm together. A trial diameter from the
                        // current required area gives a new lever arm, which gives a new required
                        // area and diameter, repeated until both round to the same value.
                        do {
                            // Converts the area per N_q bar back to a diameter with d =
                            // sqrt(4A/π).
                            tslshReinfTransShearMin = Math.Sqrt(requiredShearReinfArea / nq * 4.0 / Math.PI);
                            double innerLeverArm;
                            double shearReductionFac;
                            EnDesignService.CalcShearReinfLeverArm(
                                Country.IsoCountryCode, 
                                governingShearProof.C_nom,
                                governingShearProof.D,
                                Math.Round(tslshReinfTransShearMin),
                                out shearReductionFac,
                                out innerLeverArm
                            );

                            // V_Ed is scaled up by 100 / min(MaxAllowedUtilization, 100), so
                            // sizing targets that utilization; at 95 this is about 1.053 V_Ed. It
                            // is multiplied by spacing and tan φ and divided by lever arm times
                            // f_yd.
                            requiredShearReinfArea = governingShearProof.V_Ed * 100.0 / Math.Min(MaxAllowedUtilization, 100.0) * tslshEgoD0Dot * Math.Tan(governingShearProof.Phi * Math.PI / 180.0) /
                                                (innerLeverArm * governingShearProof.F_yd);
                            shearReinfDiaEgo = Math.Sqrt(requiredShearReinfArea / nq * 4.0 / Math.PI);
                            // The required diameter is floored before GetNextReinforcementDiameter
                            // picks the bar size.
                            diameterEgo = this.GetNextReinforcementDiameter(Convert.ToUInt32(Math.Floor(shearReinfDiaEgo)));

                            // If the chosen bar is still thinner than required, no fitting size
                            // exists, and the shear reinforcement is dropped as in the strut case.
                            if (diameterEgo < shearReinfDiaEgo) {
                                shearReinforcement = null;
                                desPlate.ShearReinforcement = null;
                                maximumUtilizationShear = 0.0;
                                break;
                            }
                        } while (
                        Convert.ToUInt32(tslshReinfTransShearMin) != Convert.ToUInt32(shearReinfDiaEgo) ||
                        diameterEgo < Convert.ToUInt32(shearReinfDiaEgo));

                        // Only runs when the iteration found a size, so the new diameter is
                        // written into both shear definitions.
                        if (shearReinforcement != null) {
                            // Replaces the old diameter by the new one on both sides of the
                            // stirrup width. For 136 length going from 12 to 16: 136 - 24 + 32 =
                            // 144.
                            shearReinforcement.Length = shearReinforcement.Length - 2 * shearReinforcement.Diameter + 2 * diameterEgo;
                            // Automatically adjust required widths and spacings
                            shearReinforcement.Diameter = diameterEgo;
                            // GetMinimumBarSpacing is called after the diameter update, so the
                            // tenth of the minimum spacing reflects the new diameter.
                            shearSuspendedReinforcement.Height = shearReinforcement.Height + 2 * reinfDiaNormalY - 2 * diameterEgo - 0.1 * this.GetMinimumBarSpacing(shearReinforcement.Diameter);
                            shearSuspendedReinforcement.Diameter = diameterEgo;
                            shearSuspendedReinforcement.Spacing_0 = GetSuspReinfCenterSpacing(girderSystemElement, isNodeDowelJoint, diameterEgo);
                            // This condition reads the minimum vertical count, while the first
                            // assignment above reads the current count.
                            shearSuspendedReinforcement.Spacing_1 = minimumReinfNumberNormalY > 2 ? ComputeDowelShearForce(girderSystemElement, diameterEgo, slabThickness) : double.NaN;
                            // The suspended shear spacing follows the new stirrup length minus
                            // four diameters.
                            shearSuspendedReinforcement.Spacing_2 = shearReinforcement.Length - 4 * diameterEgo;
                        }
                    }
                }

                // The loop repeats while either utilization exceeds the limit and the normal
                // branch has not reported that nothing more can change.
                needsMoreReinforcement = maximumUtilizationNormal + 0.001 > MaxAllowedUtilization ||
                                         maximumUtilizationShear + 0.001 > MaxAllowedUtilization;
            } while (needsMoreReinforcement && canAdaptReinforcement);

            // State becomes Ok whenever the loop ends, including when it stopped because no
            // further adaptation was possible.
            result.State = ElementResultState.Ok;
            Proof governingProof = null;
            // Each combination gets a new norm-specific proof set on the active side. Each proof
            // is moved into its named slot, and one proof is chosen among the remaining concrete
            // proofs.
            foreach (LoadCombinationResult loadCombinationResult in result.LoadCombinationResults) {
                if (loadCombinationResult is EnLoadCombinationResult) {
                    // The set is attached first and filled afterwards, so the combination sees the
                    // filled set.
                    var eurocodeProofSet = new EnProofSet();

                    // Index 1 writes ProofsLeft, otherwise ProofsRight, matching the side chosen
                    // for desPlate.
                    if (internalSlabElementIndex == 1) {
                        ((EnLoadCombinationResult)loadCombinationResult).ProofsLeft =
                            eurocodeProofSet;
                    }
                    else {
                        ((EnLoadCombinationResult)loadCombinationResult).ProofsRight =
                            eurocodeProofSet;
                    }

                    // Proofs moved into fixed slots are removed from the list. The index is
                    // stepped back so the next proof, now shifted into the same index, is not
                    // skipped: in [Steel, Edge, NoReinf], removing Steel at 0 makes Edge the next
                    // item at 0.
                    for (var i = 0;
                         i < concreteProofSet[loadCombinationResult].Count;
                         i++) {
                        var proof = concreteProofSet[loadCombinationResult][i];

                        if (proof is SteelProof) {
                            eurocodeProofSet.SteelVertical = proof as SteelProof;
                            concreteProofSet[loadCombinationResult].Remove(proof);
                            i--;
                        }
                        else if (proof is ConcreteEdgeProof) {
                            eurocodeProofSet.ConcreteEdge = proof as ConcreteEdgeProof;
                            concreteProofSet[loadCombinationResult].Remove(proof);
                            i--;
                        }
                        else if (proof is EnConcreteShearReinfProof) {
                            eurocodeProofSet.ConcreteShearReinf = proof as EnConcreteShearReinfProof;
                            concreteProofSet[loadCombinationResult].Remove(proof);
                            i--;
                        }
                        else if (proof is ConcreteLoopReinfProof) {
                            eurocodeProofSet.ConcreteLoopReinf = proof as ConcreteLoopReinfProof;
                            concreteProofSet[loadCombinationResult].Remove(proof);
                            i--;
                        }
                    }

                    // What remains are the alternative concrete proofs, and the one with the
                    // lowest utilization is kept. Among NoReinf 80, LongReinf 60 and Punching 95,
                    // LongReinf is kept and the other two are marked NotRelevant.
                    var minUtilizationProof =
                        concreteProofSet[loadCombinationResult]
                            .OrderBy(p => p.Utilization).ToList().FirstOrDefault();

                    // Across combinations the highest of these kept values becomes governingProof;
                    // kept values of 60 and 70 give 70.
                    if (governingProof == null || minUtilizationProof.Utilization > governingProof.Utilization) {
                        governingProof = minUtilizationProof;
                    }

                    // Every remaining proof is still stored in its slot, so the set holds all
                    // three, with all but the kept one marked NotRelevant.
                    foreach (var currentProof in concreteProofSet[loadCombinationResult]) {
                        if (currentProof != minUtilizationProof) {
                            currentProof.ProofState = ProofState.NotRelevant;
                        }

                        if (currentProof is EnConcreteNoReinfProof) {
                            eurocodeProofSet.ConcreteNoReinf = currentProof as EnConcreteNoReinfProof;
                        }
                        else if (currentProof is EnConcreteLongReinfProof) {
                            eurocodeProofSet.ConcreteLongReinf = currentProof as EnConcreteLongReinfProof;
                        }
                        else if (currentProof is EnConcretePunchingProof) {
                            eurocodeProofSet.ConcretePunching = currentProof as EnConcretePunchingProof;
                        }
                    }
                }
                else if (loadCombinationResult is DndLoadCombinationResult) {
                    // The DIN-type set separates static proofs from fatigue proofs, the latter
                    // flagged by IsDynamicLoadAmplitude.
                    var dinProofSet = new DndProofSet();

                    if (internalSlabElementIndex == 1) {
                        ((DndLoadCombinationResult)loadCombinationResult).ProofsLeft =
                            dinProofSet;
                    }
                    else {
                        ((DndLoadCombinationResult)loadCombinationResult).ProofsRight =
                            dinProofSet;
                    }

                    // The three concrete proof kinds stay in the dictionary and are collected into
                    // these two lists for the selection below.
                    var concreteProofs = new List<Proof>();
                    var concreteProofsFatigue = new List<Proof>();
                    
                    // Steel proofs are always sorted out, while edge and the concrete alternatives
                    // are only sorted when concrete proofs are active.
                    for (var i = 0;
                         i < concreteProofSet[loadCombinationResult].Count;
                         i++) {
                        var proof = concreteProofSet[loadCombinationResult][i];

                        // Use of C# "as" operator to act as kind of a dynamic cast and check Type at the same time
                        if (proof is DndSteelProof) {
                            // Dynamic-amplitude steel proofs fill the fatigue slot and the others
                            // the static slot; both are removed with the same index step back as
                            // above.
                            if (((DndSteelProof)proof).IsDynamicLoadAmplitude) {
                                dinProofSet.SteelFatigue = proof as DndSteelProof;
                                concreteProofSet[loadCombinationResult].Remove(proof);
                                i--;
                            }
                            else {
                                dinProofSet.Steel = proof as DndSteelProof;
                                concreteProofSet[loadCombinationResult].Remove(proof);
                                i--;
                            }
                        }
                        else if (proof is DndConcreteEdgeProof && position.DesignWithConcreteProofs) {
                            if (((DndConcreteEdgeProof)proof).IsDynamicLoadAmplitude) {
                                dinProofSet.ConcreteEdgeFatigue = proof as DndConcreteEdgeProof;
                                concreteProofSet[loadCombinationResult].Remove(proof);
                                i--;
                            }
                            else {
                                dinProofSet.ConcreteEdge = proof as DndConcreteEdgeProof;
                                concreteProofSet[loadCombinationResult].Remove(proof);
                                i--;
                            }
                        }
                        else if (proof is DndConcreteNoReinfProof && position.DesignWithConcreteProofs) {
                            // The alternative proofs are not removed, so the loop index moves on
                            // normally.
                            if (((DndConcreteNoReinfProof)proof).IsDynamicLoadAmplitude) {
                                concreteProofsFatigue.Add(proof);
                            }
                            else {
                                concreteProofs.Add(proof);
                            }
                        }
                        else if (proof is DndConcreteLongReinfProof && position.DesignWithConcreteProofs) {
                            if (((DndConcreteLongReinfProof)proof).IsDynamicLoadAmplitude) {
                                concreteProofsFatigue.Add(proof);
                            }
                            else {
                                concreteProofs.Add(proof);
                            }
                        }
                        else if (proof is DndConcretePunchingProof && position.DesignWithConcreteProofs) {
                            if (((DndConcretePunchingProof)proof).IsDynamicLoadAmplitude) {
                                concreteProofsFatigue.Add(proof);
                            }
                            else {
                                concreteProofs.Add(proof);
                            }
                        }
                    }

                    // The static alternative with the lowest utilization is kept.
                    var minUtilizationProofNormal = concreteProofs.OrderBy(p => p.Utilization).FirstOrDefault();
                    // The fatigue proof kept is the first one of the same runtime type as the
                    // chosen static proof, so static and fatigue choices stay the same kind.
                    var minUtilizationProofFatig =
                        concreteProofsFatigue.Where(p => p.GetType() == minUtilizationProofNormal.GetType())
                            .FirstOrDefault();

                    // As in the Eurocode branch, the highest kept static utilization across
                    // combinations becomes governingProof.
                    if (governingProof == null ||
                        minUtilizationProofNormal.Utilization > governingProof.Utilization) {
                        governingProof = minUtilizationProofNormal;
                    }

                    // Each static alternative fills its slot, and all but the chosen one are
                    // marked NotRelevant.
                    foreach (var currentProof in concreteProofs) {
                        if (currentProof != minUtilizationProofNormal) {
                            currentProof.ProofState = ProofState.NotRelevant;
                        }

                        if (currentProof is DndConcreteNoReinfProof && position.DesignWithConcreteProofs) {
                            dinProofSet.ConcreteNoReinf = currentProof as DndConcreteNoReinfProof;
                        }
                        else if (currentProof is DndConcreteLongReinfProof && position.DesignWithConcreteProofs) {
                            dinProofSet.ConcreteLongReinf = currentProof as DndConcreteLongReinfProof;
                        }
                        else if (currentProof is DndConcretePunchingProof && position.DesignWithConcreteProofs) {
                            dinProofSet.ConcretePunching = currentProof as DndConcretePunchingProof;
                        }
                    }

                    // The fatigue alternatives are handled the same way against the matching
                    // fatigue proof.
                    foreach (var currentProof in concreteProofsFatigue) {
                        if (currentProof != minUtilizationProofFatig) {
                            currentProof.ProofState = ProofState.NotRelevant;
                        }

                        if (currentProof is DndConcreteNoReinfProof && position.DesignWithConcreteProofs) {
                            dinProofSet.ConcreteNoReinfFatigue = currentProof as DndConcreteNoReinfProof;
                        }
                        else if (currentProof is DndConcreteLongReinfProof && position.DesignWithConcreteProofs) {
                            dinProofSet.ConcreteLongReinfFatigue = currentProof as DndConcreteLongReinfProof;
                        }
                        else if (currentProof is DndConcretePunchingProof && position.DesignWithConcreteProofs) {
                            dinProofSet.ConcretePunchingFatigue = currentProof as DndConcretePunchingProof;
                        }
                    }
                }
                else if (loadCombinationResult is AusLoadCombinationResult) {
                    // The Australian set removes steel, edge and loop proofs; web crushing and
                    // longitudinal proofs are compared with each other before the general
                    // selection.
                    var ausProofSet = new AusProofSet();

                    if (internalSlabElementIndex == 1) {
                        ((AusLoadCombinationResult)loadCombinationResult).ProofsLeft =
                            ausProofSet;
                    }
                    else {
                        ((AusLoadCombinationResult)loadCombinationResult).ProofsRight =
                            ausProofSet;
                    }

                    // Web crushing and longitudinal proofs are stored in slots but stay in the
                    // list for the comparison below.
                    for (var i = 0;
                         i < concreteProofSet[loadCombinationResult].Count;
                         i++) {
                        var proof = concreteProofSet[loadCombinationResult][i];

                        // Use of C# "as" operator to act as kind of a dynamic cast and check Type at the same time
                        if (proof is SteelProof) {
                            ausProofSet.SteelVertical = proof as SteelProof;
                            concreteProofSet[loadCombinationResult].Remove(proof);
                            i--;
                        }
                        else if (proof is ConcreteEdgeProof && position.DesignWithConcreteProofs) {
                            ausProofSet.ConcreteEdge = proof as ConcreteEdgeProof;
                            concreteProofSet[loadCombinationResult].Remove(proof);
                            i--;
                        }
                        else if (proof is ConcreteLoopReinfProof && position.DesignWithConcreteProofs) {
                            ausProofSet.ConcreteLoopReinf = proof as ConcreteLoopReinfProof;
                            concreteProofSet[loadCombinationResult].Remove(proof);
                            i--;
                        }
                        else if (proof is AusConcreteWebCrushingProof &&
                                   position.DesignWithConcreteProofs) {
                            // The web crushing proof goes into the ConcreteNoReinf slot.
                            ausProofSet.ConcreteNoReinf = proof as AusConcreteWebCrushingProof;
                        }
                        else if (proof is AusConcreteLongReinfProof && position.DesignWithConcreteProofs) {
                            ausProofSet.ConcreteLongReinf = proof as AusConcreteLongReinfProof;
                        }
                    }

                    // Of web crushing and longitudinal, the lower one is marked and removed, so
                    // the higher stays in the list. With 70 and 50 the longitudinal proof at 50 is
                    // removed.
                    if (position.DesignWithConcreteProofs) {
                        // A tie removes the longitudinal proof.
                        if (ausProofSet.ConcreteNoReinf.Utilization < ausProofSet.ConcreteLongReinf.Utilization) {
                            ausProofSet.ConcreteNoReinf.ProofState = ProofState.NotRelevant;
                            concreteProofSet[loadCombinationResult].Remove(ausProofSet.ConcreteNoReinf);
                        }
                        else {
                            ausProofSet.ConcreteLongReinf.ProofState = ProofState.NotRelevant;
                            concreteProofSet[loadCombinationResult].Remove(ausProofSet.ConcreteLongReinf);
                        }
                    }

                    // The lowest of the remaining proofs is kept; if punching at 60 remains beside
                    // web crushing at 70, punching is kept and web crushing is marked NotRelevant.
                    var minUtilizationProof = concreteProofSet[loadCombinationResult]
                        .OrderBy(p => p.Utilization).ToList()
                        .FirstOrDefault();

                    if (governingProof == null || minUtilizationProof.Utilization > governingProof.Utilization) {
                        governingProof = minUtilizationProof;
                    }

                    foreach (var currentProof in concreteProofSet[loadCombinationResult]) {
                        if (currentProof != minUtilizationProof) {
                            currentProof.ProofState = ProofState.NotRelevant;
                        }

                        if (currentProof is AusConcretePunchingProof &&
                            position.DesignWithConcreteProofs) {
                            ausProofSet.ConcretePunching = currentProof as AusConcretePunchingProof;
                        }
                    }
                }
                else if (loadCombinationResult is SiaLoadCombinationResult) {
                    // The SIA set removes no proofs and marks none NotRelevant; each proof only
                    // fills its slot.
                    var siaProofSet = new SiaProofSet();

                    if (internalSlabElementIndex == 1) {
                        ((SiaLoadCombinationResult)loadCombinationResult).ProofsLeft =
                            siaProofSet;
                    }
                    else {
                        ((SiaLoadCombinationResult)loadCombinationResult).ProofsRight =
                            siaProofSet;
                    }

                    // A plain foreach is possible here since nothing is removed from the list.
                    foreach (var proof in concreteProofSet[loadCombinationResult]) {
                        // Use of C# "as" operator to act as kind of a dynamic cast and check Type at the same time
                        if (proof is SteelProof) {
                            siaProofSet.SteelVertical = proof as SteelProof;
                        }
                        else if (proof is SiaConcreteLongReinfProof && position.DesignWithConcreteProofs) {
                            siaProofSet.ConcreteLongReinf = proof as SiaConcreteLongReinfProof;
                            // Only the longitudinal proof can become governingProof for SIA
                            // combinations.
                            if (governingProof == null || siaProofSet.ConcreteLongReinf.Utilization > governingProof.Utilization) {
                                governingProof = siaProofSet.ConcreteLongReinf;
                            }
                        }
                        else if (proof is ConcreteEdgeProof && position.DesignWithConcreteProofs) {
                            siaProofSet.ConcreteEdge = proof as ConcreteEdgeProof;
                        }
                        else if (proof is ConcreteLoopReinfProof && position.DesignWithConcreteProofs) {
                            siaProofSet.ConcreteLoopReinf = proof as ConcreteLoopReinfProof;
                        }
                    }
                }
            }

            // Create the element result output objects for the regular reinforcement and for the shear reinforcement
            var reinforcementResult = new ReinforcementResult()
            {
                ReinforcementResultType = ReinforcementResultType.Normal
            };

            // For these element types a non-punching governing proof reduces the longitudinal bars
            // to two with no spacing. A null governingProof also counts as non-punching, since a
            // null never matches an is-test.
            if (
                girderSystemElement is FensanorElement ||
                girderSystemElement is FensanorDndElement ||
                girderSystemElement is EgcodubelElement ||
                girderSystemElement is SollabexElement ||
                girderSystemElement is SollabexLightElement
            ) {
                if (!(governingProof is EnConcretePunchingProof) &&
                    !(governingProof is DndConcretePunchingProof) &&
                    !(governingProof is AusConcretePunchingProof)) {
                    // The bar count found by the loop is kept only when a punching proof governs.
                    longitudinalReinforcement.NumberOfBars = 2;
                    longitudinalReinforcement.Spacing_1 = double.NaN;
                }
            }

            // Added after the possible reduction so that the result holds the final count.
            reinforcementResult.AddReinforcementDefinition(longitudinalReinforcement);

            // Suspended bar length is the larger of 1.5 times its height and the value
            // CalculateDowelForce returns for the final vertical diameter; a 190 height gives at
            // least 285.
            suspendedReinforcement.Length = Math.Max(
                1.5 * suspendedReinforcement.Height,
                this.CalculateDowelForce(
                    reinfDiaNormalY,
                    Country.DefaultReinforcementMaterial.YieldStrength,
                    position.MaterialSafetyFactorReinforcement,
                    slabThickness,
                    concreteClassElem.CharCylinderCompressiveStrength,
                    concreteClassElem.MeanCylinderCompressiveStrength,
                    position.MaterialSafetyFactorConcrete,
                    1.0
                )
            );

            // Suspended bars are added after their length is set, since the length is only known
            // once the loop has fixed the diameter.
            reinforcementResult.AddReinforcementDefinition(suspendedReinforcement);

            // The cap height shrinks by two suspended bar diameters and its own diameter, because
            // the suspended diameter is only final now; 190 - 2 × 12 - 10 = 156.
            if (eotCapReinforcement != null) {
                eotCapReinforcement.Height = eotCapReinforcement.Height - 2 * suspendedReinforcement.Diameter - eotCapReinforcement.Diameter;
                reinforcementResult.AddReinforcementDefinition(eotCapReinforcement);
            }

            // Loop bars go into the same normal result as the cap bars.
            if (eotLoopReinforcement != null) {
                reinforcementResult.AddReinforcementDefinition(eotLoopReinforcement);
            }
            
            // Add shear reinforcement to a separate result
            ReinforcementResult shearResult = null;
            // Non-null only when the Fensanor branch built it and shear sizing did not drop it, so
            // shearSuspendedReinforcement is set as well.
            if (shearReinforcement != null) {
                // Shear bars go into a separate result of type Shear, so they are listed apart
                // from the normal reinforcement.
                shearResult = new ReinforcementResult()
                {
                    ReinforcementResultType = ReinforcementResultType.Shear
                };
                
                // Two longitudinal bars in the shear diameter span the section between side
                // covers.
                var shearReinfTransSizeX = new ReinforcementDefinition()
                {
                    Diameter = shearReinforcement.Diameter,
                    Height = double.NaN,
                    Length = section.Length - 2 * section.DowelConnection.ConcreteCoverSide,
                    NumberOfBars = 2,
                    NumberOfLegs = 1,
                    ReinforcementType = ReinforcementType.Longitudinal,
                    Spacing_1 = double.NaN,
                    Spacing_2 = double.NaN
                };

                // The length rule matches the suspended bars above but with twice the height and
                // the shear diameter.
                shearSuspendedReinforcement.Length = Math.Max(
                    2.0 * shearSuspendedReinforcement.Height,
                    this.CalculateDowelForce(
                        shearReinforcement.Diameter,
                        Country.DefaultReinforcementMaterial.YieldStrength,
                        position.MaterialSafetyFactorReinforcement,
                        slabThickness,
                        concreteClassElem.CharCylinderCompressiveStrength,
                        concreteClassElem.MeanCylinderCompressiveStrength,
                        position.MaterialSafetyFactorConcrete,
                        1.0
                    )
                );

                // Center spacings are the clear spacings plus one diameter; Spacing_L follows the
                // T limit and Spacing_T the stirrup width.
                shearReinforcement.Spacing_L = shearReinforcement.Spacing_1 + shearReinforcement.Diameter;
                shearReinforcement.Spacing_T = shearReinforcement.Spacing_0 + shearReinforcement.Diameter;
                // Counts how many stirrups fit along the suspended shear length: floor((600 - 10)
                // / 175) = 3 for a 600 length, 10 bars and 175 spacing.
                shearReinforcement.NumberOfBars = Convert.ToUInt32(
                    Math.Floor((shearSuspendedReinforcement.Length - shearReinforcement.Diameter) / shearReinforcement.Spacing_L)
                ); 

                // Transverse bars, suspended shear bars and stirrups are added in this order.
                shearResult.AddReinforcementDefinition(shearReinfTransSizeX);
                shearResult.AddReinforcementDefinition(shearSuspendedReinforcement);
                shearResult.AddReinforcementDefinition(shearReinforcement);
            }

            // Add results to the element positions
            foreach (var position1 in result.Positions) {
                // The same reinforcementResult and shearResult objects are passed for every
                // non-horizontal-load position on the active side.
                if (internalSlabElementIndex == 1) {
                    if (!position1.IsHorizontalLoadDowel) {
                        result.AddReinforcementResultLeft(position1, reinforcementResult);

                        if (shearResult != null) {
                            result.AddReinforcementResultLeft(position1, shearResult);
                        }
                    }
                }
                else {
                    if (!position1.IsHorizontalLoadDowel) {
                        result.AddReinforcementResultRight(position1, reinforcementResult);

                        if (shearResult != null) {
                            result.AddReinforcementResultRight(position1, shearResult);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
