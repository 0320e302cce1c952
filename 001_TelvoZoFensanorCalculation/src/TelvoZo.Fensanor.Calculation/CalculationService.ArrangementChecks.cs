/*
 * Decides whether dowel and reinforcement layouts fit within given lengths and widths, finds the
 * smaller edge distance of a set of positions, turns a connection's loads into lists of
 * combinations keyed by combination type, and steps to the next available reinforcement diameter.
 * The fit checks add bar diameters and spacings through DesignService.ConvertUintToDouble and
 * MaxOf, and each uses a minimum spacing of the diameter but never less than 20. Each check also
 * applies a 1E-03 tolerance in a strict comparison. The load builder reads every load of the
 * connection once per target list, so the order of the loads is kept inside each list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using torronia.InfluenceLines;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class CalculationService
    {
        /// <summary>
        /// Sums the occupied length of a dowel group from the centre spacing, the extra rows and
        /// the bar diameters, then tests it against a length limit and, as a half-length plus
        /// offset, against a width limit; false is returned as soon as the length test fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FitsDowelArrangement(uint diameter, uint count, DowelSystemElement element, double parameter, double offset, double lengthLimit, double widthLimit, bool suspended)
        {
            // The spacing is the diameter with a floor of 20, so a 16 diameter gives 20 and a 25
            // diameter gives 25.
            double minimumSpacing = MaxOf(DesignService.ConvertUintToDouble(diameter), 2e1);
            // Base length for one or two dowels: the centre spacing from GetSuspReinfCenterSpacing
            // plus one diameter.
            double totalLength = GetSuspReinfCenterSpacing(element, suspended, diameter) + DesignService.ConvertUintToDouble(diameter);
            // Counts 3 and 4 add the same two extra terms, so they produce equal lengths; counts 0
            // to 2 keep the base length.
            if (count > 2)
            {
                totalLength += 2.0 * (ComputeDowelShearForce(element, diameter, parameter) + DesignService.ConvertUintToDouble(diameter));
            }
            if (count > 4)
            {
                // Each dowel past the fourth adds one term of ComputeSplitLoad plus a diameter;
                // count - 4 cannot wrap below zero because count is above 4 here.
                totalLength += DesignService.ConvertUintToDouble(count - 4) * (ComputeSplitLoad(element, diameter, parameter) + DesignService.ConvertUintToDouble(diameter));
            }
            // The length must be below the limit by more than 1E-03; for example, a spacing of
            // 100, diameter 16 and count 2 give 116, and 116 + 20 + 0.001 must be below
            // lengthLimit.
            if (!(totalLength + minimumSpacing + 1E-03 < lengthLimit))
            {
                return false;
            }
            // Half of the length measured from the offset must also stay below widthLimit, so 116
            // with offset 40 needs widthLimit above 98.001.
            return 0.5 * totalLength + offset + 1E-03 < widthLimit;
        }

        /// <summary>
        /// Compares the width a row of count bars needs with the width left between the edge and
        /// the bar centres, doubled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FitsReinforcementArrangement(uint firstDiameter, uint secondDiameter, uint count, double totalWidth, double edgeDistance, double startWidth)
        {
            double requiredWidth = startWidth + DesignService.ConvertUintToDouble(firstDiameter) + DesignService.ConvertUintToDouble(secondDiameter);
            if (count > 2)
            {
                // Bars beyond the first two each add half of the diameter plus the spacing; with
                // startWidth 50, diameters 10 and 12 and count 4 the total is 72 + 0.5 * 2 * (12 +
                // 20) = 104.
                requiredWidth += 0.5 * DesignService.ConvertUintToDouble(count - 2) * (DesignService.ConvertUintToDouble(secondDiameter) + MaxOf(DesignService.ConvertUintToDouble(secondDiameter), 2e1));
            }
            double innerWidth = totalWidth - edgeDistance - 0.5 * (firstDiameter + secondDiameter);
            // This equals 2 * totalWidth - edgeDistance - firstDiameter - secondDiameter;
            // totalWidth 100 and edgeDistance 30 with diameters 10 and 12 give 30 + 2 * 59 = 148.
            double availableWidth = edgeDistance + 2.0 * innerWidth;
            // The tolerance is on the available side here, so a required width equal to the
            // available width still fits, unlike the dowel and length checks.
            return requiredWidth < availableWidth + 1E-03;
        }

        /// <summary>
        /// Tests whether twice the edge distance plus both diameters, plus one spacing, fits
        /// strictly within the available length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FitsMinimumLength(uint firstDiameter, uint secondDiameter, uint count, double availableLength, double edgeDistance)
        {
            // Edge 30 with diameters 10 and 12 gives 2 * 52 + 20 = 124, so availableLength must
            // exceed 124.001.
            return 2.0 * (edgeDistance + DesignService.ConvertUintToDouble(firstDiameter) + DesignService.ConvertUintToDouble(secondDiameter)) + MaxOf(DesignService.ConvertUintToDouble(secondDiameter), 2e1) + 1E-03 < availableLength;
        }

        /// <summary>
        /// Returns the smaller of the distance from the section start to the first position and
        /// from the last position to the section end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetMinimumEdgeDistance(List<double> positions, ExpansionJointSection section)
        {
            // A null or empty list yields NaN, and NaN makes any later less-than comparison false.
            if (positions != null)
            {
                if (positions.Count > 0)
                {
                    // The first and last entries are used as the outermost positions, so the list
                    // must already be ordered along the section; with Length 1000 and positions
                    // 150, 500, 880 the result is min(150, 120) = 120.
                    double item = positions[0];
                    double b = section.Length - positions[positions.Count - 1];
                    return Math.Min(item, b);
                }
                return double.NaN;
            }
            return double.NaN;
        }

        /// <summary>
        /// Builds, for the requested load type, a dictionary from combination type to the combined
        /// loads of the connection, with one entry per matching load in each list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<LoadCombinationType, List<LoadCombination>> CreateLoadCombinations(DowelConnection connection, LoadType loadType, DowelSystemElement element, double permanentFactor, double permanentReduction, double variableFactor, double combinationFactor)
        {
            Dictionary<LoadCombinationType, List<LoadCombination>> dictionary = new Dictionary<LoadCombinationType, List<LoadCombination>>();
            _ = connection.ExpansionJointSection.ToLine2d().DirectionVector;
            // The switch has no default, so any load type other than these two returns an empty
            // dictionary.
            switch (loadType)
            {
            case LoadType.Characteristic:
                // The three lists exist before the loop, so a connection without loads still
                // returns three empty lists.
                dictionary[LoadCombinationType.ULS_1] = new List<LoadCombination>();
                dictionary[LoadCombinationType.ULS_2] = new List<LoadCombination>();
                dictionary[LoadCombinationType.ULS_3] = new List<LoadCombination>();
                // The type tests are separate ifs, so a load that matches several of these types
                // is added once per match.
                foreach (Load load in connection.Loads)
                {
                    if (load is PointLoad)
                    {
                        double value = ((PointLoad)load).CharPermanentLoad;
                        // ULS_1 factors the permanent part with permanentFactor and
                        // permanentReduction and adds the variable part; permanent 10 and variable
                        // 5 with factors 1.35, 0.85, 1.5 and 1.0 give 11.475 + 7.5 = 18.975.
                        value *= permanentFactor * permanentReduction;
                        value += ((PointLoad)load).CharVariableLoad * variableFactor * combinationFactor;
                        dictionary[LoadCombinationType.ULS_1].Add(new PointLoadCombination(new KeyLoadPoint(((PointLoad)load).Position, value)));
                    }
                    if (load is UniformLineLoad)
                    {
                        double value = ((UniformLineLoad)load).CharPermanentLoad;
                        value *= permanentFactor * permanentReduction;
                        value += ((UniformLineLoad)load).CharVariableLoad * variableFactor * combinationFactor;
                        double start = ((UniformLineLoad)load).StartPosition;
                        double end = ((UniformLineLoad)load).EndPosition;
                        // Start and end are swapped when reversed, so each uniform combination
                        // runs from the lower position to the higher one.
                        if (((UniformLineLoad)load).StartPosition > ((UniformLineLoad)load).EndPosition)
                        {
                            start = ((UniformLineLoad)load).EndPosition;
                            end = ((UniformLineLoad)load).StartPosition;
                        }
                        dictionary[LoadCombinationType.ULS_1].Add(new UniformLoadCombination(new KeyLoadPoint(start, value), new KeyLoadPoint(end, value)));
                    }
                    if (load is LineLoad)
                    {
                        // Only the first and last waypoints are compared; when the last is not
                        // beyond the first, the list is read backwards so that the key points run
                        // from low to high position.
                        List<LineLoadWaypoint> waypoints = new List<LineLoadWaypoint>(((LineLoad)load).Waypoints);
                        LineLoadCombination lineLoadCombination = new LineLoadCombination();
                        if (waypoints.LastOrDefault().Position > waypoints.FirstOrDefault().Position)
                        {
                            for (int i = 0; i < waypoints.Count; i++)
                            {
                                double value = waypoints[i].CharPermanentLoad;
                                value *= permanentFactor * permanentReduction;
                                value += waypoints[i].CharVariableLoad * variableFactor * combinationFactor;
                                double position = waypoints[i].Position;
                                lineLoadCombination.KeyLoadPoints.Add(new KeyLoadPoint(position, value));
                            }
                        }
                        else
                        {
                            for (int i = waypoints.Count - 1; i >= 0; i--)
                            {
                                double value = waypoints[i].CharPermanentLoad;
                                value *= permanentFactor * permanentReduction;
                                value += waypoints[i].CharVariableLoad * variableFactor * combinationFactor;
                                double position = waypoints[i].Position;
                                lineLoadCombination.KeyLoadPoints.Add(new KeyLoadPoint(position, value));
                            }
                        }
                        dictionary[LoadCombinationType.ULS_1].Add(lineLoadCombination);
                    }
                    if (load is HorizontalLoad)
                    {
                        double value = ((HorizontalLoad)load).CharPermanentLoad;
                        value *= permanentFactor * permanentReduction;
                        value += ((HorizontalLoad)load).CharVariableLoad * variableFactor * combinationFactor;
                        // A horizontal load has no position along the section, so its key point
                        // carries NaN as position.
                        dictionary[LoadCombinationType.ULS_1].Add(new HorizontalLoadCombination(new KeyLoadPoint(double.NaN, value)));
                    }
                    if (load is PointLoad)
                    {
                        double value = ((PointLoad)load).CharPermanentLoad;
                        // ULS_2 drops permanentReduction and keeps the variable part; the example
                        // values above give 13.5 + 7.5 = 21.
                        value *= permanentFactor * 1.0;
                        value += ((PointLoad)load).CharVariableLoad * variableFactor * combinationFactor;
                        dictionary[LoadCombinationType.ULS_2].Add(new PointLoadCombination(new KeyLoadPoint(((PointLoad)load).Position, value)));
                    }
                    if (load is UniformLineLoad)
                    {
                        // The start and end values are computed the same way, so the uniform load
                        // stays constant over its length.
                        double startValue = ((UniformLineLoad)load).CharPermanentLoad;
                        double endValue = ((UniformLineLoad)load).CharPermanentLoad;
                        startValue *= permanentFactor * 1.0;
                        startValue += ((UniformLineLoad)load).CharVariableLoad * variableFactor * combinationFactor;
                        endValue *= permanentFactor * 1.0;
                        endValue += ((UniformLineLoad)load).CharVariableLoad * variableFactor * combinationFactor;
                        double start = ((UniformLineLoad)load).StartPosition;
                        double end = ((UniformLineLoad)load).EndPosition;
                        if (((UniformLineLoad)load).StartPosition > ((UniformLineLoad)load).EndPosition)
                        {
                            start = ((UniformLineLoad)load).EndPosition;
                            end = ((UniformLineLoad)load).StartPosition;
                        }
                        dictionary[LoadCombinationType.ULS_2].Add(new UniformLoadCombination(new KeyLoadPoint(start, startValue), new KeyLoadPoint(end, endValue)));
                    }
                    if (load is LineLoad)
                    {
                        List<LineLoadWaypoint> waypoints = new List<LineLoadWaypoint>(((LineLoad)load).Waypoints);
                        LineLoadCombination lineLoadCombination = new LineLoadCombination();
                        if (waypoints.LastOrDefault().Position > waypoints.FirstOrDefault().Position)
                        {
                            for (int i = 0; i < waypoints.Count; i++)
                            {
                                double value = waypoints[i].CharPermanentLoad;
                                value *= permanentFactor * 1.0;
                                value += waypoints[i].CharVariableLoad * variableFactor * combinationFactor;
                                double position = waypoints[i].Position;
                                lineLoadCombination.KeyLoadPoints.Add(new KeyLoadPoint(position, value));
                            }
                        }
                        else
                        {
                            for (int i = waypoints.Count - 1; i >= 0; i--)
                            {
                                double value = waypoints[i].CharPermanentLoad;
                                value *= permanentFactor * 1.0;
                                value += waypoints[i].CharVariableLoad * variableFactor * combinationFactor;
                                double position = waypoints[i].Position;
                                lineLoadCombination.KeyLoadPoints.Add(new KeyLoadPoint(position, value));
                            }
                        }
                        dictionary[LoadCombinationType.ULS_2].Add(lineLoadCombination);
                    }
                    if (load is HorizontalLoad)
                    {
                        double value = ((HorizontalLoad)load).CharPermanentLoad;
                        value *= permanentFactor * 1.0;
                        value += ((HorizontalLoad)load).CharVariableLoad * variableFactor * combinationFactor;
                        dictionary[LoadCombinationType.ULS_2].Add(new HorizontalLoadCombination(new KeyLoadPoint(double.NaN, value)));
                    }
                    if (load is PointLoad)
                    {
                        // ULS_3 keeps only the reduced permanent part; the example values give
                        // 11.475 with no variable share.
                        double value = ((PointLoad)load).CharPermanentLoad;
                        value *= permanentFactor * permanentReduction;
                        dictionary[LoadCombinationType.ULS_3].Add(new PointLoadCombination(new KeyLoadPoint(((PointLoad)load).Position, value)));
                    }
                    if (load is UniformLineLoad)
                    {
                        double value = ((UniformLineLoad)load).CharPermanentLoad;
                        value *= permanentFactor * permanentReduction;
                        double start = ((UniformLineLoad)load).StartPosition;
                        double end = ((UniformLineLoad)load).EndPosition;
                        if (((UniformLineLoad)load).StartPosition > ((UniformLineLoad)load).EndPosition)
                        {
                            start = ((UniformLineLoad)load).EndPosition;
                            end = ((UniformLineLoad)load).StartPosition;
                        }
                        dictionary[LoadCombinationType.ULS_3].Add(new UniformLoadCombination(new KeyLoadPoint(start, value), new KeyLoadPoint(end, value)));
                    }
                    if (load is LineLoad)
                    {
                        List<LineLoadWaypoint> waypoints = new List<LineLoadWaypoint>(((LineLoad)load).Waypoints);
                        LineLoadCombination lineLoadCombination = new LineLoadCombination();
                        if (waypoints.LastOrDefault().Position > waypoints.FirstOrDefault().Position)
                        {
                            for (int i = 0; i < waypoints.Count; i++)
                            {
                                double value = waypoints[i].CharPermanentLoad;
                                value *= permanentFactor * permanentReduction;
                                double position = waypoints[i].Position;
                                lineLoadCombination.KeyLoadPoints.Add(new KeyLoadPoint(position, value));
                            }
                        }
                        else
                        {
                            for (int i = waypoints.Count - 1; i >= 0; i--)
                            {
                                double value = waypoints[i].CharPermanentLoad;
                                value *= permanentFactor * permanentReduction;
                                double position = waypoints[i].Position;
                                lineLoadCombination.KeyLoadPoints.Add(new KeyLoadPoint(position, value));
                            }
                        }
                        dictionary[LoadCombinationType.ULS_3].Add(lineLoadCombination);
                    }
                    if (load is HorizontalLoad)
                    {
                        double value = ((HorizontalLoad)load).CharPermanentLoad;
                        value *= permanentFactor * permanentReduction;
                        dictionary[LoadCombinationType.ULS_3].Add(new HorizontalLoadCombination(new KeyLoadPoint(double.NaN, value)));
                    }
                }
                break;
            case LoadType.Design:
                // For this element type the design case uses the dynamic load and its amplitude
                // instead of a single design value, filling two parallel lists from the same
                // loads.
                if (element is FensanorDndElement)
                {
                    dictionary[LoadCombinationType.Dynamic] = new List<LoadCombination>();
                    dictionary[LoadCombinationType.DynamicAmplitude] = new List<LoadCombination>();
                    foreach (Load load in connection.Loads)
                    {
                        if (load is PointLoad)
                        {
                            dictionary[LoadCombinationType.Dynamic].Add(new PointLoadCombination(new KeyLoadPoint(((PointLoad)load).Position, ((PointLoad)load).DynamicLoad)));
                            dictionary[LoadCombinationType.DynamicAmplitude].Add(new PointLoadCombination(new KeyLoadPoint(((PointLoad)load).Position, ((PointLoad)load).DynamicLoadAmplitude)));
                        }
                        if (load is UniformLineLoad)
                        {
                            // Position order is set by taking the lower position first; equal
                            // positions take the end position first, which gives the same points.
                            if (((UniformLineLoad)load).EndPosition > ((UniformLineLoad)load).StartPosition)
                            {
                                dictionary[LoadCombinationType.Dynamic].Add(new UniformLoadCombination(new KeyLoadPoint(((UniformLineLoad)load).StartPosition, ((UniformLineLoad)load).DynamicLoad), new KeyLoadPoint(((UniformLineLoad)load).EndPosition, ((UniformLineLoad)load).DynamicLoad)));
                                dictionary[LoadCombinationType.DynamicAmplitude].Add(new UniformLoadCombination(new KeyLoadPoint(((UniformLineLoad)load).StartPosition, ((UniformLineLoad)load).DynamicLoadAmplitude), new KeyLoadPoint(((UniformLineLoad)load).EndPosition, ((UniformLineLoad)load).DynamicLoadAmplitude)));
                            }
                            else
                            {
                                dictionary[LoadCombinationType.Dynamic].Add(new UniformLoadCombination(new KeyLoadPoint(((UniformLineLoad)load).EndPosition, ((UniformLineLoad)load).DynamicLoad), new KeyLoadPoint(((UniformLineLoad)load).StartPosition, ((UniformLineLoad)load).DynamicLoad)));
                                dictionary[LoadCombinationType.DynamicAmplitude].Add(new UniformLoadCombination(new KeyLoadPoint(((UniformLineLoad)load).EndPosition, ((UniformLineLoad)load).DynamicLoadAmplitude), new KeyLoadPoint(((UniformLineLoad)load).StartPosition, ((UniformLineLoad)load).DynamicLoadAmplitude)));
                            }
                        }
                        // Each line load yields one combination in both lists, built in the same
                        // waypoint order so their key points match index by index.
                        if (load is LineLoad)
                        {
                            List<LineLoadWaypoint> waypoints = new List<LineLoadWaypoint>(((LineLoad)load).Waypoints);
                            LineLoadCombination dynamicCombination = new LineLoadCombination();
                            LineLoadCombination amplitudeCombination = new LineLoadCombination();
                            if (waypoints.LastOrDefault().Position > waypoints.FirstOrDefault().Position)
                            {
                                for (int i = 0; i < waypoints.Count; i++)
                                {
                                    dynamicCombination.KeyLoadPoints.Add(new KeyLoadPoint(waypoints[i].Position, waypoints[i].DynamicLoad));
                                    amplitudeCombination.KeyLoadPoints.Add(new KeyLoadPoint(waypoints[i].Position, waypoints[i].DynamicLoadAmplitude));
                                }
                            }
                            else
                            {
                                for (int i = waypoints.Count - 1; i >= 0; i--)
                                {
                                    dynamicCombination.KeyLoadPoints.Add(new KeyLoadPoint(waypoints[i].Position, waypoints[i].DynamicLoad));
                                    amplitudeCombination.KeyLoadPoints.Add(new KeyLoadPoint(waypoints[i].Position, waypoints[i].DynamicLoadAmplitude));
                                }
                            }
                            dictionary[LoadCombinationType.Dynamic].Add(dynamicCombination);
                            dictionary[LoadCombinationType.DynamicAmplitude].Add(amplitudeCombination);
                        }
                    }
                    // This break leaves the switch, so for this element type no Design list is
                    // created and horizontal loads get no entry in either list.
                    break;
                }
                // All other elements use the design values as given, with no further factors.
                dictionary[LoadCombinationType.Design] = new List<LoadCombination>();
                foreach (Load load in connection.Loads)
                {
                    if (load is PointLoad)
                    {
                        dictionary[LoadCombinationType.Design].Add(new PointLoadCombination(new KeyLoadPoint(((PointLoad)load).Position, ((PointLoad)load).DesignLoad)));
                    }
                    if (load is UniformLineLoad)
                    {
                        if (((UniformLineLoad)load).EndPosition > ((UniformLineLoad)load).StartPosition)
                        {
                            dictionary[LoadCombinationType.Design].Add(new UniformLoadCombination(new KeyLoadPoint(((UniformLineLoad)load).StartPosition, ((UniformLineLoad)load).DesignLoad), new KeyLoadPoint(((UniformLineLoad)load).EndPosition, ((UniformLineLoad)load).DesignLoad)));
                        }
                        else
                        {
                            dictionary[LoadCombinationType.Design].Add(new UniformLoadCombination(new KeyLoadPoint(((UniformLineLoad)load).EndPosition, ((UniformLineLoad)load).DesignLoad), new KeyLoadPoint(((UniformLineLoad)load).StartPosition, ((UniformLineLoad)load).DesignLoad)));
                        }
                    }
                    if (load is LineLoad)
                    {
                        List<LineLoadWaypoint> waypoints = new List<LineLoadWaypoint>(((LineLoad)load).Waypoints);
                        LineLoadCombination lineLoadCombination = new LineLoadCombination();
                        if (waypoints.LastOrDefault().Position > waypoints.FirstOrDefault().Position)
                        {
                            for (int i = 0; i < waypoints.Count; i++)
                            {
                                lineLoadCombination.KeyLoadPoints.Add(new KeyLoadPoint(waypoints[i].Position, waypoints[i].DesignLoad));
                            }
                        }
                        else
                        {
                            for (int i = waypoints.Count - 1; i >= 0; i--)
                            {
                                lineLoadCombination.KeyLoadPoints.Add(new KeyLoadPoint(waypoints[i].Position, waypoints[i].DesignLoad));
                            }
                        }
                        dictionary[LoadCombinationType.Design].Add(lineLoadCombination);
                    }
                    if (load is HorizontalLoad)
                    {
                        // Horizontal design loads again use NaN as position.
                        dictionary[LoadCombinationType.Design].Add(new HorizontalLoadCombination(new KeyLoadPoint(double.NaN, ((HorizontalLoad)load).DesignLoad)));
                    }
                }
                break;
            }
            // The dictionary holds only the keys created for the chosen branch, so callers cannot
            // assume every combination type is present.
            return dictionary;
        }

        /// <summary>
        /// Picks from the country's reinforcement diameters the entry that follows the first one
        /// not smaller than the current diameter, or the largest entry when there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private uint GetNextReinforcementDiameter(uint currentDiameter)
        {
            List<uint> diameters = new List<uint>();
            // Each available diameter is converted to an unsigned integer, and the list order from
            // Country is kept, which the search relies on being ascending.
            foreach (double diameter in Country.GetAvailableReinforcementDiameters())
            {
                diameters.Add(ConvertDoubleToUInt(diameter));
            }
            uint result = 0u;
            for (int i = 0; i < diameters.Count; i++)
            {
                // With diameters 8, 10, 12, 14, 16, a current 12 stops at 12 and returns 14, and a
                // current 11 also stops at 12 and returns 14.
                if (i != diameters.Count - 1 && !(currentDiameter > diameters[i]))
                {
                    return diameters[i + 1];
                }
                // When no earlier entry matches, the loop ends on the last entry, so a current 16
                // or 20 returns 16 and a single-entry list returns that entry.
                result = diameters.Last();
            }
            // An empty diameter list skips the loop and returns 0.
            return result;
        }
    }
}
