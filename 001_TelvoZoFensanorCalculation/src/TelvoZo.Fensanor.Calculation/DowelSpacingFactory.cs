/*
 * Computes where dowels go along one expansion joint section and what load each dowel carries. The
 * constructor stores the spacing and edge limits and turns one load combination list into 10000
 * equal load segments, which GetEqualDowelCenterDist later sums per load area.
 * PlaceVerticalLoadDowelsInJoint picks a placement strategy from the installation type and the
 * spacing setting. Most strategies place dowels as supports in an influence-line calculation and
 * change the layout until every reaction stays within the steel resistance; a nonlinear model,
 * solved on its own thread, gives the final check. PlaceHorizontalLoadDowelsInJoint then places
 * horizontal dowels, among the vertical positions when these are passed in. Both methods write
 * ElementPosition objects and per-combination results into the given ElementResult, while
 * CheckIfElementFits tests the cross-section geometry on its own.
 */
using System;
using System.Linq;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using torronia.InfluenceLines.Calc;
using torronia.Nelin.Intf;
using nItec = torronia.Nelin.Core;
using TelvoZo.Fensanor.Entities;
using ElementResult = TelvoZo.Fensanor.Entities.ElementResult;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class DowelSpacingFactory
    {
        public double JointSectionWidth { get; set; }       // [mm], not necessarily the entire building!!!
        public double JointSectionLength { get; set; }      // [mm], not necessarily the entire building!!!
        /// <summary>
        /// These limits use the same unit as JointSectionLength because the code compares them
        /// directly. MinVert and MaxVert bound the gap between neighbouring vertical dowels, and
        /// MinHor is the width a horizontal dowel occupies. MinEdgeDist and MinSideEdgeDist keep
        /// outer dowels away from the joint ends; each method picks which of the two applies.
        /// </summary>
        public double MinVertDowelSpacing { get; set; }
        public double MaxVertDowelSpacing { get; set; }
        public double MinHorDowelSpacing { get; set; }
        public double MinEdgeDistDowel { get; set; }
        public double MinSideEdgeDistDowel { get; set; }

        /// <summary>
        /// Gets the loads acting on an axis with 10 000 positions.
        /// </summary>
        /// <value>The load segments.</value>
        public List<double> LoadSegments { get; set; }
        /// <summary>
        /// Holds 10001 ascending bounds, so entries j and j + 1 enclose load segment j. The list is
        /// built once in the constructor and is not rebuilt if JointSectionLength changes later.
        /// </summary>
        public List<double> SegmentBounds { get; set; }

        /// <summary>
        /// Creates the DowelSpacingFactory class.
        /// </summary>
        public DowelSpacingFactory(double jointSectionWidth, double jointSectionLength, double minVertDowelSpacing, double maxVertDowelSpacing, double minHorDowelSpacing, double minEdgeDistDowel, double minSideEdgeDistDowel, List<LoadCombination> loadCombinationSet)
        {
            JointSectionWidth = jointSectionWidth;
            JointSectionLength = jointSectionLength;
            MinVertDowelSpacing = minVertDowelSpacing;
            MaxVertDowelSpacing = maxVertDowelSpacing;
            MinHorDowelSpacing = minHorDowelSpacing;
            MinEdgeDistDowel = minEdgeDistDowel;
            MinSideEdgeDistDowel = minSideEdgeDistDowel;
            // The order is required: CreateSegments reads JointSectionLength, and
            // CreateLoadSegments reads SegmentBounds. The limits must therefore be set first, and
            // the bounds built before the loads.
            SegmentBounds = CreateSegments();
            LoadSegments = CreateLoadSegments(loadCombinationSet);
        }


        #region CheckIfElementFits2
        /// <summary>
        /// This Method checks if a Dowel or Box with a given Side Concrete Cover fits into a certain dowel connection section, or fits at a given position.
        /// </summary>
        public bool CheckIfElementFits(ProjectPosition projectPosition, DowelSystemElement dowel, ExpansionJointSection jointSection, ElemSideInstallType sideInstallType, ElementSide elemSide, double plateOffset, double totVertJointLoad, double totHorJointLoad, bool isAccBox)
        {
            // Each check below can only set this to false and none sets it back, so one failing
            // check decides the result even though the later checks still run.
            bool doesElementFit = true;
            double heightOfSlab = 0;            // (Deckenquerschnitt)

            // The left side takes its height from ComputeTotalLength and the right side from
            // ComputeTotalDepth. For any other ElementSide the height stays 0, so any positive
            // requirement then fails.
            if (elemSide == ElementSide.Left)
                heightOfSlab = CalculationService.ComputeTotalLength(jointSection);
            else if (elemSide == ElementSide.Right)
                heightOfSlab = CalculationService.ComputeTotalDepth(jointSection);

            // Stays NaN unless a plate or girder carries vertical load; the right-side
            // acoustic-box check below reuses this value.
            double dowelTopEdgeDist = double.NaN;
            switch (sideInstallType)
            {
                case ElemSideInstallType.Plate:
                case ElemSideInstallType.Girder:
                    // The top-edge distance is tested only when the vertical joint load exceeds
                    // 0.1; without vertical load the dowel height is not limited here.
                    if (totVertJointLoad > 0.1)
                    {
                        dowelTopEdgeDist = CalculationService.ComputeDowelEdgeDistance(dowel, isAccBox);
                        if (dowelTopEdgeDist > heightOfSlab)
                            doesElementFit = false;
                    }
                    break;
                case ElemSideInstallType.EndOfWall:
                    // At the end of a wall the element capacity value from ComputeElementCapacity
                    // is compared against the cross-section height instead of the edge distance.
                    if (CalculationService.ComputeElementCapacity(dowel, isAccBox) > heightOfSlab)
                        doesElementFit = false;
                    break;
            }

            switch (sideInstallType)
            {
                case ElemSideInstallType.Plate:
                case ElemSideInstallType.Girder:
                    {
                        // The row height comes from half the minimum joint thickness and the
                        // centreline offset. On the left side both the bottom distance (coorY) and
                        // the top distance (height − coorY) must reach the minimum spacing.
                        // Example: height 200, coorY 90, minimum 60 gives 90 and 110, so the
                        // element fits; coorY 50 fails.
                        double coorYDowelRow = GetElementCoorY_plate(jointSection, plateOffset);
                        double minDowelSpacing = CalculationService.ComputeDowelSpacingMinimum(dowel, isAccBox);

                        if (elemSide == ElementSide.Left)
                        {
                            if (coorYDowelRow < minDowelSpacing || heightOfSlab - coorYDowelRow < minDowelSpacing)
                                doesElementFit = false;
                        }
                        else if (elemSide == ElementSide.Right)
                        {
                            // On the right side the row is measured from the shifted plate, so
                            // plateOffset is added to coorY. Only the two listed acoustic-box
                            // element types read AllowsUpliftForces; every other element keeps
                            // minTopEdgeDist at the plain minimum spacing.
                            bool allowsUpliftForces = false;
                            double minTopEdgeDist = minDowelSpacing;

                            if (isAccBox)
                            {
                                if (dowel is SollabexElement)
                                {
                                    allowsUpliftForces = ((SollabexElement)dowel).AcousticBox.AllowsUpliftForces;
                                    minTopEdgeDist = dowelTopEdgeDist - minDowelSpacing;
                                }
                                else if (dowel is SollabexLightElement)
                                {
                                    allowsUpliftForces = ((SollabexLightElement)dowel).AcousticBox.AllowsUpliftForces;
                                    minTopEdgeDist = dowelTopEdgeDist - minDowelSpacing;
                                }
                            }

                            // An acoustic box without uplift capacity uses the reduced top limit
                            // dowelTopEdgeDist − minDowelSpacing, for example 150 − 60 = 90. If
                            // the vertical load was 0.1 or less, dowelTopEdgeDist is still NaN,
                            // and a comparison with NaN is false in C#, so this bottom test cannot
                            // reject.
                            if (isAccBox && !allowsUpliftForces)
                            {
                                if (coorYDowelRow + plateOffset < minTopEdgeDist || heightOfSlab - (coorYDowelRow + plateOffset) < minDowelSpacing)
                                    doesElementFit = false;
                            }
                            else
                            {
                                if (coorYDowelRow + plateOffset < minDowelSpacing || heightOfSlab - (coorYDowelRow + plateOffset) < minDowelSpacing)
                                    doesElementFit = false;
                            }
                        }

                        // The section must hold the side distance twice, once per end. A side
                        // distance of 150, for example, needs a section at least 300 long.
                        if (jointSection.Length < 2.0 * CalculationService.ComputeDowelSideDistance(dowel, isAccBox))     // slender dowel(single row) fits with one row
                            doesElementFit = false;
                        break;
                    }
                case ElemSideInstallType.FaceOfWall:
                    if (jointSection.Length < 2.0 * CalculationService.ComputeDowelSideDistance(dowel, isAccBox))
                        doesElementFit = false;
                    break;
                case ElemSideInstallType.EndOfWall:
                    {
                        // For a wall end the rows come from GetDowelPositions, shifted by the
                        // wall's horizontal offset. FirstOrDefault and LastOrDefault return 0 when
                        // no rows are produced, which happens for row counts other than 1 or 2.
                        double sideOffsetSlab = 0;
                        if (projectPosition is WallToEndOfWallPosition)
                            sideOffsetSlab = ((WallToEndOfWallPosition)projectPosition).HorizontalOffset;

                        var rowPositions = GetDowelPositions(projectPosition, jointSection, jointSection.DowelConnection.DowelElementRows, jointSection.DowelConnection.DowelJointCenterlineOffset, sideOffsetSlab);
                        double dowelBottomEdgeDist = rowPositions.FirstOrDefault();
                        double dowelTopRow = rowPositions.LastOrDefault();
                        double minDowelSpacing = CalculationService.ComputeDowelSpacingMinimum(dowel, isAccBox);

                        if (elemSide == ElementSide.Left)
                        {
                            if (dowelBottomEdgeDist < minDowelSpacing || heightOfSlab - dowelTopRow < minDowelSpacing)
                                doesElementFit = false;
                        }
                        else if (elemSide == ElementSide.Right)
                        {
                            // On the right side the offset moves both rows, so it is added to the
                            // bottom distance and subtracted from the top distance.
                            if (dowelBottomEdgeDist + sideOffsetSlab < minDowelSpacing || heightOfSlab - dowelTopRow - sideOffsetSlab < minDowelSpacing)
                                doesElementFit = false;
                        }

                        if (jointSection.Length < 2.0 * CalculationService.ComputeDowelSideDistance(dowel, isAccBox))
                            doesElementFit = false;
                        break;
                    }
            }

            // The wall thickness is 0 unless the position is one of the two wall types, so any
            // positive cover distance then fails. The thickness must be at least the cover
            // distance computed for the dowel and the side concrete cover.
            if (sideInstallType == ElemSideInstallType.FaceOfWall)
            {
                double wallThickness = 0;
                if (projectPosition is WallToFaceOfWallPosition)
                    wallThickness = ((WallToFaceOfWallPosition)projectPosition).WallThickness;
                if (projectPosition is SlabToWallPosition)
                    wallThickness = ((SlabToWallPosition)projectPosition).WallThickness;    // Wall Height related to local coordinate system

                if (wallThickness < CalculationService.ComputeCoverDistance(dowel, jointSection.DowelConnection.ConcreteCoverSide))
                    doesElementFit = false;
            }
            else if (sideInstallType == ElemSideInstallType.Girder)
            {
                // Girder placement requires projectPosition to be a SlabToGirderPosition; the
                // direct cast throws InvalidCastException for any other type.
                if (((SlabToGirderPosition)projectPosition).GirderWidth < CalculationService.ComputeCoverDistance(dowel, jointSection.DowelConnection.ConcreteCoverSide))
                    doesElementFit = false;
            }

            return doesElementFit;
        } // end-of-CheckIfElementFits

        #endregion
        #region PlaceHorizontalDowelsAmongVerticals

        /// <summary>
        /// Tries to place the Horizontal dowels through orienting on the Vertical dowels. If not possible, the Algorithm moves on to the next step.
        /// </summary>
        public List<double> PlaceHorizontalDowelsAmongVerticals(List<ElementPosition> vertLoadDowelPositions, double totalHorJointLoad, double reductionSteelResistance, double v_Rd_s, int additionalDowelCount)
        {
            // The layout starts as one gap over the whole section. Each vertical dowel claims the
            // interval X ± MinVertDowelSpacing/2, and this must fit inside a remaining gap within
            // a tolerance of 0.1.
            var bounds = new DowelLayout(JointSectionLength);

            for (var i = 0; i < vertLoadDowelPositions.Count; i++)
            {
                // Overlapping vertical dowels, or one that does not fit, make the whole placement
                // fail with null, so the caller can fall back to another strategy.
                if (!bounds.AddPosition(new DowelPoint(i + 1, DowelPointKind.Vertical, vertLoadDowelPositions[i].X, MinVertDowelSpacing, MinSideEdgeDistDowel)))
                {
                    return null;
                }
            }

            // The resistance is reduced before the dowel count is derived. For example, 30 × 0.8 =
            // 24, so a horizontal load of 100 needs ceil(100/24) = 5 dowels.
            v_Rd_s *= reductionSteelResistance;
            bool isMinDistUnderrun = false;
            // The evenly spread horizontal positions only serve as targets; the layout moves each
            // one into the nearest free gap below.
            var horLoadDowelPositions = CalculateDowelPositions(true, totalHorJointLoad, v_Rd_s, additionalDowelCount, out isMinDistUnderrun, false);

            // A coarse length check: the summed widths of all dowels, less one tolerance, must not
            // exceed the section length before any gap search is done.
            if (!CheckLimitations(vertLoadDowelPositions, horLoadDowelPositions))
            {
                return null;
            }

            for (var i = 0; i < horLoadDowelPositions.Count; i++)
            {
                // Each horizontal dowel goes to the free gap nearest its target that is at least
                // MinHorDowelSpacing wide and keeps the side edge distance. If any dowel finds no
                // gap, the result is null.
                if (!bounds.AddPosition(new DowelPoint(i, DowelPointKind.Horizontal, horLoadDowelPositions[i], MinHorDowelSpacing, MinSideEdgeDistDowel), horLoadDowelPositions[i]))
                {
                    return null;
                }
            }

            // Segments stay ordered along the joint, so the horizontal positions come out in
            // ascending order.
            var equals = new List<double>();
            for (var i = 0; i < bounds.Segments.Count; i++)
            {
                if (bounds.Segments[i] is DowelPoint &&
                    ((DowelPoint)bounds.Segments[i]).Kind == DowelPointKind.Horizontal)
                {
                    equals.Add(bounds.Segments[i].Position);
                }
            }

            return equals;
        }
        #endregion

        /// <summary>
        /// Tries to find a uniform dowel spacing based on the required steel resistance. If not possible, the Algorithm moves on to the next step.
        /// </summary>
        public List<double> FindEqualDowelPositionsForWall(double totGovJointLoad, double dowelVertSteelResistance, out bool isMinDistUnderrun)
        {
            bool check = false;
            // The dowel count needed to carry the load is rounded up. Example: a load of 95 with a
            // resistance of 20 per position gives ceil(4.75) = 5.
            uint dowelAmount = Convert.ToUInt32(System.Math.Ceiling(totGovJointLoad / dowelVertSteelResistance));

            // A single dowel needs only room for the two side edge distances. Several dowels must
            // fit at the minimum spacing, for example floor((3000 − 2·100)/200) = 14 for length
            // 3000, edge 100 and spacing 200.
            if (dowelAmount == 1)
                check = (JointSectionLength < (2 * MinSideEdgeDistDowel));
            else
                check = GetDowelCountAtMinSpacing(JointSectionLength) < dowelAmount;

            if (!check)
            {
                isMinDistUnderrun = false;
                // The dowels are spaced evenly, each at the centre of an equal share of the
                // section.
                return GetEqualDowelCenterDistWithAmount(dowelAmount, JointSectionLength);
            }
            else
            {
                isMinDistUnderrun = true;
                return null;
            }
        } // end-of-FindEqualDowelPositionsForWall

        /// <summary>
        /// Tries to find the optimal positioning of the vertical dowels. If not possible, 2 dowels are placed in center of the joint.
        /// </summary>
        public List<double> FindOptimalVertDowelPositions(NelinModelFactory in_NelinModelFactory, Input in_InfLinesInput, uint in_RefiningIterations, double in_TotalVerticalJointLoad, double in_DowelSteelResistance, out bool isMinDistUnderrun)
        {
            // Borders are clamped to twice the edge distance because each outer dowel sits halfway
            // between a border and the section end. A first border at 2·edge therefore puts the
            // first dowel exactly at the edge distance.
            double EdgeDistDowModifier = 2.0;                          // Factor for the first and last dowel center relative to MinSideEdgeDistDowel, while optimizing.

            // Turns n dowel positions into n − 1 borders between equal load areas. Example: 4
            // dowels on length 4000 give borders 1000, 2000 and 3000; only the count of the input
            // list is used.
            System.Func<List<double>, List<double>> PreSeedFunc = kandidates =>
            {
                var lst = new List<double>();
                for (var i = 0; i < kandidates.Count - 1; i++)
                {
                    lst.Add(JointSectionLength / Convert.ToDouble(kandidates.Count) * Convert.ToDouble(i + 1));
                }

                return lst;
            };

            // Returns the target value for a dowel reaction. Pass 0 uses the dowel steel
            // resistance, and pass 1 uses the average load per dowel, so the second pass tries to
            // even out the reactions.
            System.Func<uint, uint, double> SeedFunc = (iteration, dowelCount) =>
            {
                var steel = double.NegativeInfinity;
                if (iteration == 0)
                    steel = in_DowelSteelResistance;
                else if (iteration == 1)
                    steel = in_TotalVerticalJointLoad / Convert.ToDouble(dowelCount);

                return steel;
            };

            System.Func<List<double>, double, bool> ConstrainFunc = (result, steel) =>
            {
                // The test is strict: every reaction must lie inside the open range from −steel to
                // +steel.
                return result.Max() < steel && result.Min() > -steel;
            };

            // All closures share in_InfLinesInput, so the supports must be reset this way before
            // every calculation; otherwise supports from an earlier layout would stay in the
            // model.
            System.Action<List<double>> AfterChangeFunc = kandidates =>
            {
                in_InfLinesInput.ClearAllConstraints();
                kandidates.ForEach(position => in_InfLinesInput.AddConstraint(position));
            };

            System.Func<Output, List<double>, List<double>> ResultFunc = (results, kandidates) =>
            {
                var reactions = new List<double>();
                // Reads the support reaction at each candidate position, keeping the same order as
                // the positions.
                kandidates.ForEach(position => reactions.Add(results.GetReaction(position)));
                return reactions;
            };

            System.Func<uint, List<double>, double, List<double>> TweakFunc = (loopIteration, resultsOnPositions, steel) =>
            {
                var tweaks = new List<double>();

                // The base step is 0.0002 of the section length, for example 1 mm for length 5000.
                var tweak = 0.0002 * JointSectionLength;         // static
                // The weight falls linearly from 1 at the first iteration to 0 at the last. With
                // 11 iterations, iteration 5 gets 0.5. The step therefore shrinks as refining goes
                // on.
                var weight = ((double)(in_RefiningIterations - 1) - (double)loopIteration) / (double)(in_RefiningIterations - 1);

                for (var i = 0; i < resultsOnPositions.Count; i++)
                {
                    // The step grows with the square of the reaction relative to a quarter of the
                    // target. A reaction equal to the target gives (1/0.25)² = 16 times the base
                    // step. It is positive when the reaction exceeds the target and negative
                    // otherwise.
                    var sintValue = System.Math.Pow(resultsOnPositions[i] / (0.25 * steel), 2);
                    var tweakValue = 0.0;
                    if (resultsOnPositions[i] > steel)
                        tweakValue = weight * tweak * sintValue;
                    else
                        tweakValue = weight * tweak * -sintValue;

                    tweaks.Add(tweakValue);
                }

                // smooth tweaks
                var distributedTweaks = new List<double>();
                // Converts n per-dowel steps into n − 1 border shifts of half the difference
                // between neighbours. If dowel i + 1 is more overloaded than dowel i, border i
                // moves right, which shrinks the load area of dowel i + 1.
                for (var i = 0; i < tweaks.Count - 1; i++)
                {
                    distributedTweaks.Add(-0.5 * tweaks[i] + 0.5 * tweaks[i + 1]);
                }

                return distributedTweaks;
            };

            // Applies the border shifts in place, one border at a time. A border that would leave
            // its allowed range is clamped instead of shifted, and its step is dropped.
            System.Action<List<double>, List<double>, double> AfterPreSeedFunc = (positions, tweaks, edgeDistDowModifier) =>
            {
                for (var i = 0; i < positions.Count; i++)
                {
                    var setZero = false;

                    // The first border may not come closer to the start than edgeDistDowModifier ×
                    // MinSideEdgeDistDowel.
                    if (i == 0 && positions[i] + tweaks[i] < MinSideEdgeDistDowel * edgeDistDowModifier)        //WHEN tweaks[i] negativ
                    {
                        setZero = true;
                        positions[i] = MinSideEdgeDistDowel * edgeDistDowModifier;
                    }

                    // The last border keeps the same distance from the section end. With a single
                    // border, both this test and the start test apply to it.
                    if (i == positions.Count - 1 && JointSectionLength - (positions[i] + tweaks[i]) < MinSideEdgeDistDowel * edgeDistDowModifier)        //WHEN tweaks[i] positiv
                    {
                        setZero = true;
                        positions[i] = JointSectionLength - MinSideEdgeDistDowel * edgeDistDowModifier;
                    }

                    // An inner border must stay between MinVert and MaxVert from the previous
                    // border, which has already been updated in this loop.
                    if (i != 0 && i != positions.Count - 1)
                    {
                        if (positions[i] - positions[i - 1] + tweaks[i] > MaxVertDowelSpacing)
                        {
                            setZero = true;
                            positions[i] = positions[i - 1] + MaxVertDowelSpacing;
                        }
                        if (positions[i] - positions[i - 1] + tweaks[i] < MinVertDowelSpacing)
                        {
                            setZero = true;
                            positions[i] = positions[i - 1] + MinVertDowelSpacing;
                        }
                    }

                    if (!setZero)
                    {
                        positions[i] += tweaks[i];
                    }
                };
            };

            // Turns n − 1 borders back into n dowels at the centres of the areas: start to first
            // border, each border pair, and last border to section end. Example: borders 1000,
            // 2000 and 3000 on 4000 give 500, 1500, 2500 and 3500.
            System.Func<List<double>, List<double>> PreConstrainFunc = kandidates =>
            {
                var lst = new List<double>();
                for (int i = 0; i < kandidates.Count; i++)
                {
                    if (i == 0)
                    {
                        lst.Add(kandidates[i] / 2);
                    }

                    if (i == kandidates.Count - 1)
                    {
                        lst.Add((kandidates[i] + JointSectionLength) / 2);
                    }
                    else
                    {
                        lst.Add((kandidates[i] + kandidates[i + 1]) / 2);
                    }
                }

                return lst;
            };

            System.Func<List<double>, bool> IsEqualSpacingAchieved = results =>
            {
                var isEqual = false;
                // Counts as equal when the largest reaction is within 0.02 % of the smallest one.
                if (System.Math.Abs(results.Max() / results.Min() - 1) < 0.0002)
                    isEqual = true;

                return isEqual;
            };

            // A local search that shifts one dowel at a time. The search runs
            // floor(refiningIterations/(2n)) rounds, for example floor(40/8) = 5 for 40 iterations
            // and 4 dowels. When that number is 0, it returns the unchanged kandidates copy and
            // leaves resultsOnPositions empty.
            System.Func<List<double>, torronia.InfluenceLines.Calc.CalculationService, List<double>, uint, List<double>> FinalResultFunc = (kandidates, calcService, resultsOnPositions, refiningIterations) =>
            {
                // because of symmetry loops can be used two times
                var loops = System.Convert.ToInt32(System.Math.Floor(refiningIterations / (2 * System.Convert.ToDouble(kandidates.Count))));

                // intervall
                var intervall = JointSectionLength / System.Convert.ToDouble(kandidates.Count) / 4;

                // minimizing countershears
                var previousSlopie = double.PositiveInfinity;
                var resultKandidates = new List<double>(kandidates);

                var resultReactions = new List<double>();

                // The step starts at a quarter of the mean spacing and shrinks to about one
                // hundredth of it by the last round. With 5 rounds on length 4000 and 4 dowels, it
                // goes from 250 down to about 3.1.
                for (var i = 0; i < loops; i++)
                {
                    // sensitivity
                    var t = intervall / ((System.Convert.ToDouble(i) * (99.0 / System.Convert.ToDouble(loops)) + 1));

                    var currentKandidates = new List<double>(resultKandidates);

                    // Tries k = −1 and k = +1, moving each dowel left and right. Every trial
                    // starts from the best layout of the previous round.
                    for (var k = -1; k < 2; k += 2)
                    {
                        for (var m = 0; m < kandidates.Count; m++)
                        {
                            var tempKandidates = new List<double>(currentKandidates);
                            tempKandidates[m] = tempKandidates[m] + System.Convert.ToDouble(k) * t;
                            // Edge and spacing limits are applied to the shifted copy; its return
                            // value is ignored, so a rejected normalisation keeps the raw shift.
                            UpdateVerticalDowelSpacings(ref tempKandidates, EdgeDistDowModifier);

                            AfterChangeFunc(tempKandidates);
                            var limitResult = calcService.Calculate(in_InfLinesInput);
                            var tempResultReactions = ResultFunc(limitResult, tempKandidates);

                            var reactionSum = 0.0;
                            for (int h = 0; h < tempResultReactions.Count; h++)
                            {
                                reactionSum += System.Math.Abs(tempResultReactions[h]);
                            }

                            // The score multiplies the total absolute reaction by the spread
                            // between the largest and smallest reaction, so lower means both
                            // smaller and more even reactions.
                            var slopie = reactionSum * (tempResultReactions.Max() - tempResultReactions.Min());

                            // previousSlopie persists across all rounds of one call, so only a
                            // layout better than every earlier trial replaces the result.
                            if (slopie < previousSlopie)
                            {
                                previousSlopie = slopie;
                                resultKandidates = new List<double>(tempKandidates);
                                resultReactions = tempResultReactions;
                            }
                        }
                    }
                }

                // The caller's list is refilled in place, because the caller keeps using the same
                // list reference for later checks.
                resultsOnPositions.Clear();
                for (int i = 0; i < resultReactions.Count; i++)
                {
                    resultsOnPositions.Add(resultReactions[i]);
                }

                return resultKandidates;
            };

            // Called with the old reactions first and the refined reactions second. The refined
            // layout is accepted only if all its reactions stay within ±resistance and its spread
            // is smaller than the old spread.
            System.Func<List<double>, List<double>, bool> ConstrainFinalFunc = (resultsOnPositions, kandidates) =>
            {
                var isRefined = false;

                var maxResult = resultsOnPositions.Max() - resultsOnPositions.Min();
                var maxKandidates = kandidates.Max() - kandidates.Min();

                if (ConstrainFunc(kandidates, in_DowelSteelResistance) && maxKandidates < maxResult)
                    isRefined = true;

                return isRefined;
            };

            // Tries to merge two neighbouring dowels into one. The first step finds the dowel with
            // the smallest reaction, which is the index stored as maxIdx. At most two dowels are
            // never merged.
            System.Func<List<double>, List<double>, double, bool> PreFinalConstrainFunc = (positions, resultsOnPositions, steel) =>
            {
                var isRefined = false;
                if (positions.Count <= 2)
                {
                    return isRefined;
                }

                var maxValue = double.PositiveInfinity;
                var maxIdx = -1;
                for (var i = 0; i < resultsOnPositions.Count; i++)
                {
                    if (resultsOnPositions[i] < maxValue)
                    {
                        maxValue = resultsOnPositions[i];
                        maxIdx = i;
                    }
                }

                // The partner is the neighbour with the smaller reaction. An end dowel has only
                // one neighbour, so that neighbour is used.
                var secIdx = -1;
                if (maxIdx == 0)
                {
                    secIdx = 1;
                }
                else if (maxIdx == positions.Count - 1)
                {
                    secIdx = maxIdx - 1;
                }
                else if (resultsOnPositions[maxIdx - 1] < resultsOnPositions[maxIdx + 1])
                {
                    secIdx = maxIdx - 1;
                }
                else
                {
                    secIdx = maxIdx + 1;
                }

                List<double> kandidates = null;
                // The two are merged only while their combined reaction, divided by 1.5, stays
                // below the resistance.
                if ((resultsOnPositions[maxIdx] + resultsOnPositions[secIdx]) / 1.5 < steel)
                {
                    var minIdx = System.Math.Min(maxIdx, secIdx);
                    var maxIdx2 = System.Math.Max(maxIdx, secIdx);
                    var leftBorder = positions[minIdx];
                    var rightBorder = JointSectionLength - positions[maxIdx2];

                    // Each outer dowel is stored as a fraction of its distance to the nearer end,
                    // relative to the pair. These fractions scale the dowels toward the merged
                    // position, so their proportions stay the same.
                    var newWeifhtsAndLoadOrigins = new List<double>();
                    for (var i = 0; i < positions.Count; i++)
                    {
                        if (i != minIdx && i != maxIdx2)
                        {
                            if (i < minIdx)
                            {
                                newWeifhtsAndLoadOrigins.Add(positions[i] / leftBorder);
                            }

                            if (i > maxIdx2)
                            {
                                newWeifhtsAndLoadOrigins.Add(-(positions[i] - JointSectionLength) / rightBorder);
                            }
                        }
                        else
                        {
                            newWeifhtsAndLoadOrigins.Add(0);
                        }
                    }

                    // The merged dowel sits at the reaction-weighted mean of the pair. Example:
                    // reactions 10 at 1500 and 12 at 2500 give 2045.5. With dowels 500, 1500,
                    // 2500, 3500 on length 4000, the layout becomes 681.8, 2045.5, 3348.5.
                    var position = (resultsOnPositions[maxIdx] * positions[maxIdx] + resultsOnPositions[secIdx] * positions[secIdx]) / (resultsOnPositions[maxIdx] + resultsOnPositions[secIdx]);

                    kandidates = new List<double>();
                    for (var i = 0; i < positions.Count; i++)
                    {
                        if (i < minIdx)
                        {
                            kandidates.Add(newWeifhtsAndLoadOrigins[i] * position);
                        }

                        if (i > maxIdx2)
                        {
                            kandidates.Add(JointSectionLength - newWeifhtsAndLoadOrigins[i] * (JointSectionLength - position));
                        }

                        if (i == minIdx || i == maxIdx2)
                        {
                            kandidates.Add(0);
                        }
                    }

                    // The two placeholder zeros are replaced by the single merged position, which
                    // leaves n − 1 dowels.
                    kandidates.RemoveRange(minIdx, 2);
                    kandidates.InsertRange(minIdx, new List<double> { position });

                    if (UpdateVerticalDowelSpacings(ref kandidates, EdgeDistDowModifier))
                    {
                        isRefined = true;
                    }
                }

                // Even a normalised merge is refused if any gap still exceeds MaxVertDowelSpacing.
                if (kandidates != null)
                {
                    for (var i = 0; i < kandidates.Count - 1; i++)
                    {
                        if (kandidates[i + 1] - kandidates[i] > MaxVertDowelSpacing)
                        {
                            isRefined = false;
                            return isRefined;
                        }
                    }
                }

                if (isRefined)
                {
                    positions.Clear();
                    for (int i = 0; i < kandidates.Count; i++)
                    {
                        positions.Add(kandidates[i]);
                    }
                }

                return isRefined;
            };

            // Splits the most loaded dowel into two once its reaction exceeds the resistance. The
            // other dowels are scaled away from the split point in proportion, which gives n + 1
            // dowels.
            System.Func<List<double>, List<double>, double, bool> PostiveCorrectionCondition = (positions, resultsOnPositions, steel) =>
            {
                var isRefined = false;

                var maxValue = double.NegativeInfinity;
                var maxIdx = -1;
                for (var i = 0; i < resultsOnPositions.Count; i++)
                {
                    if (resultsOnPositions[i] > maxValue)
                    {
                        maxValue = resultsOnPositions[i];
                        maxIdx = i;
                    }
                }

                List<double> kandidates = null;
                if (maxValue > steel)
                {
                    var center = positions[maxIdx];

                    var leftBorder = center;
                    var rightBorder = JointSectionLength - center;

                    // The dowel at maxIdx gets two entries (a left fraction and a right fraction,
                    // both 1), so this list has one entry more than positions.
                    var newWeifhtsAndLoadOrigins = new List<double>();
                    for (var i = 0; i < positions.Count; i++)
                    {
                        if (i <= maxIdx)
                        {
                            newWeifhtsAndLoadOrigins.Add(positions[i] / leftBorder);
                        }

                        if (i >= maxIdx)
                        {
                            newWeifhtsAndLoadOrigins.Add(-(positions[i] - JointSectionLength) / rightBorder);
                        }
                    }

                    // The split width grows with the overload. Example: MinVert 200 and a reaction
                    // of 30 against 25 give 240, so a dowel at 1500 becomes 1380 and 1620. Dowels
                    // 500, 2500 and 3500 on length 4000 move to 460, 2572 and 3524.
                    var rad = MinVertDowelSpacing * (maxValue / steel);

                    var newLeftWeight = center - rad / 2;
                    var newRightWeight = center + rad / 2;

                    kandidates = new List<double>();
                    for (var i = 0; i < newWeifhtsAndLoadOrigins.Count; i++)
                    {
                        if (i <= maxIdx)
                        {
                            kandidates.Add(newWeifhtsAndLoadOrigins[i] * newLeftWeight);
                        }

                        if (i > maxIdx)
                        {
                            kandidates.Add(JointSectionLength - newWeifhtsAndLoadOrigins[i] * (JointSectionLength - newRightWeight));
                        }
                    }

                    if (UpdateVerticalDowelSpacings(ref kandidates, EdgeDistDowModifier))
                    {
                        isRefined = true;
                    }
                }
                else
                {
                    isRefined = false;
                }

                if (isRefined)
                {
                    positions.Clear();
                    for (var i = 0; i < kandidates.Count; i++)
                    {
                        positions.Add(kandidates[i]);
                    }
                }

                return isRefined;
            };

            isMinDistUnderrun = false;

            // minAmount is the most dowels that fit at minimum spacing. Pass 0 starts with the
            // count needed at maximum spacing, but never fewer than 2, and adds dowels up to
            // minAmount.
            var minAmount = Convert.ToUInt32(GetDowelCountAtMinSpacing(JointSectionLength));
            var startAmount = Math.Max(Convert.ToUInt32(GetDowelCountAtMaxSpacing(JointSectionLength)), 2u);

            var calc = new torronia.InfluenceLines.Calc.CalculationService();
            List<double> resultPositions = new List<double>();
            List<double> resultsOnPositions = new List<double>();
            bool brokenWithOptimum = false;
            Output limitResult;

            // Pass 0 looks for any layout whose reactions stay below the resistance. Pass 1 starts
            // from that layout and tries to make all reactions equal to the average load.
            for (var i = 0u; i < 2u; i++)
            {
                // Once pass 0 fails, positions are null and pass 1 is skipped.
                if (isMinDistUnderrun)
                    break;

                bool isSecondStepRequired = false;
                while (true)
                {
                    // first output
                    if (i == 0)
                    {
                        // Pass 1 skips this step and continues from the positions that pass 0 left
                        // behind.
                        resultPositions = GetEqualDowelCenterDistWithAmount(startAmount, JointSectionLength);
                    }

                    var steel = SeedFunc(i, Convert.ToUInt32(resultPositions.Count));

                    AfterChangeFunc(resultPositions);
                    limitResult = calc.Calculate(in_InfLinesInput);
                    var results = ResultFunc(limitResult, resultPositions);

                    resultsOnPositions = results;

                    // If the current layout already meets the target, nothing is refined. In pass
                    // 1 this also skips the second optimisation step.
                    if (ConstrainFunc(results, steel))
                    {
                        break;
                    }

                    // seed
                    var kandidates = PreSeedFunc(resultPositions);
                    // Each variation round shifts the borders, rebuilds the dowels from them, and
                    // recalculates the reactions used for the next round.
                    bool initSucceded = false;
                    List<double> resultKandidates = new List<double>();

                    // variation
                    for (var j = 0u; j < in_RefiningIterations; j++)
                    {
                        var dists = TweakFunc(j, results, steel);
                        AfterPreSeedFunc(kandidates, dists, EdgeDistDowModifier);

                        resultKandidates = PreConstrainFunc(kandidates);

                        AfterChangeFunc(resultKandidates);
                        limitResult = calc.Calculate(in_InfLinesInput);
                        results = ResultFunc(limitResult, resultKandidates);

                        // seeding further success
                        if (i == 0 && ConstrainFunc(results, steel))
                        {
                            // Pass 0 stops at the first border layout whose reactions all meet the
                            // resistance.
                            resultPositions = resultKandidates;
                            resultsOnPositions = results;

                            initSucceded = true;

                            break;
                        }
                        else if (i == 1 && IsEqualSpacingAchieved(results))
                        {
                            // Pass 1 stops early only when the reactions are equal within 0.02 %,
                            // and then the merge and split step is skipped.
                            resultPositions = resultKandidates;
                            resultsOnPositions = results;

                            brokenWithOptimum = true;

                            break;
                        }
                    }

                    // first seeding failure
                    if (i == 0)
                    {
                        // add another dowel and repeat
                        if (!initSucceded && startAmount < minAmount)
                        {
                            // No refined layout met the resistance, so one more dowel is added and
                            // the equal spacing is retried.
                            startAmount++;
                            continue;
                        }
                        else
                        {
                            // Even the most dowels that fit at minimum spacing failed, so
                            // placement is reported as impossible.
                            if (!initSucceded)
                            {
                                // set min dist switch
                                isMinDistUnderrun = true;
                                resultPositions = null;
                                break;
                            }

                            // success continue with next iteration
                            if (initSucceded)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Pass 1 always ends its loop here; the flag starts the merge and split
                        // step unless equal reactions were already reached.
                        isSecondStepRequired = true;
                        break;
                    }
                }

                // second optimization step
                if (isSecondStepRequired && !brokenWithOptimum)
                {
                    // The merge and split steps work on copies. The original layout is replaced
                    // only if ConstrainFinalFunc accepts the result.
                    var tmpResultsOnPositions = new List<double>(resultsOnPositions);
                    var tmpResultPositions = new List<double>(resultPositions);

                    var isRefined = true;
                    while (isRefined)
                    {
                        // Keeps merging lightly loaded pairs while this succeeds, and runs a local
                        // search after each attempt, including the last failing one.
                        isRefined = PreFinalConstrainFunc(tmpResultPositions, tmpResultsOnPositions, in_DowelSteelResistance);
                        tmpResultPositions = FinalResultFunc(tmpResultPositions, calc, tmpResultsOnPositions, in_RefiningIterations);
                    }

                    var isPositivelyRefined = true;
                    while (isPositivelyRefined)
                    {
                        // Then keeps splitting overloaded dowels while possible, again followed by
                        // a local search each time.
                        isPositivelyRefined = PostiveCorrectionCondition(tmpResultPositions, tmpResultsOnPositions, in_DowelSteelResistance);
                        tmpResultPositions = FinalResultFunc(tmpResultPositions, calc, tmpResultsOnPositions, in_RefiningIterations);
                    }

                    // refine
                    if (ConstrainFinalFunc(resultsOnPositions, tmpResultsOnPositions))
                    {
                        resultPositions = tmpResultPositions;
                        resultsOnPositions = tmpResultsOnPositions;
                    }
                }
            }

            // Null here means pass 0 ran out of room; the caller marks placement as failed.
            if (resultPositions == null)
            {
                return null;
            }

            // data consitency after optimizations
            for (var i = 0; i < resultPositions.Count - 1; i++)
            {
                // Inserts a midpoint into every gap wider than MaxVertDowelSpacing. The inserted
                // point is checked against the next dowel again, so a gap of 1000 with a maximum
                // of 400 becomes 500, 250 and 250.
                if ((resultPositions[i + 1] - resultPositions[i]) > MaxVertDowelSpacing)
                {
                    resultPositions.Insert((i + 1), resultPositions[i] + (resultPositions[i + 1] - resultPositions[i]) / 2);
                }
            }

            // Adds a dowel at half the maximum spacing from the end if the last dowel is farther
            // from it. On an empty list LastOrDefault returns 0, so this also adds one.
            if (resultPositions.LastOrDefault() < (JointSectionLength - MaxVertDowelSpacing / 2))
            {
                resultPositions.Add(JointSectionLength - MaxVertDowelSpacing / 2);
            }

            // Adds a dowel halfway to the start if the first dowel is more than half the maximum
            // spacing from it.
            if (resultPositions.FirstOrDefault() > (MaxVertDowelSpacing / 2))
            {
                resultPositions.Insert(0, resultPositions.FirstOrDefault() / 2);
            }

            // The reactions are recomputed for the final positions, because the steps above may
            // have inserted dowels.
            AfterChangeFunc(resultPositions);
            limitResult = calc.Calculate(in_InfLinesInput);
            limitResult = calc.Calculate(in_InfLinesInput);
            resultsOnPositions = ResultFunc(limitResult, resultPositions);

            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"TelvoZo\Fensanor\");

            // The nonlinear model is built and solved for the final positions to cross-check the
            // reactions of the influence-line calculation.
            var model = in_NelinModelFactory.CreateNelinModelForPositions(resultPositions);
            var result = LoadAndSolveModelFromFile(model, "_", "_", path);

            var loadsAtDowels = in_NelinModelFactory.GetResultLoadsAtDowels(result);

            // drift is the mean signed difference between each influence-line reaction and the
            // average nonlinear dowel load.
            double drift = 0.0;
            double averareLoads = loadsAtDowels.Average();
            for (int i = 0; i < resultsOnPositions.Count; i++)
            {
                drift += resultsOnPositions[i] - averareLoads;
            }

            drift /= resultsOnPositions.Count;

            // The layout is accepted only while drift stays below 0.0001 of the resistance, for
            // example 0.003 for a resistance of 30; otherwise the result is null.
            if (drift < 0.0001 * in_DowelSteelResistance)
                return resultPositions;
            else
                return null;
        }

        #region UpdateVerticalDowelSpacings

        /// <summary>
        /// Enforces the edge and spacing limits on a copy, working from left to right. The caller's
        /// list is rewritten only when no inner dowel ends past length − (MinVert + MinSideEdge);
        /// on rejection the list stays as it was and false is returned.
        /// </summary>
        public bool UpdateVerticalDowelSpacings(ref List<double> vertDowelPositions, double modifyEdgeDistBy)
        {
            var isChanged = true;

            var tmp = new List<double>(vertDowelPositions);
            for (var i = 0; i < tmp.Count; i++)
            {
                if (i == 0)
                {
                    // The first dowel is pushed inward to at least modifyEdgeDistBy ×
                    // MinSideEdgeDistDowel. It is not checked against any spacing.
                    if (tmp[i] < MinSideEdgeDistDowel * modifyEdgeDistBy)
                    {
                        tmp[i] = MinSideEdgeDistDowel * modifyEdgeDistBy;
                    }
                    continue;
                }

                if (i == tmp.Count - 1)
                {
                    // The last dowel is pulled back from the end by the same distance; its gap to
                    // the previous dowel is not adjusted.
                    if (tmp[i] > JointSectionLength - MinSideEdgeDistDowel * modifyEdgeDistBy)
                    {
                        tmp[i] = JointSectionLength - MinSideEdgeDistDowel * modifyEdgeDistBy;
                    }
                    continue;
                }

                // An inner dowel is moved right when closer than MinVert to its already corrected
                // left neighbour, then moved left when farther than MaxVert. Because MinVert is
                // below MaxVert, both rules can hold at once.
                if (tmp[i] - tmp[i - 1] < MinVertDowelSpacing)
                {
                    tmp[i] = tmp[i - 1] + MinVertDowelSpacing;
                }

                if (tmp[i] - tmp[i - 1] > MaxVertDowelSpacing)
                {
                    tmp[i] = tmp[i - 1] + MaxVertDowelSpacing;
                }

                // An inner dowel pushed this close to the end leaves no room for the last dowel,
                // so the whole update is refused.
                if (tmp[i] > JointSectionLength - (MinVertDowelSpacing + MinSideEdgeDistDowel))
                {
                    isChanged = false;
                }
            }

            if (isChanged)
            {
                vertDowelPositions.Clear();
                for (int i = 0; i < tmp.Count; i++)
                {
                    vertDowelPositions.Add(tmp[i]);
                }
            }

            return isChanged;
        }
        #endregion

        #region PlaceHorizontalLoadDowelsinJoint

        /// <summary>
        /// Distributes the dowelpositions of the horizontal dowels at the element result vertical depending on the starting point.
        /// </summary>
        public List<ElementPosition> PlaceHorizontalLoadDowelsInJoint(ProjectPosition projectPosition, ElementResult elementResult, ExpansionJointSection jointSection, Dictionary<LoadCombinationType, List<LoadCombination>> loadCombinationSet, Dictionary<LoadCombinationType, double> totHorJointLoad, Dictionary<LoadCombinationType, LoadCombinationResult> loadCombinationResults, LoadCombinationType govHorLoadCombination, 
                                                                     List<ElementPosition> dowelPositions_vertLoad, double dowelSteelResistance, double slabHeightOffset, bool arePositionsProvided, bool isMinSpacingReached)
        {
            // Collects the horizontal dowels from the element result, including ones placed by an
            // earlier call; returns null when there are none.
            List<ElementPosition> GetHorizontalDowelElements()
            {
                var horDowelElements = new List<ElementPosition>();
                foreach (var i in elementResult.Positions)
                {
                    if (i.IsHorizontalLoadDowel)
                    {
                        horDowelElements.Add(i);
                    }
                }

                if (horDowelElements.Count <= 0)
                {
                    return null;
                }

                return horDowelElements;
            }

            List<double> dowelPositionsCalculated_horLoad = null;

            // Horizontal dowels are placed only when the governing horizontal load exceeds 0.1.
            // Otherwise only already existing horizontal dowels are returned.
            if (totHorJointLoad[govHorLoadCombination] > 0.1)
            {
                // Given positions are used as they are; only their X values are passed on to the
                // load distribution.
                if (arePositionsProvided)
                {
                    dowelPositionsCalculated_horLoad = new List<double>();
                    foreach (var i in elementResult.Positions)
                    {
                        if (i.IsHorizontalLoadDowel)
                        {
                            dowelPositionsCalculated_horLoad.Add(i.X);
                        }
                    }
                }
                else
                {
                    // Only plate-to-plate joints and wall ends get computed horizontal positions;
                    // other installation types get no new horizontal dowels here.
                    switch (projectPosition.InstallationType)
                    {
                        // Placement among vertical dowels possible?
                        case InstallationType.PlateToPlate:
                        case InstallationType.WallToEndOfWall:

                            // With vertical dowels present, the horizontal ones are fitted into
                            // the gaps between them at full resistance. Otherwise they are spread
                            // evenly over the section.
                            if (dowelPositions_vertLoad != null)
                            {
                                // Try to place among vertical dowels
                                dowelPositionsCalculated_horLoad = PlaceHorizontalDowelsAmongVerticals(dowelPositions_vertLoad, totHorJointLoad[govHorLoadCombination], 1.0, dowelSteelResistance, 0);
                            }
                            else
                            {
                                // try to find evenly distributed Dowels
                                dowelPositionsCalculated_horLoad = CalculateDowelPositions(true, totHorJointLoad[govHorLoadCombination], dowelSteelResistance, 0, out isMinSpacingReached, true);
                            }

                            // Failure marks the element result so the caller can report it; no
                            // positions or loads are written.
                            if (dowelPositionsCalculated_horLoad == null)
                            {
                                // positioning failed
                                isMinSpacingReached = true;
                                elementResult.State = ElementResultState.DowelPlacementFailed;
                                return null;
                            }
                            break;
                    }
                }

                if (dowelPositionsCalculated_horLoad != null)
                {
                    // Creates the horizontal ElementPosition objects and shares the horizontal
                    // load of each combination equally among them.
                    Calculate_LoadsOnHorDowels(dowelPositionsCalculated_horLoad, elementResult, loadCombinationSet, loadCombinationResults, jointSection, totHorJointLoad, dowelSteelResistance, slabHeightOffset, arePositionsProvided);
                }
            }

            return GetHorizontalDowelElements();
        }
        #endregion

        #region PlaceVerticalLoadDowelsInJoint

        /// <summary>
        /// Distributes the dowelpositions of the vertical dowels at the element result vertical depending on the starting point.
        /// </summary>
        public List<ElementPosition> PlaceVerticalLoadDowelsInJoint(ProjectPosition projectPosition, ElementResult elementResult, ExpansionJointSection jointSection, DowelSystemElement dowel, Dictionary<LoadCombinationType, List<LoadCombination>> loadCombinationSet, Dictionary<LoadCombinationType, double> totVertJointLoad, Dictionary<LoadCombinationType, LoadCombinationResult> loadCombinationResults, LoadCombinationType govVertLoadCombination, 
                                                                    double dowelVertSteelResistance, double slabHeightOffset, bool areDowelPosProvided)
        {
            // The smaller elastic modulus of the two concrete classes is passed to the nonlinear
            // model factory.
            double e_Cutted_Ratio = Math.Min(projectPosition.ConcreteClassElementLeft.ModulusOfElasticity, projectPosition.ConcreteClassElementRight.ModulusOfElasticity);                               //Minimum ModulusOfElasticity

            // X values of all non-horizontal positions. With several rows, each X appears once per
            // row.
            List<double> GetPositionsOfVertDowels()
            {
                var lst = new List<double>();
                foreach (var i in elementResult.Positions)
                {
                    if (!i.IsHorizontalLoadDowel)
                    {
                        lst.Add(i.X);
                    }
                }

                return lst;
            }

            List<ElementPosition> GetVerticalDowelElements()
            {
                List<ElementPosition> vertDowelElements = new List<ElementPosition>();
                foreach (var i in elementResult.Positions)
                {
                    if (!i.IsHorizontalLoadDowel)
                    {
                        vertDowelElements.Add(i);
                    }
                }

                return vertDowelElements;
            }

            List<double> dowelPositionsCalculated_vertLoad = new List<double>();
            // Vertical dowels are placed only when the governing vertical load exceeds 0.001;
            // otherwise the method returns null without changing the element result.
            if (totVertJointLoad[govVertLoadCombination] > 0.001)
            {
                if (areDowelPosProvided)
                {
                    dowelPositionsCalculated_vertLoad = GetPositionsOfVertDowels();
                }
                else
                {
                    bool isMinDistUnderrun = false;
                    // The concrete thickness at each end of the section is the thinner of the two
                    // sides.
                    var startLeft = Math.Min(jointSection.StartNode.ThicknessConcreteElementLeft, jointSection.StartNode.ThicknessConcreteElementRight);
                    var endLeft = Math.Min(jointSection.EndNode.ThicknessConcreteElementLeft, jointSection.EndNode.ThicknessConcreteElementRight);

                    // The nonlinear model and the influence-line input both use only the governing
                    // vertical combination. The influence-line beam runs from 0 to the section
                    // length.
                    var in_NelinModelFactory = new NelinModelFactory(loadCombinationSet[govVertLoadCombination], startLeft, endLeft, e_Cutted_Ratio, 0.18, 0.0, jointSection.Length);
                    var in_InfLinesInput = new Input();
                    in_InfLinesInput.StartPoint = 0.0;
                    in_InfLinesInput.EndPoint = jointSection.Length;
                    PopulateInfLinesInput(loadCombinationSet[govVertLoadCombination], ref in_InfLinesInput);

                    switch (projectPosition.InstallationType)
                    {
                        // Optimization through reaction force calculation 
                        case InstallationType.PlateToPlate:
                        case InstallationType.WallToEndOfWall:
                            // Joints between plates or at wall ends can use variable spacing, a
                            // fixed user spacing, or the load-driven equal layout.
                            if (jointSection.DowelConnection.IsDowelElementSpacingVariable)
                            {
                                dowelPositionsCalculated_vertLoad = FindVariableDowelPositions(jointSection, in_NelinModelFactory, in_InfLinesInput, dowelVertSteelResistance, out isMinDistUnderrun);
                            }
                            else if (jointSection.DowelConnection.ConstantDowelElementSpacingType == ConstantDowelElementSpacingType.CustomFixedValue)
                            {
                                dowelPositionsCalculated_vertLoad = CalculateConstantSpacing(jointSection, jointSection.DowelConnection.CustomDowelElementSpacing, MinSideEdgeDistDowel, out isMinDistUnderrun);
                            }
                            else
                            {
                                dowelPositionsCalculated_vertLoad = GetEqualDowelCenterDist(jointSection, in_NelinModelFactory, in_InfLinesInput, dowelVertSteelResistance, out isMinDistUnderrun);
                            }
                            break;
                        case InstallationType.WallToFaceOfWall:
                        case InstallationType.PlateToWall:
                        case InstallationType.PlateToGirder:
                            //  evenly distributed dowels via requirements
                            if (jointSection.DowelConnection.ConstantDowelElementSpacingType == ConstantDowelElementSpacingType.CustomFixedValue)
                            {
                                // Wall, face-of-wall and girder joints use a fixed spacing whose
                                // edge distance is half the smaller of the two dowel edge
                                // distances, with and without acoustic box.
                                dowelPositionsCalculated_vertLoad = CalculateConstantSpacing(jointSection, jointSection.DowelConnection.CustomDowelElementSpacing, Math.Min(CalculationService.ComputeDowelEdgeDistance(dowel, true), CalculationService.ComputeDowelEdgeDistance(dowel, false)) / 2.0, out isMinDistUnderrun);
                            }
                            else
                            {
                                // The resistance is multiplied by the number of rows, so the count
                                // is per position across all rows. Example: 2 rows at 20 give 40
                                // per position.
                                dowelPositionsCalculated_vertLoad = FindEqualDowelPositionsForWall(totVertJointLoad[govVertLoadCombination], dowelVertSteelResistance * Convert.ToDouble(jointSection.DowelConnection.DowelElementRows), out isMinDistUnderrun);
                            }
                            break;
                    }


                    // Either an underrun or a null list counts as failure; the element result is
                    // marked and no positions are written.
                    if (isMinDistUnderrun || dowelPositionsCalculated_vertLoad == null)
                    {
                        // positioning failed
                        elementResult.State = ElementResultState.DowelPlacementFailed;
                        return null;
                    }
                }


                // Choose how to calculate local forces at the dowels. Equivalent load above joint OR Equivalent reaction forces at nearby slabs or walls
                switch (projectPosition.InstallationType)
                {
                    case InstallationType.PlateToPlate:
                    case InstallationType.WallToEndOfWall:
                        // Plates and wall ends take their dowel loads from the support reactions
                        // of each combination.
                        Calculate_LoadsAndPositionsOnDowels(dowelPositionsCalculated_vertLoad, elementResult, loadCombinationSet, loadCombinationResults, jointSection, dowel, slabHeightOffset, areDowelPosProvided);
                        break;
                    case InstallationType.WallToFaceOfWall:
                    case InstallationType.PlateToWall:
                    case InstallationType.PlateToGirder:
                        // Wall-type joints split the total vertical load of each combination
                        // equally among all dowels in all rows.
                        Calculate_VertLoadsForWallToWallPositions(projectPosition, dowelPositionsCalculated_vertLoad, elementResult, loadCombinationSet, loadCombinationResults, jointSection, totVertJointLoad, dowelVertSteelResistance, areDowelPosProvided);
                        break;
                }

                // Returns every non-horizontal position of the element result, including those
                // added just now.
                return GetVerticalDowelElements();
            }

            return null;
        }
        #endregion

        #region PRIVATE_METHODS      

        /// <summary>
        /// Gets the index range of the elements a point load is distributed on.
        /// </summary>
        /// <param name="number">Index of the loaded element.</param>
        /// <param name="isLooped">If set to <c>true</c> the range is extended by one element.</param>
        private void CheckIsIntegerValue(int number, bool isLooped, out int firstIndex, out int lastIndex, out int outputValue)
        {
            // The tolerance is 0.1 % of 10000 segments, which is 10. A point load is spread over
            // about 2 × 10 segments around its segment.
            var tolerance = Convert.ToInt32(0.001 * Convert.ToDouble(10000u));
            var extension = isLooped ? 1 : 0;

            // Example for an interior segment 500: looped gives 490 to 510 (21 segments), not
            // looped gives 490 to 509 (20 segments).
            if (number + 1 <= 10000 - tolerance)            // + 1 because in Cpp Models element values there will be added 1
            {
                if (number >= tolerance)
                {
                    firstIndex = number - tolerance;
                    lastIndex = number + tolerance - 1 + extension;
                }
                else
                {
                    // Near the start the window is pinned at 0. For example, segment 5 looped
                    // gives 0 to 21, which is 22 segments.
                    firstIndex = 0;
                    lastIndex = firstIndex + (2 * tolerance + extension);
                }
            }
            else
            {
                // Near the end the window is pinned at the last segment 9999. For example, looped
                // gives 9978 to 9999.
                lastIndex = Convert.ToInt32(9999u);
                firstIndex = lastIndex - (2 * tolerance + extension);
            }

            // The count of segments in the window, by which the point load is divided.
            outputValue = lastIndex - firstIndex + 1;                        // outputValue is the inkrement (tick-width in vector)
        }

        /// <summary>
        /// Checks if the position is within boundaries.
        /// </summary>
        /// <returns><c>true</c>, if is within boundaries was checked, <c>false</c> otherwise.</returns>
        /// <param name="posStart">Position start.</param>
        /// <param name="posEnd">Position end.</param>
        /// <param name="pos2check">Position to check.</param>
        private bool CheckIsWithinBoundaries(double posStart, double posEnd, double pos2check)
        {
            // Both bounds are excluded, so a position exactly on a bound matches neither
            // neighbouring segment; callers test that case separately.
            return posStart < pos2check && posEnd > pos2check;
        }

        /// <summary>
        /// Creates the segments for an axis with 10 000 positions.
        /// </summary>
        /// <returns>The segments.</returns>
        private List<double> CreateSegments()
        {
            var lst = new List<double>();

            for (var i = 0; i < 10001; i++)
            {
                // Divides the section into 10000 equal parts. For example, length 5000 gives
                // bounds every 0.5 from 0 to 5000.
                lst.Add(((double)i / 10000) * JointSectionLength);
            }

            return lst;
        }

        /// <summary>
        /// Creates the load segments.
        /// </summary>
        /// <returns>The load segments.</returns>
        /// <param name="loadCombinationSet">Load combination set.</param>
        private List<double> CreateLoadSegments(List<LoadCombination> loadCombinationSet)
        {
            // The width of one segment. Uniform and line load values are multiplied by it, which
            // turns a load per length into a load per segment.
            double wide = (SegmentBounds[1] - SegmentBounds[0]);

            var lst = new List<double>();

            // Each entry collects the absolute load of segment j from every combination in the
            // list.
            for (var i = 0; i < 10000; i++)
            {
                lst.Add(0);
            }

            var firstIndexLoopedElement = 0;
            var lastIndexLoopedElement = 0;
            var totalLoopedElements = 0;
            var dummyLoopLoad = (double)0;


            // looped is true for every combination here, so point loads are spread over a window
            // of segments instead of a single segment.
            var looped = true;
            foreach (var i in loadCombinationSet)
            {
                if (i is PointLoadCombination)
                {
                    for (var j = 0; j < 10000; j++)
                    {
                        // A point load strictly inside segment j is spread evenly over the looped
                        // window. Example: 21 kN at segment 500 adds 1 kN to each of segments 490
                        // to 510.
                        if (CheckIsWithinBoundaries(SegmentBounds[j], SegmentBounds[j + 1], ((PointLoadCombination)i).KeyLoadPoint.Position))
                        {
                            if (looped)
                            {
                                CheckIsIntegerValue(j, true, out firstIndexLoopedElement, out lastIndexLoopedElement, out totalLoopedElements);
                                dummyLoopLoad = System.Math.Abs(((PointLoadCombination)i).KeyLoadPoint.Value / Convert.ToDouble(totalLoopedElements));

                                for (var k = firstIndexLoopedElement; k <= lastIndexLoopedElement; k++)
                                {
                                    lst[k] += dummyLoopLoad;
                                }
                            }
                            else
                            {
                                lst[j] += System.Math.Abs(((PointLoadCombination)i).KeyLoadPoint.Value);
                            }

                        }
                        else if (SegmentBounds[j] == ((PointLoadCombination)i).KeyLoadPoint.Position)
                        {

                            if (looped)
                            {
                                // A point load exactly on bound j uses the window without
                                // extension. A load of 20 then adds 1 to each of 20 segments.
                                CheckIsIntegerValue(j, false, out firstIndexLoopedElement, out lastIndexLoopedElement, out totalLoopedElements);
                                dummyLoopLoad = System.Math.Abs(((PointLoadCombination)i).KeyLoadPoint.Value / Convert.ToDouble(totalLoopedElements));

                                for (var k = firstIndexLoopedElement; k <= lastIndexLoopedElement; k++)
                                {
                                    lst[k] += dummyLoopLoad;
                                }
                            }
                            else if (SegmentBounds[j] == ((PointLoadCombination)i).KeyLoadPoint.Position)
                            {
                                if (j == 0 || j == 9999)
                                {
                                    lst[j] += System.Math.Abs(((PointLoadCombination)i).KeyLoadPoint.Value);
                                }
                                else
                                {
                                    lst[j - 1] += System.Math.Abs(((PointLoadCombination)i).KeyLoadPoint.Value) / 2;
                                    lst[j] += System.Math.Abs(((PointLoadCombination)i).KeyLoadPoint.Value) / 2;
                                }
                            }
                        }
                    }
                }

                if (i is UniformLoadCombination)
                {
                    var firstIndex = 0;
                    var lastIndex = 0;
                    // Finds the segment holding the first key point and the index just past the
                    // segment holding the second one. Both stay 0 if the points are not found, in
                    // which case no load is added.
                    for (var j = 0; j < 10000; j++)
                    {
                        if (CheckIsWithinBoundaries(SegmentBounds[j], SegmentBounds[j + 1], ((UniformLoadCombination)i).FirstKeyLoadPoint.Position))
                        {
                            firstIndex = j;
                        }
                        else if (SegmentBounds[j] == ((UniformLoadCombination)i).FirstKeyLoadPoint.Position)
                        {
                            firstIndex = j;
                        }

                        if (CheckIsWithinBoundaries(SegmentBounds[j], SegmentBounds[j + 1], ((UniformLoadCombination)i).SecondKeyLoadPoint.Position))
                        {
                            lastIndex = j + 1;
                            break;
                        }
                        else if (SegmentBounds[j + 1] == ((UniformLoadCombination)i).SecondKeyLoadPoint.Position)
                        {
                            lastIndex = j + 1;
                            break;
                        }
                    }

                    // Only the first key value is used, spread as constant load per segment.
                    // Example: points 1000 and 2000 on length 4000 cover segments 2500 to 4999,
                    // each getting |q| × 0.4.
                    var loadDiff = System.Math.Abs(((UniformLoadCombination)i).FirstKeyLoadPoint.Value) * wide;

                    for (var j = firstIndex; j < lastIndex; j++)
                    {
                        lst[j] += loadDiff;
                    }
                }

                // Each pair of neighbouring key points is handled as one piece, located the same
                // way as a uniform load.
                if (i is LineLoadCombination)
                {
                    for (var j = 0; j < ((LineLoadCombination)i).KeyLoadPoints.Count - 1; j++)
                    {
                        var firstIndex = 0;
                        var lastIndex = 0;
                        for (var k = 0; k < 10000; k++)
                        {
                            if (CheckIsWithinBoundaries(SegmentBounds[k], SegmentBounds[k + 1], ((LineLoadCombination)i).KeyLoadPoints[j].Position))
                            {
                                firstIndex = k;
                            }
                            else if (SegmentBounds[k] == ((LineLoadCombination)i).KeyLoadPoints[j].Position)
                            {
                                firstIndex = k;
                            }

                            if (CheckIsWithinBoundaries(SegmentBounds[k], SegmentBounds[k + 1], ((LineLoadCombination)i).KeyLoadPoints[j + 1].Position))
                            {
                                lastIndex = k + 1;
                                break;
                            }
                            else if (SegmentBounds[k + 1] == ((LineLoadCombination)i).KeyLoadPoints[j + 1].Position)
                            {
                                lastIndex = k + 1;
                                break;
                            }
                        }

                        var loadDiff = System.Math.Abs(((LineLoadCombination)i).KeyLoadPoints[j + 1].Value) - System.Math.Abs(((LineLoadCombination)i).KeyLoadPoints[j].Value);
                        var firstLoad = System.Math.Abs(((LineLoadCombination)i).KeyLoadPoints[j].Value);

                        for (var k = firstIndex; k < lastIndex; k++)
                        {
                            // The load rises linearly across the piece, sampled at (k − first +
                            // 1)/(last − first + 1). Over 10 segments from 2 to 4, the first
                            // segment gets (2 + 2/11) × width.
                            var globalLoad = (firstLoad + loadDiff * (((double)(k - firstIndex + 1)) / ((double)(lastIndex - firstIndex + 1)))) * wide;
                            lst[k] += globalLoad;
                        }
                    }
                }
            }

            return lst;
        }

        /// <summary>
        /// Gets the array with the dowel connection sections, ordered by start position.
        /// </summary>
        /// <returns>The array FaceOfWall.</returns>
        private List<List<double>> CreatePositionArray_FaceOfWall(ExpansionJointSection jointSection)
        {
            // Each dowel connection section becomes a From/To pair, so the helper methods below
            // can index ends as [0] and [1].
            var result = new List<List<double>>();
            foreach (var i in jointSection.DowelConnection.Sections)
            {
                result.Add(new List<double> { i.From, i.To });
            }

            // Sorted by start so neighbouring entries are neighbouring sections along the joint.
            result = result.OrderBy(o => o[0]).ToList();
            return result;
        }

        /// <summary>
        /// Gets the array with bounds at face of wall.
        /// </summary>
        /// <returns>The bounds at face of wall.</returns>
        private List<double> GetBounds_FaceOfWall(List<List<double>> positionArray, double minSideEdgeDist, double minVertDowelSpacing)
        {
            // Returns one bound per section edge, one more than the section count: the room a
            // dowel must keep from that edge. A section starting at 0 needs the full edge
            // distance; otherwise only the part of the edge distance that the free length before
            // it does not cover.
            List<double> bounds_FaceOfWall = new List<double>();
            if (positionArray[0][0] == 0)
                bounds_FaceOfWall.Add(minSideEdgeDist);
            else if (positionArray.Count == 1)
                bounds_FaceOfWall.Add(Math.Max(minSideEdgeDist - positionArray[0][0], 0));
            else if (positionArray.Count > 1)
                bounds_FaceOfWall.Add(Math.Max(minSideEdgeDist - positionArray[0][0], 0));

            for (var i = 0; i < positionArray.Count - 1; i++)
            {
                // Where two sections are closer than the minimum spacing, each side must give up
                // half the shortfall. A gap of 100 with a spacing of 200 needs 50 on each side.
                if (positionArray[i + 1][0] - positionArray[i][1] < minVertDowelSpacing)
                {
                    bounds_FaceOfWall.Add(((minVertDowelSpacing - (positionArray[i + 1][0] - positionArray[i][1])) / 2));
                }
                else
                {
                    bounds_FaceOfWall.Add(0);
                }
            }

            // The end of the last section is handled like the start of the first, measured from
            // JointSectionLength.
            if (positionArray[positionArray.Count - 1][1] == JointSectionLength)
                bounds_FaceOfWall.Add(minSideEdgeDist);
            else if (positionArray.Count == 1)
                bounds_FaceOfWall.Add(Math.Max(minSideEdgeDist - (JointSectionLength - positionArray[0][1]), 0));
            else if (positionArray.Count > 1)
                bounds_FaceOfWall.Add(Math.Max(minSideEdgeDist - (JointSectionLength - positionArray[positionArray.Count - 1][1]), 0));

            return bounds_FaceOfWall;
        }

        /// <summary>
        /// Gets the weights at face of wall.
        /// </summary>
        /// <returns>The weights at face of wall.</returns>
        private List<int> GetWeights_FaceOfWall(List<List<double>> positionArray, List<double> bounds_FaceOfWall, double minVertDowelSpacing, out bool isNotHorLoadable)
        {
            isNotHorLoadable = false;                               // default
            var weights_FaceOfWall = new List<int>();
            for (var i = 0; i < positionArray.Count; i++)
            {
                // Counts how many dowels fit in section i: the two edge bounds plus one spacing
                // per further dowel must stay within the section length. Example: bounds 100 and
                // 50, spacing 200 and length 1000 fit 150, 350, 550, 750, 950, which is 5 dowels.
                double w = bounds_FaceOfWall[i] + bounds_FaceOfWall[i + 1];
                var weight = 0;
                while (w <= positionArray[i][1] - positionArray[i][0])
                {
                    weight++;
                    w += minVertDowelSpacing;
                };

                weights_FaceOfWall.Add(weight);
            }
            // Fewer than two dowels over all sections is reported through the out flag; callers
            // treat it as a minimum distance underrun.
            if ((weights_FaceOfWall.Sum()) < 2)               // to prevent non loadable dowels which are to close to the edge  of Joint
            {
                isNotHorLoadable = true;
            };

            return weights_FaceOfWall;
        }

        /// <summary>
        /// Calculates the dowel positions for a variable dowel spacing by splitting the spacing at the most loaded dowel.
        /// </summary>
        /// <returns>The dowel positions.</returns>
        private List<double> FindVariableDowelPositions(ExpansionJointSection jointSection, NelinModelFactory in_NelinModelFactory, Input in_InfLinesInput, double dowelVertSteelResistance, out bool isMinDistUnderrun)
        {
            isMinDistUnderrun = false;
            var dowelPositions = new List<double>();

            var calcService = new torronia.InfluenceLines.Calc.CalculationService();
            var positionArray = CreatePositionArray_FaceOfWall(jointSection);

            // initial spacings per section
            var spacings = new List<List<double>>();
            for (var i = 0; i < positionArray.Count; i++)
            {
                // Each section starts with the count needed at maximum spacing, at least 2, spaced
                // evenly. Example: section 0 to 3000 with a maximum of 1000 gives three spacings
                // of 1000.
                var dowelAmount = Math.Max(GetDowelCountAtMaxSpacing(positionArray[i][1] - positionArray[i][0]), 2);
                var spacing = (positionArray[i][1] - positionArray[i][0]) / Convert.ToDouble(dowelAmount);
                spacings.Add(new List<double>());
                for (var j = 0; j < dowelAmount; j++)
                {
                    spacings[i].Add(spacing);
                }
            }

            while (true)
            {
                dowelPositions = new List<double>();
                for (var i = 0; i < spacings.Count; i++)
                {
                    var position = positionArray[i][0];
                    for (var j = 0; j < spacings[i].Count; j++)
                    {
                        // Each dowel sits in the middle of its own spacing, so spacings 1000,
                        // 1000, 1000 give dowels at 500, 1500 and 2500 from the section start.
                        dowelPositions.Add(position + spacings[i][j] / 2);
                        position += spacings[i][j];
                    }
                }

                in_InfLinesInput.ClearAllConstraints();
                for (var j = 0; j < dowelPositions.Count; j++)
                {
                    in_InfLinesInput.AddConstraint(dowelPositions[j]);
                }

                var limitResult = calcService.Calculate(in_InfLinesInput);
                var reactions = new List<double>();
                for (var j = 0; j < dowelPositions.Count; j++)
                {
                    reactions.Add(limitResult.GetReaction(dowelPositions[j]));
                }

                // The loop stops once no reaction exceeds the resistance; only the largest
                // reaction is checked.
                if (reactions.Max() <= dowelVertSteelResistance)
                {
                    break;
                }

                var maxValueIdx = -1;
                var maxValue = double.NegativeInfinity;
                for (var j = 0; j < reactions.Count; j++)
                {
                    if (reactions[j] > maxValue)
                    {
                        maxValue = reactions[j];
                        maxValueIdx = j;
                    }
                }

                // find the section and the local index of the most loaded dowel
                var dowelCount = 0;
                // Maps the global index of the most loaded dowel to its section and its index
                // inside that section, using the running dowel count per section.
                var localIdx = -1;
                var sectionIdx = -1;
                for (var j = 0; j < spacings.Count; j++)
                {
                    var sectionStart = dowelCount;
                    dowelCount += spacings[j].Count;
                    if (maxValueIdx < dowelCount)
                    {
                        localIdx = maxValueIdx - sectionStart;
                        sectionIdx = j;
                        break;
                    }
                }

                // Splits the spacing of the most loaded dowel, which adds one dowel. A null result
                // means the split would break the minimum spacing, and the whole layout fails.
                var splitSpacings = SplitSpacing(spacings[sectionIdx], localIdx, out isMinDistUnderrun);
                if (splitSpacings == null)
                {
                    break;
                }

                spacings[sectionIdx] = new List<double>(splitSpacings);
            }

            if (isMinDistUnderrun)
            {
                return null;
            }

            return dowelPositions;
        }

        /// <summary>
        /// Splits the spacing at the given index. If the half spacing underruns the minimum spacing, the spacing is merged with its neighbour and split into three.
        /// </summary>
        /// <returns>The new spacings.</returns>
        private List<double> SplitSpacing(List<double> spacings, int index, out bool isMinDistUnderrun)
        {
            isMinDistUnderrun = false;
            var result = new List<double>(spacings);
            var spacing = spacings[index];

            // Halving works while half the spacing is at least MinVertDowelSpacing. Example: 500
            // becomes 250 and 250 when the minimum is 200.
            if (spacing / 2 < MinVertDowelSpacing)
            {
                // A lone spacing has no neighbour to merge with, so placement fails.
                if (spacings.Count < 2)
                {
                    isMinDistUnderrun = true;
                    return null;
                }

                // End spacings merge with their only neighbour; inner ones merge with the larger
                // neighbour, and on a tie with the right one.
                var neighbourIdx = -1;
                if (index == 0)
                {
                    neighbourIdx = 1;
                }
                else if (index == spacings.Count - 1)
                {
                    neighbourIdx = spacings.Count - 2;
                }
                else if (spacings[index - 1] > spacings[index + 1])
                {
                    neighbourIdx = index - 1;
                }
                else
                {
                    neighbourIdx = index + 1;
                }

                // Two spacings become three equal ones. Example: 300 and 500 with a minimum of 200
                // give 266.7 three times. If a third is below the minimum, placement fails.
                var combinedSpacing = spacings[index] + spacings[neighbourIdx];
                var newSpacings = new List<double> { combinedSpacing / 3, combinedSpacing / 3, combinedSpacing / 3 };
                if (combinedSpacing / 3 < MinVertDowelSpacing)
                {
                    isMinDistUnderrun = true;
                    return null;
                }

                // The larger index is removed first, so the smaller index still points at the
                // right entry.
                result.RemoveAt(Math.Max(index, neighbourIdx));
                result.RemoveAt(Math.Min(index, neighbourIdx));
                result.InsertRange(Math.Min(index, neighbourIdx), newSpacings);
            }
            else
            {
                var newSpacings = new List<double> { spacing / 2, spacing / 2 };
                result.RemoveAt(index);
                result.InsertRange(index, newSpacings);
            }

            return result;
        }

        /// <summary>
        /// Gets the equal dowel center dist.
        /// </summary>
        /// <returns>The equal dowel center dist.</returns>
        private List<double> GetEqualDowelCenterDist(ExpansionJointSection jointSection, NelinModelFactory in_NelinModelFactory, Input in_InfLinesInput, double dowelVertSteelResistance, out bool isMinDistUnderrun)
        {
            // Computes equal-spacing dowel positions per section. The count per section follows
            // the loads in its area and grows until the reactions meet the resistance or no
            // section has spare capacity.
            isMinDistUnderrun = false;

            //Calculation
            var calcService = new torronia.InfluenceLines.Calc.CalculationService();
            // Get PositionArray with Cutted dowels          
            var positionArray = CreatePositionArray_FaceOfWall(jointSection);

            // Get Bounds from PositionArray
            var bounds = GetBounds_FaceOfWall(positionArray, MinSideEdgeDistDowel, MinVertDowelSpacing);

            // Get maximum Weights from PositionArray
            var weights = GetWeights_FaceOfWall(positionArray, bounds, MinVertDowelSpacing, out isMinDistUnderrun);
            // Underrun here means all sections together hold fewer than two dowels.
            if (isMinDistUnderrun)
            {
                return null;
            }

            // weights keeps the most dowels each section can hold, while temp_weights starts with
            // the count needed at maximum spacing and is raised later.
            var temp_weights = new List<int>();
            for (var i = 0; i < weights.Count; i++)
            {
                temp_weights.Add(GetDowelCountAtMaxSpacing(positionArray[i][1] - positionArray[i][0]));
            }

            // at least two dowels
            if (temp_weights.Sum() < 2)
            {
                // Fewer than two dowels in total: up to two passes add one dowel to each section
                // that can hold any, until two are missing no more.
                var missingDowels = 2 - temp_weights.Sum();
                var isCompleted = false;
                for (var i = 0; i < 2; i++)
                {
                    for (var j = 0; j < weights.Count; j++)
                    {
                        if (weights[j] > 0)
                        {
                            temp_weights[j] += 1;
                            missingDowels--;
                        }

                        if (missingDowels == 0)
                        {
                            isCompleted = true;
                            break;
                        }
                    }

                    if (isCompleted)
                    {
                        break;
                    }
                }
            }

            // load areas of the sections
            var loadAreas = new List<List<double>>();
            // A single section carries load over its own From/To range. With several sections, the
            // joint is split at the middle of each gap between sections, with 0 and the section
            // length as the outer borders.
            if (positionArray.Count == 1)
            {
                loadAreas.Add(new List<double>(positionArray[0]));
            }
            else
            {
                var borders = new List<double>();
                borders.Add(0);
                for (var i = 0; i < positionArray.Count - 1; i++)
                {
                    borders.Add((positionArray[i][1] + positionArray[i + 1][0]) / 2);
                }
                borders.Add(JointSectionLength);

                for (var i = 0; i < borders.Count - 1; i++)
                {
                    loadAreas.Add(new List<double> { borders[i], borders[i + 1] });
                }
            }

            // required dowels by the loads in the areas
            for (var i = 0; i < loadAreas.Count; i++)
            {
                var areaLoad = 0.0;
                for (var j = 0; j < LoadSegments.Count; j++)
                {
                    // Only load segments lying completely inside the area count; a segment
                    // crossing a border adds to neither area.
                    if (SegmentBounds[j] >= loadAreas[i][0] && SegmentBounds[j + 1] <= loadAreas[i][1])
                    {
                        areaLoad += LoadSegments[j];
                    }
                }

                if (areaLoad != 0)
                {
                    // The count rises to the load of the area divided by the resistance, rounded
                    // up. Example: 95/20 needs 5 dowels. If that exceeds the capacity of the
                    // section, placement fails.
                    temp_weights[i] = Math.Max(Convert.ToInt32(Math.Ceiling(areaLoad / dowelVertSteelResistance)), temp_weights[i]);
                    if (temp_weights[i] > weights[i])
                    {
                        isMinDistUnderrun = true;
                        return null;
                    }
                }
            }

            List<double> dowelPositions;
            List<double> positions;
            while (true)
            {
                dowelPositions = new List<double>();
                for (var i = 0; i < temp_weights.Count; i++)
                {
                    // Sections without dowels are skipped. The others start from an equal share of
                    // their length, with half a share before the first dowel and after the last
                    // one.
                    if (temp_weights[i] == 0)
                        continue;

                    // get all available mm
                    var rest = (positionArray[i][1] - positionArray[i][0]) / Convert.ToDouble(temp_weights[i]);

                    // prepare split of all Mms
                    var posFirst = rest / 2;
                    var posLast = rest / 2;

                    // ends split for mm-bound compliance
                    if (i != 0)
                        posFirst -= System.Math.Min((positionArray[i][0] - positionArray[i - 1][1]) / 2, posFirst);
                    else
                    {
                        // In the first section with several dowels, the first offset is reduced by
                        // the section's own start distance, which moves that dowel toward the
                        // joint start. For example, a start of 100 turns 500 into 400.
                        if (temp_weights[i] > 1)
                            posFirst = System.Math.Max(posFirst - positionArray[i][0], 0);
                    }

                    // The end offset is reduced by half the gap to the next section, or in the
                    // last section by the distance to the joint end.
                    if (i != (temp_weights.Count - 1))
                        posLast -= System.Math.Min((positionArray[i + 1][0] - positionArray[i][1]) / 2, posLast);
                    else
                    {
                        if (temp_weights[i] > 1)
                            posLast = System.Math.Max(posLast - (JointSectionLength - positionArray[i][1]), 0);
                    }

                    // final mm-split within dowel-positions
                    var rest2 = 0.0;
                    if (temp_weights[i] > 1)
                    {
                        rest2 = (positionArray[i][1] - positionArray[i][0] - (posFirst + posLast)) / Convert.ToDouble(temp_weights[i] - 1);

                        // If the inner spacing exceeds the maximum, it is capped and the surplus
                        // moves into the first offset. Example: section 0 to 3000 with 3 dowels
                        // and a maximum of 800 gives 900, 1700 and 2500.
                        if (rest2 > MaxVertDowelSpacing)
                        {
                            var tmpM = Convert.ToDouble(temp_weights[i] - 1) * (rest2 - MaxVertDowelSpacing);
                            if (posFirst == System.Math.Min(posFirst, posLast))
                                posFirst += tmpM;
                            var elseTmp = (positionArray[i][1] - positionArray[i][0]) - (Convert.ToDouble(temp_weights[i] - 1) * rest2 + posFirst);
                            if (elseTmp > MaxVertDowelSpacing / 2)
                                posFirst += elseTmp - MaxVertDowelSpacing / 2;

                            rest2 = MaxVertDowelSpacing;
                        }
                    }
                    else
                    {
                        // A single dowel is shifted by half the difference of the two offsets.
                        // Example: length 1000 with offsets 400 and 500 gives 450.
                        if (posFirst != posLast)
                        {
                            posFirst = 0.5 * (positionArray[i][1] - positionArray[i][0]) + 0.5 * (posFirst - posLast);
                        }
                    }

                    // sum up all spacings
                    var posStore = new List<double>();
                    posStore.Add(posFirst);
                    for (var j = 1; j < temp_weights[i]; j++)
                    {
                        posStore.Add(posStore[j - 1] + rest2);
                    }

                    for (var j = 0; j < posStore.Count; j++)
                    {
                        dowelPositions.Add(positionArray[i][0] + posStore[j]);
                    }
                }

                // Mandatory with NonLinear Positions
                in_InfLinesInput.ClearAllConstraints();
                // Supports are reset to the current dowels before each calculation, since the
                // input object is shared.
                for (var j = 0; j < dowelPositions.Count; j++)
                {
                    in_InfLinesInput.AddConstraint(dowelPositions[j]);
                }

                var limitResult = calcService.Calculate(in_InfLinesInput);
                positions = new List<double>();
                foreach (var j in dowelPositions)
                {
                    positions.Add(limitResult.GetReaction(j));
                }

                var maxSlopeValueIdx = -1;
                var maxSlopeValue = double.NegativeInfinity;
                for (var j = 0; j < positions.Count; j++)
                {
                    if (positions[j] > maxSlopeValue)
                    {
                        maxSlopeValue = positions[j];
                        maxSlopeValueIdx = j;
                    }
                }

                // update split lists
                var indexPositions = new List<int>();
                // Prefix sums of the dowel counts, so section j owns global indices from
                // indexPositions[j] up to indexPositions[j + 1].
                indexPositions.Add(0);
                var summation = 0;
                foreach (var j in temp_weights)
                {
                    summation += j;
                    indexPositions.Add(summation);
                }

                var indexKandidates = new List<int>();
                var weightedMaxValues = new List<double>();
                // Records the largest reaction in each section; these values pick which section
                // gets an extra dowel when the loaded one is full.
                for (var j = 0; j < indexPositions.Count - 1; j++)
                {
                    indexKandidates.Add(-1);
                    weightedMaxValues.Add(double.NegativeInfinity);
                    for (var k = 0; k < positions.Count; k++)
                    {
                        if (k >= indexPositions[j] && k < indexPositions[j + 1])
                        {
                            if (weightedMaxValues[j] < positions[k])
                            {
                                weightedMaxValues[j] = positions[k];
                                indexKandidates[j] = k;
                            }
                        }
                    }
                }

                // after end of linear optimization
                if (maxSlopeValue <= dowelVertSteelResistance)
                {
                    break;
                }

                // increase number of dowels by one
                var updateIndex = -1;
                // Finds the section of the most loaded dowel. The && stops before indexPositions[j
                // + 1] at the last entry, because no index reaches the total.
                for (var j = 0; j < indexPositions.Count; j++)
                {
                    if (maxSlopeValueIdx >= indexPositions[j] && maxSlopeValueIdx < indexPositions[j + 1])
                    {
                        updateIndex = j;
                    }
                }

                // One dowel is added to the section with the overloaded dowel if it still has
                // capacity.
                if (temp_weights[updateIndex] < weights[updateIndex])
                {
                    temp_weights[updateIndex] += 1;
                }
                else
                {
                    // Otherwise the dowel goes to the section with spare capacity whose largest
                    // reaction is highest. If no section has spare capacity, placement fails.
                    var maxValueIdx = -1;
                    var maxIncrementValue = double.MinValue;
                    for (var j = 0; j < weightedMaxValues.Count; j++)
                    {
                        if (temp_weights[j] < weights[j] && weightedMaxValues[j] > maxIncrementValue)
                        {
                            maxIncrementValue = weightedMaxValues[j];
                            maxValueIdx = j;
                        }
                    }

                    if (maxValueIdx == -1)
                    {
                        isMinDistUnderrun = true;
                        return null;
                    }
                    temp_weights[maxValueIdx] += 1;
                }
            } // end-of-while

            var kandidates = new List<double>(dowelPositions);
            var resultsOnKandidates = new List<double>(positions);

            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"TelvoZo\Fensanor\");

            // valid dowel solution
            var model = in_NelinModelFactory.CreateNelinModelForPositions(kandidates);
            // The accepted layout is cross-checked with the nonlinear model, using the same drift
            // test as FindOptimalVertDowelPositions.
            var result = LoadAndSolveModelFromFile(model, "_", "_", path);

            var loadsAtDowels = in_NelinModelFactory.GetResultLoadsAtDowels(result);

            double drift = 0.0;
            double averareLoads = loadsAtDowels.Average();
            for (int i = 0; i < resultsOnKandidates.Count; i++)
            {
                drift += resultsOnKandidates[i] - averareLoads;
            }

            drift /= resultsOnKandidates.Count;

            if (drift < 0.0001 * dowelVertSteelResistance)
                return kandidates;
            else
                return null;
        }

        /// <summary>
        /// Sets the constant distance between all dowels
        /// </summary>
        /// <returns>The constant spacing.</returns>
        /// <param name="jointSection">Joint section.</param>
        /// <param name="spacing">Spacing.</param>
        /// <param name="minEdgeDist">Minimum edge dist.</param>
        /// <param name="failure">If set to <c>true</c> failure.</param>
        private List<double> CalculateConstantSpacing(ExpansionJointSection jointSection, double spacing, double minEdgeDist, out bool failure)
        {
            failure = false;
            var result = new List<double>();

            // A fixed spacing below the minimum vertical spacing fails at once.
            if (spacing < MinVertDowelSpacing)
            {
                failure = true;
                return null;
            }

            // The bounds and capacities are computed with the fixed spacing in place of the
            // minimum spacing, so the capacity is the number of dowels at that spacing.
            var lst = CreatePositionArray_FaceOfWall(jointSection);
            var lst2 = GetBounds_FaceOfWall(lst, minEdgeDist, spacing);
            var lst3 = GetWeights_FaceOfWall(lst, lst2, spacing, out failure);
            if (failure)
            {
                return null;
            }

            for (var i = 0; i < lst.Count; i++)
            {
                var counts = new List<double>();
                // Centres the row of dowels in each section. Example: section 0 to 1000 with
                // spacing 300 and 3 dowels gives an offset of (1000 − 600)/2 = 200, so dowels at
                // 200, 500 and 800.
                var offset = (lst[i][1] - lst[i][0] - (Convert.ToDouble(lst3[i] - 1) * spacing)) / 2;
                counts.Add(offset);
                for (var j = 1; j < lst3[i]; j++)
                {
                    counts.Add(counts[j - 1] + spacing);
                }
                for (var j = 0; j < counts.Count; j++)
                {
                    result.Add(lst[i][0] + counts[j]);
                }
            }

            return result;
        }

        /// <summary>
        /// Calculates evenly distributed dowel positions for the required amount of dowels.
        /// </summary>
        /// <returns>The dowel positions.</returns>
        private List<double> CalculateDowelPositions(bool isHorizontal, double totalJointLoad, double steelResistance, int additionalDowelCount, out bool isMinDistUnderrun, bool ignoreMaxSpacing)
        {
            // The count is the load divided by the resistance, rounded up; horizontal placement
            // needs at least 1 dowel, vertical at least 2. additionalDowelCount is added
            // afterwards.
            var dowelAmount = Convert.ToInt32(Math.Ceiling(totalJointLoad / steelResistance));
            dowelAmount = isHorizontal ? Math.Max(1, dowelAmount) : Math.Max(2, dowelAmount);

            double maxSpacing;
            double minSpacing;
            double minEdgeDist;
            // Horizontal dowels have no maximum spacing and use the side edge distance. Vertical
            // ones use the vertical limits, and ignoreMaxSpacing removes the maximum.
            if (isHorizontal)
            {
                maxSpacing = double.PositiveInfinity;
                minSpacing = MinHorDowelSpacing;
                minEdgeDist = MinSideEdgeDistDowel;
            }
            else
            {
                maxSpacing = MaxVertDowelSpacing;
                if (ignoreMaxSpacing)
                {
                    maxSpacing = double.PositiveInfinity;
                }
                minSpacing = MinVertDowelSpacing;
                minEdgeDist = MinEdgeDistDowel;
            }

            dowelAmount += additionalDowelCount;
            isMinDistUnderrun = false;

            List<double> positions;
            while (true)
            {
                // The count is raised until the spacing is within the maximum. Example: length
                // 3000 with a maximum of 700 goes from 4 to 5 dowels at 600.
                var spacing = JointSectionLength / Convert.ToDouble(dowelAmount);
                while (spacing > maxSpacing)
                {
                    dowelAmount++;
                    spacing = JointSectionLength / Convert.ToDouble(dowelAmount);
                }

                positions = new List<double>();
                // Dowels sit at the centres of equal shares, for example 375, 1125, 1875 and 2625
                // for 4 dowels on 3000. Both half spacing against the edge and spacing against the
                // minimum are compared strictly.
                if (0.5 * spacing > minEdgeDist && spacing > minSpacing)
                {
                    for (var i = 0; i < dowelAmount; i++)
                    {
                        positions.Add((0.5 + Convert.ToDouble(i)) * spacing);
                    }
                    break;
                }

                // If the limits are not met, one dowel is removed and the flag reports that the
                // required count did not fit.
                isMinDistUnderrun = true;
                dowelAmount--;
            }

            return positions;
        }

        /// <summary>
        /// Checks if the vertical and horizontal dowels fit into the joint section.
        /// </summary>
        private bool CheckLimitations(List<ElementPosition> vertDowelPositions, List<double> horDowelPositions)
        {
            // Sums the minimum width of each dowel. The smallest spacing-minus-two-edges value
            // acts as a tolerance, for example 4 × 200 + 3 × 150 − 50 = 1200, and the result must
            // not exceed the section length.
            if (vertDowelPositions == null && horDowelPositions == null)
            {
                return false;
            }

            var requiredLength = 0.0;
            var tolerance = double.PositiveInfinity;
            if (vertDowelPositions != null)
            {
                requiredLength += vertDowelPositions.Count * MinVertDowelSpacing;
                tolerance = MinVertDowelSpacing - 2 * MinEdgeDistDowel;
            }

            if (horDowelPositions != null)
            {
                requiredLength += horDowelPositions.Count * MinHorDowelSpacing;
                tolerance = Math.Min(tolerance, MinHorDowelSpacing - 2 * MinSideEdgeDistDowel);
            }

            if (requiredLength - tolerance > JointSectionLength)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the load segments
        /// </summary>
        /// <returns>The load segments.</returns>
        /// <param name="loadCombinationSet">Load combination set.</param>
        private void PopulateInfLinesInput(List<LoadCombination> loadCombinationSet, ref Input infLinesInput)
        {
            // Adds the combinations to the influence-line input with their signed values, while
            // LoadSegments stores absolute values.
            for (var i = 0; i < loadCombinationSet.Count; i++)
            {
                if (loadCombinationSet[i] is PointLoadCombination)
                {
                    infLinesInput.AddPointLoad(new torronia.InfluenceLines.Calc.PointLoad(((PointLoadCombination)loadCombinationSet[i]).KeyLoadPoint.Position, ((PointLoadCombination)loadCombinationSet[i]).KeyLoadPoint.Value));
                }

                // A uniform load becomes a line load through its two key points, keeping both
                // values.
                if (loadCombinationSet[i] is UniformLoadCombination)
                {
                    var keyPoints = new List<torronia.InfluenceLines.Calc.PointLoad>();
                    keyPoints.Add(new torronia.InfluenceLines.Calc.PointLoad(((UniformLoadCombination)loadCombinationSet[i]).FirstKeyLoadPoint.Position, ((UniformLoadCombination)loadCombinationSet[i]).FirstKeyLoadPoint.Value));
                    keyPoints.Add(new torronia.InfluenceLines.Calc.PointLoad(((UniformLoadCombination)loadCombinationSet[i]).SecondKeyLoadPoint.Position, ((UniformLoadCombination)loadCombinationSet[i]).SecondKeyLoadPoint.Value));
                    infLinesInput.AddLineLoad(new torronia.InfluenceLines.Calc.LineLoad(keyPoints));
                }

                if (loadCombinationSet[i] is LineLoadCombination)
                {
                    var keyPoints = new List<torronia.InfluenceLines.Calc.PointLoad>();
                    for (var j = 0; j < ((LineLoadCombination)loadCombinationSet[i]).KeyLoadPoints.Count; j++)
                    {
                        keyPoints.Add(new torronia.InfluenceLines.Calc.PointLoad(((LineLoadCombination)loadCombinationSet[i]).KeyLoadPoints[j].Position, ((LineLoadCombination)loadCombinationSet[i]).KeyLoadPoints[j].Value));
                    }
                    infLinesInput.AddLineLoad(new torronia.InfluenceLines.Calc.LineLoad(keyPoints));
                }
            }
        }

        /// <summary>
        /// Adds an empty position result for every position to each load combination result.
        /// </summary>
        private void InitializeLoadCombinationResults(Dictionary<LoadCombinationType, List<LoadCombination>> loadCombinationSet, Dictionary<LoadCombinationType, LoadCombinationResult> loadCombinationResults, ElementResult elementResult)
        {
            // For each combination type in the set, the existing result object gets an empty
            // result for every current position and is attached again. A type missing from
            // loadCombinationResults throws KeyNotFoundException.
            elementResult.ClearLoadCombinationResults();
            foreach (var i in loadCombinationSet.Keys)
            {
                var dowelLoadCombination = loadCombinationResults[i];
                foreach (var j in elementResult.Positions)
                {
                    dowelLoadCombination.AddElementPositionResult(j, new ElementPositionResult());
                }

                elementResult.AddLoadCombinationResult(dowelLoadCombination);
            }
        }

        /// <summary>
        /// Allocates memory for the elements
        /// </summary>
        /// <param name="projectPosition">Project position.</param>
        /// <param name="positionsAreProvided">If set to <c>true</c> positions are provided.</param>
        /// <param name="elementResult">Element result.</param>
        /// <param name="jointSection">Joint section.</param>
        /// <param name="positions">Positions.</param>
        private void InitializeElementResultPosition(ProjectPosition projectPosition, bool positionsAreProvided, ElementResult elementResult, ExpansionJointSection jointSection, List<double> positions, out Dictionary<double, Dictionary<double, ElementPosition>> elemResults, out List<double> rowPositions)
        {
            // Groups dowels by row: the outer key is the row height Y and the inner key is X. A
            // repeated X within a row, or a repeated row height, makes Dictionary.Add throw.
            elemResults = new Dictionary<double, Dictionary<double, ElementPosition>>();
            rowPositions = new List<double>();
            if (positionsAreProvided)
            {
                var lst = new List<ElementPosition>();
                foreach (var i in elementResult.Positions)
                {
                    lst.Add(i);
                }

                // With given positions and one row, every position goes into the row of the first
                // position's Y.
                if (jointSection.DowelConnection.DowelElementRows == 1)
                {
                    var elemResult = new Dictionary<double, ElementPosition>();
                    rowPositions.Add(lst.FirstOrDefault().Y);
                    for (var i = 0; i < lst.Count; i++)
                    {
                        elemResult.Add(lst[i].X, lst[i]);
                    }

                    elemResults.Add(lst[0].Y, elemResult);
                    return;
                }

                // Several given rows are read as equal consecutive blocks. For example, 10
                // positions in 2 rows means the first 5 form row one and the next 5 row two.
                var dowelAmount = lst.Count / jointSection.DowelConnection.DowelElementRows;
                for (var i = 0; i < jointSection.DowelConnection.DowelElementRows; i++)
                {
                    var elemResult = new Dictionary<double, ElementPosition>();
                    var helpVar = i * dowelAmount;
                    var rowPosition = lst[helpVar].Y;
                    rowPositions.Add(rowPosition);
                    for (var j = 0; j < dowelAmount; j++)
                    {
                        elemResult.Add(lst[helpVar + j].X, lst[helpVar + j]);
                    }

                    elemResults.Add(rowPosition, elemResult);
                }
                return;
            }

            // For a wall end, the horizontal offset of the position shifts the row heights.
            var verticalOffset = 0.0;
            if (projectPosition is WallToEndOfWallPosition)
            {
                verticalOffset = ((WallToEndOfWallPosition)projectPosition).HorizontalOffset;
            }

            // New positions are created once per row height for every X, and then added to the
            // element result.
            rowPositions = GetDowelPositions(projectPosition, jointSection, jointSection.DowelConnection.DowelElementRows, jointSection.DowelConnection.DowelJointCenterlineOffset, verticalOffset);
            foreach (var i in rowPositions)
            {
                var elemResult = new Dictionary<double, ElementPosition>();
                for (var j = 0; j < positions.Count; j++)
                {
                    elemResult.Add(positions[j], new ElementPosition(positions[j], i, false));
                }

                elemResults.Add(i, elemResult);
            }
            foreach (var x in elemResults.Values)
            {
                foreach (var i in x.Values)
                {
                    elementResult.AddPosition(i);
                }
            }
        }

        /// <summary>
        /// Calculates the loads on the vertical dowels through reaction forces.
        /// </summary>
        /// <param name="vertDowelPositions">Vertical dowel positions.</param>
        /// <param name="positionsAreProvided">If set to <c>true</c> positions are provided.</param>
        private void Calculate_LoadsAndPositionsOnDowels(List<double> vertDowelPositions, ElementResult elementResult, Dictionary<LoadCombinationType, List<LoadCombination>> loadCombinationSet, Dictionary<LoadCombinationType, LoadCombinationResult> loadCombinationResults, ExpansionJointSection jointSection, DowelSystemElement dowel, double slabHeightOffset, bool positionsAreProvided)
        {
            // Positions are keyed by X, so the reactions below, read at each X, go to the matching
            // dowel.
            var elemResults = InitializeElementPositions(positionsAreProvided, elementResult, jointSection, slabHeightOffset, vertDowelPositions);

            foreach (var i in loadCombinationSet.Keys)
            {
                var dowelLoadCombination = loadCombinationResults[i];

                // Each combination gets its own influence-line input over the section, with loads
                // and supports at the dowels, so combinations do not share supports.
                var calcInput = new Input();
                calcInput.StartPoint = 0.0;
                calcInput.EndPoint = jointSection.Length;
                PopulateInfLinesInput(loadCombinationSet[i], ref calcInput);

                var calcService = new torronia.InfluenceLines.Calc.CalculationService();
                calcInput.ClearAllConstraints();
                foreach (var j in vertDowelPositions)
                {
                    calcInput.AddConstraint(j);
                }

                var limitResult = calcService.Calculate(calcInput);
                dowelLoadCombination.ClearPositionResults();                            // Important! Otherwise memory occupied increased!

                for (var j = 0; j < vertDowelPositions.Count; j++)
                {
                    var elemPosRes = new ElementPositionResult();

                    // The DynamicAmplitude combination stores its reaction as amplitude; every
                    // other combination stores it as vertical load.
                    if (i == LoadCombinationType.DynamicAmplitude)
                        elemPosRes.DynamicLoadAmplitude = limitResult.GetReaction(vertDowelPositions[j]);
                    else
                        elemPosRes.VerticalLoad = limitResult.GetReaction(vertDowelPositions[j]);

                    dowelLoadCombination.AddElementPositionResult(elemResults[vertDowelPositions[j]], elemPosRes);
                }
            }

            elementResult.ClearLoadCombinationResults();
            // If a Dynamic combination exists, its vertical loads and the DynamicAmplitude
            // amplitudes are paired per position into one result with id 1. Both result sets must
            // then hold every position.
            if (loadCombinationSet.Keys.Contains(LoadCombinationType.Dynamic))
            {
                var tmpResult = new DndLoadCombinationResult { LoadCombinationId = 1 };
                foreach (var i in elemResults.Values)
                {
                    var elemRes = new ElementPositionResult { VerticalLoad = loadCombinationResults[LoadCombinationType.Dynamic].GetElementPositionResult(i).VerticalLoad, DynamicLoadAmplitude = loadCombinationResults[LoadCombinationType.DynamicAmplitude].GetElementPositionResult(i).DynamicLoadAmplitude };      //Dnd --> dynamic and dynamic amplitude combination at once
                    tmpResult.AddElementPositionResult(i, elemRes);
                }
                elementResult.AddLoadCombinationResult(tmpResult);
            }
            else
            {
                // Otherwise every entry of loadCombinationResults is attached, including types
                // that are not in loadCombinationSet.
                foreach (var i in loadCombinationResults.Values)
                {
                    elementResult.AddLoadCombinationResult(i);
                }
            }
        }

        /// <summary>
        /// Gets the element co ordinate Y to plate
        /// </summary>
        /// <returns>The element co ordinate Y  depending on the plate.</returns>
        /// <param name="jointSection">Joint section.</param>
        /// <param name="plateOffset">Plate offset.</param>
        public static double GetElementCoorY_plate(ExpansionJointSection jointSection, double plateOffset)
        {
            double coorY;

            // The row sits at half the minimum joint thickness for this offset, less the
            // centreline offset of the dowel connection.
            var jointThickness = jointSection.GetMinimumJointThickness(plateOffset);
            if (plateOffset >= 0.0)
            {
                coorY = (jointThickness / 2.0) - jointSection.DowelConnection.DowelJointCenterlineOffset;
            }
            else
            {
                // A negative plate offset raises the row by its absolute value. Example: thickness
                // 200, offset −40 and centreline 10 give 100 + 40 − 10 = 130; an offset of +40
                // gives 90.
                coorY = (jointThickness / 2.0) + Math.Abs(plateOffset) - jointSection.DowelConnection.DowelJointCenterlineOffset; 
            }

            return coorY;
        }

        /// <summary>
        /// Sets the load on dowels
        /// </summary>
        /// <param name="loadPositions">Load positions.</param>
        /// <param name="elementResult">Element result.</param>
        /// <param name="loadCombinationSet">Load combination set.</param>
        /// <param name="loadCombinationResults">Load combination results.</param>
        /// <param name="jointSection">Joint section.</param>
        /// <param name="totHorJointLoad">Total horizontal joint load.</param>
        /// <param name="dowelSteelResistance">Dowel steel resistance.</param>
        /// <param name="slabHeightOffset">Slab height offset.</param>
        /// <param name="positionsAreProvided">If set to <c>true</c> positions are provided.</param>
        private void Calculate_LoadsOnHorDowels(List<double> loadPositions, ElementResult elementResult, Dictionary<LoadCombinationType, List<LoadCombination>> loadCombinationSet, Dictionary<LoadCombinationType, LoadCombinationResult> loadCombinationResults, ExpansionJointSection jointSection, Dictionary<LoadCombinationType, double> totHorJointLoad,
                                                 double dowelSteelResistance, double slabHeightOffset, bool positionsAreProvided)
        {
            var elemResults = new Dictionary<double, ElementPosition>();

            // creates the dowels
            if (positionsAreProvided)
            {
                foreach (var i in elementResult.Positions)
                {
                    if (i.IsHorizontalLoadDowel)
                    {
                        elemResults.Add(i.X, i);
                    }
                }
            }
            else
            {
                // New horizontal dowels sit at the same row height as vertical dowels on a plate.
                var height = GetElementCoorY_plate(jointSection, slabHeightOffset);
                foreach (var i in loadPositions)
                {
                    elemResults.Add(i, new ElementPosition(i, height, true));
                }

                foreach (var i in elemResults.Values)
                {
                    elementResult.AddPosition(i);
                }
            }

            // sets the load on each calc result
            foreach (var i in loadCombinationSet.Keys)
            {
                // The result object must exist for every combination type in the set, because
                // loads are added to it directly.
                LoadCombinationResult dowelLoadCombination = null;
                if (loadCombinationResults.ContainsKey(i))
                {
                    dowelLoadCombination = loadCombinationResults[i];
                }

                foreach (var j in loadPositions)
                {
                    // The horizontal load of each combination is shared equally. Example: 60 over
                    // 4 dowels gives 15 each.
                    var elemPosRes = new ElementPositionResult { HorizontalLoad = totHorJointLoad[i] / loadPositions.Count };
                    dowelLoadCombination.AddElementPositionResult(elemResults[j], elemPosRes);
                }

                loadCombinationResults[i] = dowelLoadCombination;
            }

            // Results are attached again in loadCombinationSet order after clearing, so only the
            // current combination types stay on the element result.
            elementResult.ClearLoadCombinationResults();
            foreach (var i in loadCombinationSet.Keys)
            {
                elementResult.AddLoadCombinationResult(loadCombinationResults[i]);
            }
        }

        #region NELIN_C#_INTEGRATION

        /// <summary>
        /// Loads the and solve model from file.
        /// </summary>
        /// <returns>The and solve model from file.</returns>
        /// <param name="model">Model.</param>
        /// <param name="filename">Filename.</param>
        /// <param name="folder">Folder.</param>
        /// <param name="path">Path.</param>
        private NelinResult LoadAndSolveModelFromFile(NelinModel model, string filename, string folder, string path)
        {
            // The result object is bound to the model and filled by RunNelinCalculation before it
            // is returned; the name and path arguments are not read here.
            var nelinResult = new NelinResult(model);
            RunNelinCalculation(model, nelinResult);

            return nelinResult;
        }

        /// <summary>
        /// Join blocks until the calculation thread ends, so callers get a finished result
        /// synchronously.
        /// </summary>
        private void RunNelinCalculation(NelinModel model, NelinResult nelinResult)
        {
            // The calculation shall be invoked in a thread with sufficient stack.
            // A normal task is given only 1MB stack, which is not enough.
            var thread = new Thread(() => nItec.StartNelinCalc(model, nelinResult), 10485760);
            thread.Start();
            thread.Join();
        }

        #endregion

        private int GetDowelCountAtMaxSpacing(double length)
        {
            // Dowels needed so no spacing exceeds the maximum. Rounding to 5 decimals stops tiny
            // floating-point excess from adding a dowel. Example: 3000/700 = 4.29 gives 5, while
            // 3000/750 gives 4.
            return Convert.ToInt32(Math.Ceiling(Math.Round(length / MaxVertDowelSpacing, 5)));
        }

        private int GetDowelCountAtMinSpacing(double length)
        {
            // How many minimum spacings fit between the two side edge distances, rounded down.
            return Convert.ToInt32(Math.Floor((length - 2 * MinSideEdgeDistDowel) / MinVertDowelSpacing));
        }

        private int GetHorizontalDowelCountAtMinSpacing()
        {
            // The same count for horizontal dowels over the whole section.
            return Convert.ToInt32(Math.Floor((JointSectionLength - 2 * MinSideEdgeDistDowel) / MinHorDowelSpacing));
        }

        /// <summary>
        /// Gets the initial dowel center dist. with amount.
        /// </summary>
        /// <returns>The initial dowel center dist. with amount.</returns>
        /// <param name="dowelAmount">Dowel amount.</param>
        /// <param name="jointSectionLength">Joint section length.</param>
        private List<double> GetEqualDowelCenterDistWithAmount(uint dowelAmount, double jointSectionLength)
        {
            var posInit = new List<double>();
            // Each dowel sits in the middle of an equal share. For example, 4 dowels on 3000 give
            // 375, 1125, 1875 and 2625, and a single dowel goes to the centre.
            var cesaroDist = jointSectionLength / Convert.ToDouble(dowelAmount);
            posInit.Add(cesaroDist / 2);

            if (dowelAmount > 2)
            {
                var cesaroSubDist = cesaroDist;
                for (var i = 0; i < dowelAmount - 2; i++)
                {
                    posInit.Add(posInit.Last() + cesaroSubDist);
                }
            }

            // The last dowel is placed from the end, so two dowels give L/4 and 3L/4.
            if (dowelAmount >= 2)
            {
                posInit.Add(jointSectionLength - cesaroDist / 2);
            }

            return posInit;
        }

        /// <summary>
        /// Creates the vertical dowel element positions at the plate.
        /// </summary>
        /// <returns>The element positions by their X coordinate.</returns>
        private Dictionary<double, ElementPosition> InitializeElementPositions(bool positionsAreProvided, ElementResult elementResult, ExpansionJointSection jointSection, double slabHeightOffset, List<double> positions)
        {
            var elemResults = new Dictionary<double, ElementPosition>();
            // Given positions are looked up by X among the non-horizontal dowels. New ones are
            // created at the plate row height and added to the element result.
            if (positionsAreProvided)
            {
                foreach (var i in elementResult.Positions)
                {
                    if (!i.IsHorizontalLoadDowel)
                    {
                        elemResults.Add(i.X, i);
                    }
                }
            }
            else
            {
                var height = GetElementCoorY_plate(jointSection, slabHeightOffset);
                foreach (var i in positions)
                {
                    elemResults.Add(i, new ElementPosition(i, height, false));
                }

                foreach (var i in elemResults.Values)
                {
                    elementResult.AddPosition(i);
                }
            }

            return elemResults;
        }

        /// <summary>
        /// Gets the dowel positions
        /// </summary>
        /// <returns>The dowel positions.</returns>
        /// <param name="projectPosition">Project position.</param>
        /// <param name="jointSection">Joint section.</param>
        /// <param name="dowelRows">Dowel rows.</param>
        /// <param name="dowelConnectionCenterlineOffset">Dowel connection centerline offset.</param>
        /// <param name="verticalOffset">Vertical offset.</param>
        private List<double> GetDowelPositions(ProjectPosition projectPosition, ExpansionJointSection jointSection, int dowelRows, double dowelConnectionCenterlineOffset, double verticalOffset)
        {
            // A face-of-wall position takes its thickness from ComputeDowelLoadByMode with mode 1;
            // every other type uses the minimum joint thickness for the offset.
            var minJointThickness = projectPosition is WallToFaceOfWallPosition ? CalculationService.ComputeDowelLoadByMode(jointSection, 1) : jointSection.GetMinimumJointThickness(verticalOffset);
            var rowPositions = new List<double>();

            if (dowelRows == 1)
            {
                // One row sits at mid-thickness. A non-positive offset is subtracted, which raises
                // the row by its size.
                rowPositions = new List<double> { verticalOffset > 0 ? 0.5 * minJointThickness - dowelConnectionCenterlineOffset : 0.5 * minJointThickness - verticalOffset - dowelConnectionCenterlineOffset };
            }

            if (dowelRows == 2)
            {
                // Two rows sit at the quarter and three-quarter points. Example: thickness 240
                // with no offsets gives 60 and 180; an offset of −20 gives 80 and 200. Other row
                // counts return an empty list.
                if (verticalOffset > 0)
                    rowPositions = new List<double> { 0.25 * minJointThickness - dowelConnectionCenterlineOffset, 0.75 * minJointThickness - dowelConnectionCenterlineOffset };
                else
                    rowPositions = new List<double> { 0.25 * minJointThickness - verticalOffset - dowelConnectionCenterlineOffset, 0.75 * minJointThickness - verticalOffset - dowelConnectionCenterlineOffset };
            }

            return rowPositions;
        }

        /// <summary>
        /// Gets the load on dowel points
        /// </summary>
        /// <param name="projectPosition">Project position.</param>
        /// <param name="vertDowelPositions">Vertical dowel positions.</param>
        /// <param name="elementResult">Element result.</param>
        /// <param name="loadCombinationSet">Load combination set.</param>
        /// <param name="loadCombinationResults">Load combination results.</param>
        /// <param name="jointSection">Joint section.</param>
        /// <param name="totVertJointLoad">Total vertical joint load.</param>
        /// <param name="dowelVertSteelResistance">Dowel vertical steel resistance.</param>
        private void Calculate_VertLoadsForWallToWallPositions(ProjectPosition projectPosition, List<double> vertDowelPositions, ElementResult elementResult, Dictionary<LoadCombinationType, List<LoadCombination>> loadCombinationSet, Dictionary<LoadCombinationType, LoadCombinationResult> loadCombinationResults, ExpansionJointSection jointSection, Dictionary<LoadCombinationType, double> totVertJointLoad, 
                                                               double dowelVertSteelResistance, bool positionsAreProvided)
        {
            var elementResultPositions = new Dictionary<double, Dictionary<double, ElementPosition>>();
            var dowelRowPositions = new List<double>();
            // creates the dowels
            InitializeElementResultPosition(projectPosition, positionsAreProvided, elementResult, jointSection, vertDowelPositions, out elementResultPositions, out dowelRowPositions);

            // sets the load on each calc result
            foreach (var i in loadCombinationSet.Keys)
            {
                LoadCombinationResult dowelLoadCombination = null;
                if (loadCombinationResults.ContainsKey(i))
                {
                    dowelLoadCombination = loadCombinationResults[i];
                }

                foreach (var j in dowelRowPositions)
                {
                    foreach (var k in elementResultPositions[j].Keys)
                    {
                        // New positions divide the load by the X count times the rows, for example
                        // 120/(5 × 2) = 12. Given positions already list every row, so only their
                        // count is used.
                        var elemPosRes = new ElementPositionResult { VerticalLoad = totVertJointLoad[i] / (Convert.ToDouble(vertDowelPositions.Count) * (positionsAreProvided ? 1.0 : Convert.ToDouble(jointSection.DowelConnection.DowelElementRows))) };
                        dowelLoadCombination.AddElementPositionResult(elementResultPositions[j][k], elemPosRes);
                    }

                    loadCombinationResults[i] = dowelLoadCombination;
                }
            }

            // Only combination types in the set are attached to the element result after clearing
            // it.
            elementResult.ClearLoadCombinationResults();
            foreach (var i in loadCombinationSet.Keys)
            {
                elementResult.AddLoadCombinationResult(loadCombinationResults[i]);
            }
        }

        #endregion

        /// <summary>
        /// An interval on the joint axis with a reference position. DowelLayout keeps these in
        /// order to track which lengths are taken by dowels and which are free.
        /// </summary>
        private abstract class SpacingSegmentBase
        {
            public double Position { get; set; }
            public double Start { get; set; }
            public double End { get; set; }

            public double Width
            {
                get { return End - Start; }
            }
        }

        private partial class DowelPoint : SpacingSegmentBase
        {
            /// <summary>
            /// Origin keeps the requested position. MoveTo builds the occupied interval Position ±
            /// Spacing/2; for example, position 1000 with spacing 200 occupies 900 to 1100.
            /// </summary>
            public DowelPoint(int index, DowelPointKind kind, double position, double spacing, double edgeDistance)
            {
                Index = index;
                Kind = kind;
                Origin = position;
                Spacing = spacing;
                EdgeDistance = edgeDistance;
                MoveTo(position);
            }

            public int Index { get; set; }
            public DowelPointKind Kind { get; set; }
            public double Origin { get; set; }
            public double Spacing { get; set; }
            public double EdgeDistance { get; set; }

            public void MoveTo(double position)
            {
                Position = position;
                Start = Position - Spacing / 2;
                End = Position + Spacing / 2;
            }

            /// <summary>
            /// Shifts the dowel and recomputes its interval, so Start and End always follow
            /// Position.
            /// </summary>
            public void MoveBy(double offset)
            {
                Position = Position + offset;
                Start = Position - Spacing / 2;
                End = Position + Spacing / 2;
            }
        }

        private partial class GapSegment : SpacingSegmentBase
        {
            /// <summary>
            /// A free interval whose reference position is its midpoint.
            /// </summary>
            public GapSegment(double start, double end)
            {
                Start = start;
                End = end;
                Position = 0.5 * (start + end);
            }
        }

        /// <summary>
        /// Tells vertical from horizontal dowels in one layout, so the horizontal positions can be
        /// collected afterwards.
        /// </summary>
        private enum DowelPointKind
        {
            Vertical,
            Horizontal
        }

        /// <summary>
        /// Keeps an ordered list of alternating free gaps and placed dowels covering 0 to Length.
        /// Placing a dowel splits the gap it lands in.
        /// </summary>
        private class DowelLayout
        {
            public DowelLayout(double length)
            {
                Segments = new List<SpacingSegmentBase> { new GapSegment(0, length) };
                Length = length;
            }

            public double Length { get; set; }
            public List<SpacingSegmentBase> Segments { get; set; }

            /// <summary>
            /// Places the dowel at its position, if a gap is available there.
            /// </summary>
            public bool AddPosition(DowelPoint point)
            {
                var gapIndex = -1;
                for (var i = 0; i < Segments.Count; i++)
                {
                    // Looks for the first gap holding the dowel's interval, allowing 0.1 on each
                    // side. The interval is clamped to 0 and Length, so a dowel may reach past the
                    // section ends.
                    if (Segments[i] is GapSegment
                        && Math.Max(point.Start + 0.1, 0) > Segments[i].Start - 0.1
                        && Math.Min(point.End - 0.1, Length) < Segments[i].End + 0.1)
                    {
                        gapIndex = i;
                        break;
                    }
                }

                if (gapIndex < 0)
                {
                    return false;
                }

                SplitGap(gapIndex, point, (GapSegment)Segments[gapIndex]);
                return true;
            }

            /// <summary>
            /// Places the dowel in the gap nearest to the given position.
            /// </summary>
            public bool AddPosition(DowelPoint point, double position)
            {
                var minDistance = double.PositiveInfinity;
                var bestPosition = 0.0;
                var gapIndex = -1;

                for (var i = 0; i < Segments.Count; i++)
                {
                    // Skips placed dowels and gaps narrower than the dowel's spacing less 0.2.
                    if (!(Segments[i] is GapSegment) || !(Segments[i].Width + 0.1 > point.Spacing - 0.1))
                    {
                        continue;
                    }

                    // A dowel flush with a gap's start or end is a candidate at the distance from
                    // that edge to the target.
                    if (Math.Abs(Segments[i].Start - position) < minDistance)
                    {
                        minDistance = Math.Abs(Segments[i].Start - position);
                        bestPosition = Segments[i].Start + point.Spacing / 2;
                        gapIndex = i;
                    }

                    if (Math.Abs(Segments[i].End - position) < minDistance)
                    {
                        minDistance = Math.Abs(Segments[i].End - position);
                        bestPosition = Segments[i].End - point.Spacing / 2;
                        gapIndex = i;
                    }

                    // If the target itself fits inside the gap, it wins. Its distance is set just
                    // below the nearer edge distance, so later gaps must be closer still.
                    if (Segments[i].Start + point.Spacing / 2 < position && Segments[i].End - point.Spacing / 2 > position)
                    {
                        minDistance = Math.Min(Math.Abs(Segments[i].End - position), Math.Abs(Segments[i].Start - position)) - 0.1;
                        bestPosition = position;
                        gapIndex = i;
                    }

                    // The edge check uses the best position found so far. If that breaks the edge
                    // distance, gapIndex is cleared while minDistance keeps its value.
                    if (bestPosition < point.EdgeDistance || bestPosition > Length - point.EdgeDistance)
                    {
                        gapIndex = -1;
                    }
                }

                if (gapIndex < 0)
                {
                    return false;
                }

                point.MoveTo(bestPosition);
                SplitGap(gapIndex, point, (GapSegment)Segments[gapIndex]);
                return true;
            }

            /// <summary>
            /// Replaces the gap with a left gap if room is left, then the dowel, then a right gap
            /// if room is left. Example: gap 0 to 3000 with a dowel 900 to 1100 becomes gaps 0 to
            /// 900 and 1100 to 3000 around the dowel.
            /// </summary>
            private void SplitGap(int index, DowelPoint point, GapSegment gap)
            {
                var segments = new List<SpacingSegmentBase>();
                var count = 0;

                if (point.Start > gap.Start)
                {
                    segments.Add(new GapSegment(gap.Start, point.Start));
                    count++;
                }

                segments.Add(point);
                count++;

                if (point.End < gap.End)
                {
                    segments.Add(new GapSegment(point.End, gap.End));
                    count++;
                }

                // The new segments go in before the old gap, which then sits at index + count and
                // is removed.
                Segments.InsertRange(index, segments);
                Segments.RemoveAt(index + count);
            }
        }
    }
}
