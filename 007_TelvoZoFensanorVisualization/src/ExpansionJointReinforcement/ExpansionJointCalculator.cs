namespace ExpansionJointReinforcement {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using TelvoZo.Fensanor.Calculation;
    using TelvoZo.Fensanor.Entities;
    /// <summary>
    /// The expansion joint analyzer.
    /// </summary>
    internal partial class ExpansionJointCalculator {
        /// <summary>
        /// The _element position.
        /// </summary>
        private readonly ElementPosition elementPosition;
        /// <summary>
        /// The _element result.
        /// </summary>
        private readonly IElementResult elementResult;
        /// <summary>
        /// The _expansion joint.
        /// </summary>
        private readonly ExpansionJointSection expansionJoint;
        /// <summary>
        /// The _position.
        /// </summary>
        private readonly ProjectPosition position;
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpansionJointCalculator"/> class.
        /// </summary>
        /// <param name="position">
        /// The position.
        /// </param>
        /// <param name="expansionJoint">
        /// The expansion joint.
        /// </param>
        /// <param name="elementResult">
        /// The element result.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExpansionJointCalculator(ProjectPosition position, ExpansionJointSection expansionJoint, IElementResult elementResult)
        {
            #region Instance Variables
            this.elementPosition = elementResult.Positions.First();
            this.elementResult = elementResult;
            this.position = position;
            this.expansionJoint = expansionJoint;
            #endregion
        }
        /// <summary>
        /// The maximum reinforcement value over all results of a side.
        /// </summary>
        /// <param name="side">
        /// The expansion joint side.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double MaxReinforcementValue(ExpansionJointSide side)
        {
            var max = double.NegativeInfinity;

            foreach (var result in this.GetReinforcementResults(side)) {
                var value = this.GetReinforcementValue(side, result);
                if (double.IsNaN(value)) continue;
                max = Math.Max(max, value);
            }
            return double.IsNegativeInfinity(max) ? double.NaN : max;
        }
        /// <summary>
        /// The reinforcement value of one result type.
        /// </summary>
        /// <param name="side">
        /// The expansion joint side.
        /// </param>
        /// <param name="resultType">
        /// The reinforcement result type.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ReinforcementValueOfType(ExpansionJointSide side, ReinforcementResultType resultType)
        {
            var result = this.GetReinforcementResult(side, resultType);
            return result == null ? double.NaN : this.GetReinforcementValue(side, result);
        }
        /// <summary>
        /// The maximum reinforcement demand over all results of a side.
        /// </summary>
        /// <param name="side">
        /// The expansion joint side.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double MaxReinforcementDemand(ExpansionJointSide side)
        {
            var max = double.NegativeInfinity;

            foreach (var result in this.GetReinforcementResults(side)) {
                var value = this.GetReinforcementDemand(side, result);
                if (double.IsNaN(value)) continue;
                max = Math.Max(max, value);
            }
            return double.IsNegativeInfinity(max) ? double.NaN : max;
        }
        /// <summary>
        /// The reinforcement demand of one result type.
        /// </summary>
        /// <param name="side">
        /// The expansion joint side.
        /// </param>
        /// <param name="resultType">
        /// The reinforcement result type.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ReinforcementDemandOfType(ExpansionJointSide side, ReinforcementResultType resultType)
        {
            var result = this.GetReinforcementResult(side, resultType);
            return result == null ? double.NaN : this.GetReinforcementDemand(side, result);
        }
        /// <summary>
        /// The maximum reinforcement capacity over all results of a side.
        /// </summary>
        /// <param name="side">
        /// The expansion joint side.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double MaxReinforcementCapacity(ExpansionJointSide side)
        {
            var max = double.NegativeInfinity;

            foreach (var result in this.GetReinforcementResults(side)) {
                var value = this.GetReinforcementCapacity(side, result);
                if (double.IsNaN(value)) continue;
                max = Math.Max(max, value);
            }
            return double.IsNegativeInfinity(max) ? double.NaN : max;
        }
        /// <summary>
        /// The reinforcement capacity of one result type.
        /// </summary>
        /// <param name="side">
        /// The expansion joint side.
        /// </param>
        /// <param name="resultType">
        /// The reinforcement result type.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ReinforcementCapacityOfType(ExpansionJointSide side, ReinforcementResultType resultType)
        {
            var result = this.GetReinforcementResult(side, resultType);
            return result == null ? double.NaN : this.GetReinforcementCapacity(side, result);
        }
        /// <summary>
        /// The get concrete element type.
        /// </summary>
        /// <param name="side">
        /// The expansion joint side.
        /// </param>
        /// <returns>
        /// The <see cref="ConcreteElementType"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ConcreteElementType GetConcreteElementType(ExpansionJointSide side)
        {
            return side == ExpansionJointSide.Left ? this.position.ConcreteElementTypeLeft : this.position.ConcreteElementTypeRight;
        }
        /// <summary>
        /// The get reinforcement demand.
        /// </summary>
        /// <param name="side">
        /// The expansion joint side.
        /// </param>
        /// <param name="result">
        /// The reinforcement result.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetReinforcementDemand(ExpansionJointSide side, ReinforcementResult result)
        {
            var elementType = this.GetConcreteElementType(side);
            var value = double.NaN;

            switch (elementType) {
                case ConcreteElementType.Slab:
                case ConcreteElementType.EndOfWall:
                    {
                        var stirrup = elementType == ConcreteElementType.EndOfWall
                            ? result.ReinforcementDefinitions.Where(d => d.ReinforcementType == ReinforcementType.SuspendedLocal).FirstOrDefault()
                            : result.ReinforcementDefinitions.Where(d => d.ReinforcementType == ReinforcementType.Suspended).FirstOrDefault();

                        value = stirrup == null ? double.NaN : stirrup.Height + (2d * Math.Max(stirrup.Diameter, 20d));
                        break;
                    }
                case ConcreteElementType.Girder:
                    {
                        var hairpin = result.ReinforcementDefinitions.Where(d => d.ReinforcementType == ReinforcementType.Loop).FirstOrDefault();

                        var edgeBar = result.ReinforcementDefinitions.Where(d => d.ReinforcementType == ReinforcementType.Longitudinal).FirstOrDefault();

                        if (hairpin != null) {
                            value = (2d * (hairpin.Length - hairpin.Diameter)) + Math.Max(hairpin.Diameter, 20d);

                            if (edgeBar != null) {
                                value = Math.Max(value, (2d * (hairpin.Length - hairpin.Diameter - (0.5 * edgeBar.Spacing_1) - edgeBar.Diameter)) + Math.Max(hairpin.Diameter, 20d));
                            }
                        } else if (edgeBar != null) {
                            value = Math.Max(0d, 4d * (edgeBar.Spacing_1 + edgeBar.Diameter));
                        } else {
                            value = 600d;
                        }

                        break;
                    }
                case ConcreteElementType.FaceOfWall:
                    {
                        var stirrup = result.ReinforcementDefinitions.Where(d => d.ReinforcementType == ReinforcementType.Vertical).FirstOrDefault();

                        value = stirrup == null ? double.NaN : stirrup.Height + (2d * Math.Max(stirrup.Diameter, 20d));
                        break;
                    }
                default:
                    value = 600d;
                    break;
            }

            return value;
        }

        /// <summary>
        /// The get reinforcement capacity, limited by the length of the expansion joint.
        /// </summary>
        /// <param name="side">
        /// The expansion joint side.
        /// </param>
        /// <param name="result">
        /// The reinforcement result.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetReinforcementCapacity(ExpansionJointSide side, ReinforcementResult result)
        {
            var elementType = this.GetConcreteElementType(side);
            var value = double.NaN;
            var maxValue = this.expansionJoint.Length - 5d;

            if (elementType == ConcreteElementType.Slab || elementType == ConcreteElementType.EndOfWall) {
                if (elementType == ConcreteElementType.EndOfWall || result.ReinforcementResultType == ReinforcementResultType.Normal) {
                    var stirrup = elementType == ConcreteElementType.EndOfWall
                        ? result.ReinforcementDefinitions.Where(d => d.ReinforcementType == ReinforcementType.SuspendedLocal).FirstOrDefault()
                        : result.ReinforcementDefinitions.Where(d => d.ReinforcementType == ReinforcementType.Suspended).FirstOrDefault();

                    value = 40d;

                    if (stirrup != null) {
                        var bendLength = 2d * Math.Max(stirrup.Diameter, 20d);

                        if (double.IsNaN(stirrup.Spacing_1)) {
                            value = stirrup.Spacing_0 + (2 * stirrup.Diameter) + (2d * bendLength);
                        } else if (double.IsNaN(stirrup.Spacing_2)) {
                            value = stirrup.Spacing_0 + (2 * stirrup.Diameter) + (2d * (stirrup.Spacing_1 + stirrup.Diameter)) + (2d * bendLength);
                        } else {
                            value = stirrup.Spacing_0 + (2 * stirrup.Diameter) + (2d * (stirrup.Spacing_1 + stirrup.Diameter)) + ((stirrup.NumberOfBars - 4) * (stirrup.Spacing_2 + stirrup.Diameter)) + (2d * bendLength);
                        }
                    }

                    value = Math.Max(value, 300d);

                    var supportBar = result.ReinforcementDefinitions.FirstOrDefault(d => d.ReinforcementType == ReinforcementType.Horizontal);
                    if (supportBar != null) {
                        value = Math.Max(value, (10 * supportBar.Diameter) + 260);
                    }
                } else if (result.ReinforcementResultType == ReinforcementResultType.Shear) {
                    var transverseBar = result.ReinforcementDefinitions.Where(d => d.ReinforcementType == ReinforcementType.Shear).FirstOrDefault();

                    value = 6d * transverseBar.Spacing_T;
                }
            } else if (elementType == ConcreteElementType.FaceOfWall) {
                var stirrup = result.ReinforcementDefinitions.Where(d => d.ReinforcementType == ReinforcementType.Vertical).FirstOrDefault();

                value = 2d * (stirrup.Spacing_0 + (2 * stirrup.Diameter) + (2d * Math.Max(stirrup.Diameter, 20d)));
            } else if (elementType == ConcreteElementType.Girder) {
                var hairpin = result.ReinforcementDefinitions.Where(d => d.ReinforcementType == ReinforcementType.Loop).FirstOrDefault();

                var beamBar = result.ReinforcementDefinitions.Where(d => d.ReinforcementType == ReinforcementType.SuspendedGirder).FirstOrDefault();

                if (hairpin != null) {
                    if (double.IsNaN(hairpin.Spacing_1)) {
                        value = hairpin.Spacing_0 + (2 * hairpin.Diameter);
                    } else if (double.IsNaN(hairpin.Spacing_2)) {
                        value = hairpin.Spacing_0 + (2 * hairpin.Diameter) + hairpin.Spacing_1 + (2 * hairpin.Diameter);
                    } else {
                        value = hairpin.Spacing_0 + (2 * hairpin.Diameter) + hairpin.Spacing_1 + (2 * hairpin.Diameter) + ((hairpin.NumberOfBars - 4) * (hairpin.Spacing_2 + hairpin.Diameter));
                    }
                } else {
                    value = 0d;
                }

                if (beamBar != null) {
                    value += (4 * beamBar.Diameter) + (4d * beamBar.Spacing_1) + (2d * Math.Max(beamBar.Diameter, 20d));
                } else {
                    value *= 4d;
                }
            }

            return Math.Min(maxValue, value);
        }

        /// <summary>
        /// The get reinforcement result.
        /// </summary>
        /// <param name="side">
        /// The expansion joint side.
        /// </param>
        /// <param name="resultType">
        /// The reinforcement result type.
        /// </param>
        /// <returns>
        /// The <see cref="ReinforcementResult"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReinforcementResult GetReinforcementResult(ExpansionJointSide side, ReinforcementResultType resultType)
        {
            return side == ExpansionJointSide.Left ? this.elementResult.GetReinforcementResultLeft(this.elementPosition, resultType) : this.elementResult.GetReinforcementResultRight(this.elementPosition, resultType);
        }
        /// <summary>
        /// The get reinforcement results.
        /// </summary>
        /// <param name="side">
        /// The expansion joint side.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable{ReinforcementResult}"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<ReinforcementResult> GetReinforcementResults(ExpansionJointSide side)
        {
            IEnumerable<ReinforcementResult> results = null;

            if (side == ExpansionJointSide.Left) {
                results = this.elementResult.GetReinforcementResultsLeft(this.elementPosition);
            } else {
                results = this.elementResult.GetReinforcementResultsRight(this.elementPosition);
            }

            return results == null ? new List<ReinforcementResult>() : results;
        }
    }
}
