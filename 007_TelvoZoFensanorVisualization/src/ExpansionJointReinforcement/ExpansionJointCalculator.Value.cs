namespace ExpansionJointReinforcement {
    using System.Linq;
    using System.Runtime.CompilerServices;
    using TelvoZo.Fensanor.Entities;

    internal partial class ExpansionJointCalculator {
        /// <summary>
        /// The reinforcement value: the depth the reinforcement of a result takes in the concrete, with its cover.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetReinforcementValue(ExpansionJointSide side, ReinforcementResult result)
        {
            var length = result.ReinforcementDefinitions.Select(d => d.Length).DefaultIfEmpty(double.NaN).Max();
            return length + this.expansionJoint.DowelConnection.ConcreteCoverSide;
        }
    }
}
