/*
 * Collects reinforcement definitions under one result type for serialization. The list is private
 * and changed only through the add and clear methods, while callers read it as an enumerable.
 * Because the list's DataMember sits on the field, the result type is written first (Order 1) and
 * the list second (Order 2).
 */
namespace TelvoZo.Fensanor.Entities
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;

    [DataContract]
    public class ReinforcementResult
    {
        [DataMember(Name = nameof(ReinforcementDefinitions), Order = 2)]
        private List<ReinforcementDefinition> reinforcementDefinitions;

        private ReinforcementResultType reinforcementResultType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReinforcementResult()
        {
            // Starts with an empty list so adding and enumerating work right after construction.
            reinforcementDefinitions = new List<ReinforcementDefinition>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddReinforcementDefinition(
            ReinforcementDefinition reinforcementDefinition)
        {
            // Appends without checking for null or duplicates, keeping insertion order.
            reinforcementDefinitions.Add(reinforcementDefinition);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearReinforcementDefinitions()
        {
            reinforcementDefinitions.Clear();
        }

        public IEnumerable<ReinforcementDefinition> ReinforcementDefinitions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return reinforcementDefinitions; }
        }

        [DataMember(Name = nameof(ReinforcementResultType), Order = 1)]
        public ReinforcementResultType ReinforcementResultType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return reinforcementResultType; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { reinforcementResultType = value; }
        }
    }
}
