/*
 * Adds up the absolute vertical and horizontal loads of each load-combination type and picks the
 * type with the largest sum in each direction. Vertical loads count as a point value, a uniform
 * value times its span, or the area under a piecewise-linear line load. Horizontal loads add their
 * key point value. In dynamic mode the vertical choice is made only between the Dynamic and
 * DynamicAmplitude types, each scaled by a reference value. A separate check reports whether a
 * section's dowel connection carries both vertical and horizontal loads or allows movement in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;


namespace TelvoZo.Fensanor.Calculation
{
    public partial class CalculationService
    {
        /// <summary>
        /// Суммирует вертикальные и горизонтальные нагрузки по каждому типу комбинации
        /// и определяет определяющие типы комбинаций.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetermineGoverningLoadCombinations(
            Dictionary<LoadCombinationType, List<LoadCombination>> combinations,
            out Dictionary<LoadCombinationType, double> verticalLoadSums,
            out Dictionary<LoadCombinationType, double> horizontalLoadSums,
            out LoadCombinationType governingVerticalType,
            out LoadCombinationType governingHorizontalType,
            bool isDynamic,
            double dynamicReference,
            double dynamicAmplitudeReference)
        {
            horizontalLoadSums = new Dictionary<LoadCombinationType, double>();
            verticalLoadSums = new Dictionary<LoadCombinationType, double>();

            foreach (var combinationType in combinations.Keys)
            {
                double verticalSum = 0d;
                double horizontalSum = 0d;

                foreach (var combination in combinations[combinationType])
                {
                    if (combination is PointLoadCombination pointCombination)
                    {
                        verticalSum += Math.Abs(pointCombination.KeyLoadPoint.Value);
                    }
                    else if (combination is UniformLoadCombination uniformCombination)
                    {
                        // Only the first key point's value is used, so the span times that value
                        // gives the area of a constant load.
                        double length = Math.Abs(uniformCombination.SecondKeyLoadPoint.Position - uniformCombination.FirstKeyLoadPoint.Position);
                        verticalSum += length * Math.Abs(uniformCombination.FirstKeyLoadPoint.Value);
                    }
                    else if (combination is LineLoadCombination lineCombination)
                    {
                        var points = lineCombination.KeyLoadPoints;
                        // Each pair of neighbouring key points forms one segment, so a line load
                        // with fewer than two points adds nothing.
                        for (int i = 0; i < points.Count - 1; i++)
                        {
                            double length = Math.Abs(points[i + 1].Position - points[i].Position);
                            double startValue = points[i].Value;
                            double endValue = points[i + 1].Value;

                            // A positive product means both ends are nonzero and have the same
                            // sign. For example, values 2 and 4 over length 3 give 3 * 3 = 9.
                            if (startValue * endValue > 0d)
                            {
                                // Нагрузка на участке одного знака - площадь трапеции
                                verticalSum += length * Math.Abs((startValue + endValue) / 2d);
                            }
                            else if (startValue != endValue)
                            {
                                // Нагрузка меняет знак - суммируются площади двух треугольников
                                double slope = (endValue - startValue) / length;
                                // This is the distance from the segment start to where the load
                                // crosses zero. For start -2, end 4 and length 3, the slope is 2,
                                // the offset is 1 and the remainder is 2. The two triangles add 1
                                // * 1 + 2 * 2 = 5.
                                double zeroOffset = Math.Abs(startValue / slope);
                                double remainder = length - zeroOffset;
                                verticalSum += zeroOffset * Math.Abs(startValue / 2d);
                                verticalSum += remainder * Math.Abs(endValue / 2d);
                            }
                        }
                    }

                    // This test stands apart from the vertical type chain, so the horizontal sum
                    // is built independently of the vertical one.
                    if (combination is HorizontalLoadCombination horizontalCombination)
                    {
                        horizontalSum += Math.Abs(horizontalCombination.KeyLoadPoint.Value);
                    }
                }

                verticalLoadSums.Add(combinationType, verticalSum);
                horizontalLoadSums.Add(combinationType, horizontalSum);
            }

            // Starting at negative infinity lets the first type always win the first comparison.
            // Design is only returned when there are no combination types.
            double maxVerticalSum = double.NegativeInfinity;
            double maxHorizontalSum = double.NegativeInfinity;
            governingVerticalType = LoadCombinationType.Design;
            governingHorizontalType = LoadCombinationType.Design;

            if (isDynamic)
            {
                // Each sum is scaled by its reference before the two are compared. For example,
                // Dynamic 10 / 5 = 2 and DynamicAmplitude 6 / 2 = 3 selects DynamicAmplitude. A
                // tie also falls to DynamicAmplitude. Both keys must be present, or the indexer
                // throws.
                if (verticalLoadSums[LoadCombinationType.Dynamic] / dynamicReference >
                    verticalLoadSums[LoadCombinationType.DynamicAmplitude] / dynamicAmplitudeReference)
                {
                    governingVerticalType = LoadCombinationType.Dynamic;
                }
                else
                {
                    governingVerticalType = LoadCombinationType.DynamicAmplitude;
                }
                governingHorizontalType = LoadCombinationType.Dynamic;
                // Returning here skips the search for the largest sum, so in dynamic mode the
                // other combination types are never considered.
                return;
            }

            foreach (var combinationType in combinations.Keys)
            {
                // The comparison is strict, so on equal sums the type met first in key order is
                // kept.
                if (verticalLoadSums[combinationType] > maxVerticalSum)
                {
                    governingVerticalType = combinationType;
                    maxVerticalSum = verticalLoadSums[combinationType];
                }
                if (horizontalLoadSums[combinationType] > maxHorizontalSum)
                {
                    governingHorizontalType = combinationType;
                    maxHorizontalSum = horizontalLoadSums[combinationType];
                }
            }
        }

        /// <summary>
        /// Проверяет, действуют ли на дюбельное соединение участка одновременно
        /// вертикальные и горизонтальные нагрузки, либо соединение неподвижно.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ContainsLineAndHorizontalLoads(ExpansionJointSection section, InstallationType installationType)
        {
            bool hasVerticalLoads = false;
            bool hasHorizontalLoads = false;

            // Loads are only inspected for plate-to-plate installation. Other installations are
            // decided by the movement type alone.
            if (installationType == InstallationType.PlateToPlate)
            {
                foreach (Load load in ((DowelConnection)section.DowelConnection).Loads)
                {
                    if (load is UniformLineLoad || load is LineLoad || load is PointLoad)
                    {
                        hasVerticalLoads = true;
                    }
                    else if (load is HorizontalLoad)
                    {
                        hasHorizontalLoads = true;
                    }
                }
            }

            if (hasVerticalLoads && hasHorizontalLoads)
            {
                return true;
            }

            // Even without mixed loads, a connection that moves both longitudinally and laterally
            // counts as true.
            return ((DowelConnection)section.DowelConnection).MovementType == MovementType.LongitudinalAndLateral;
        }
    }
}
