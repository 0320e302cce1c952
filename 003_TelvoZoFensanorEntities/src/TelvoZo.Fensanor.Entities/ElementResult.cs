/*
 * Holds the computed results for one dowel-system element: per-load-combination results, a list of
 * element positions, and left and right reinforcement results grouped by position. Utilization
 * queries scan the load-combination results, skip NaN parts and return NaN when nothing is
 * available. The governing combination is the one with the highest utilization.
 * SaveOriginalPositions and RestoreOriginalPositions work as a pair, with the snapshot kept in its
 * own field until it is restored. DataContract serialization writes the members in the Order
 * values given, with the state field going out through the State property.
 */
using torronia.Toolkit.Geometry;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public abstract class ElementResult : IElementResult
    {
        [DataMember(Name = "DowelSpacingsLeft", Order = 1)]
        public DowelSpacingResult DowelSpacingsLeft { get; set; }

        [DataMember(Name = "DowelSpacingsRight", Order = 2)]
        public DowelSpacingResult DowelSpacingsRight { get; set; }

        /// <summary>
        /// Not a data member, so it is not serialized; each subclass supplies it.
        /// </summary>
        public abstract DowelSystemElement DowelSystemElement { get; }

        /// <summary>
        /// Protected so subclasses can reach the list directly; every utilization and
        /// governing-result query below reads it.
        /// </summary>
        [DataMember(Name = "LoadCombinationResults", Order = 3)]
        protected List<ILoadCombinationResult> loadCombinationResults;

        [DataMember(Name = "Positions", Order = 4)]
        private List<ElementPosition> positions;

        /// <summary>
        /// Each position key maps to a list, so several results of different types can sit at one
        /// position; keys that compare equal share one list.
        /// </summary>
        [DataMember(Name = "ReinforcementResultsLeft", Order = 5)]
        private readonly Dictionary<ElementPosition, List<ReinforcementResult>> reinforcementResultsLeft;

        [DataMember(Name = "ReinforcementResultsRight", Order = 6)]
        private readonly Dictionary<ElementPosition, List<ReinforcementResult>> reinforcementResultsRight;

        /// <summary>
        /// Null means no snapshot exists; HasSavedOriginalPositions relies on exactly that.
        /// </summary>
        [DataMember(Name = "SavedOriginalPositions", Order = 7)]
        private List<ElementPosition> savedOriginalPositions;

        /// <summary>
        /// Serialized through the State property (Order 8) rather than directly; IsStatusOk reads
        /// it.
        /// </summary>
        private ElementResultState state;

        protected ElementResult()
        {
            // Creating every collection here lets the Add and Clear methods use them without null
            // checks.
            this.positions = new List<ElementPosition>();
            this.reinforcementResultsLeft = new Dictionary<ElementPosition, List<ReinforcementResult>>();
            this.reinforcementResultsRight = new Dictionary<ElementPosition, List<ReinforcementResult>>();
            this.loadCombinationResults = new List<ILoadCombinationResult>();
        }

        public virtual ILoadCombinationResult GovLoadCombinationResult
        {
            get
            {
                // Strict greater-than keeps the first of equal maxima: utilizations 0.8, 1.2, 1.2
                // select the second entry. NaN never compares greater, so a list of only NaN
                // values leaves the result null until the fallback below.
                ILoadCombinationResult govLoadCombinationResult = null;
                double maxUtilization = double.NegativeInfinity;
                foreach (ILoadCombinationResult loadCombinationResult in loadCombinationResults)
                {
                    double temp = loadCombinationResult.MaxUtilization;
                    if (temp > maxUtilization)
                    {
                        govLoadCombinationResult = loadCombinationResult;
                        maxUtilization = temp;
                    }
                }

                // Fallback to the first entry when no utilization beat negative infinity; an empty
                // list yields null.
                if (govLoadCombinationResult == null)
                    govLoadCombinationResult = loadCombinationResults.FirstOrDefault();

                return govLoadCombinationResult;
            }
        }

        public IEnumerable<ILoadCombinationResult> LoadCombinationResults
        {
            get
            {
                return loadCombinationResults;
            }
        }

        public virtual double MaxUtilization
        {
            get
            {
                // Combines the concrete and steel maxima, skipping whichever is NaN: concrete NaN
                // and steel 0.7 gives 0.7, and concrete 0.9 with steel 0.7 gives 0.9. If both are
                // NaN the start value is still negative infinity, which is turned into NaN.
                double maxUtilization = double.NegativeInfinity;
                double maxUtilizationConcrete = MaxUtilizationConcrete;
                double maxUtilizationSteel = MaxUtilizationSteel;

                if (!double.IsNaN(maxUtilizationConcrete))
                    maxUtilization = Math.Max(maxUtilization, maxUtilizationConcrete);

                if (!double.IsNaN(maxUtilizationSteel))
                    maxUtilization = Math.Max(maxUtilization, maxUtilizationSteel);

                if (double.IsNegativeInfinity(maxUtilization))
                    return double.NaN;

                return maxUtilization;
            }
        }

        public virtual double MaxUtilizationConcrete
        {
            get
            {
                // DefaultIfEmpty makes an empty list produce NaN instead of throwing in Max.
                return loadCombinationResults.Select((o) => o.MaxUtilizationConcrete).DefaultIfEmpty(double.NaN).Max();
            }
        }

        public virtual double MaxUtilizationSteel
        {
            get
            {
                return loadCombinationResults.Select((o) => o.MaxUtilizationSteel).DefaultIfEmpty(double.NaN).Max();
            }
        }

        public IEnumerable<ElementPosition> Positions
        {
            get
            {
                // Returns the live list, so callers see later AddPosition, ClearPositions or
                // RestoreOriginalPositions changes.
                return this.positions;
            }
        }

        [DataMember(Name = "State", Order = 8)]
        public ElementResultState State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
            }
        }

        public virtual void AddLoadCombinationResult(ILoadCombinationResult loadCombinationResult)
        {
            this.loadCombinationResults.Add(loadCombinationResult);
        }

        public void AddPosition(ElementPosition pos)
        {
            this.positions.Add(pos);
        }

        public void AddReinforcementResultLeft(ElementPosition position, ReinforcementResult result)
        { 
            // Both arguments are checked before any lookup, so a null key never reaches the
            // dictionary.
            if (position == null)
                throw new ArgumentNullException("position");

            if (result == null)
                throw new ArgumentNullException("result");

            List<ReinforcementResult> list;

            // The first result for a position creates that position's list; later results are
            // appended to it, with no check for an existing entry of the same type.
            if (this.reinforcementResultsLeft.ContainsKey(position))
                list = this.reinforcementResultsLeft[position];
            else
            {
                list = new List<ReinforcementResult>();
                this.reinforcementResultsLeft.Add(position, list);
            }

            list.Add(result);
        }

        public void AddReinforcementResultRight(ElementPosition position, ReinforcementResult result)
        {
            if (position == null)
                throw new ArgumentNullException("position");

            if (result == null)
                throw new ArgumentNullException("result");

            List<ReinforcementResult> list;

            // Same grouping as the left side, but stored in the right-side dictionary.
            if (this.reinforcementResultsRight.ContainsKey(position))
                list = this.reinforcementResultsRight[position];
            else
            {
                list = new List<ReinforcementResult>();
                this.reinforcementResultsRight.Add(position, list);
            }

            list.Add(result);
        }

        public void ClearLoadCombinationResults()
        {
            this.loadCombinationResults.Clear();
        }

        /// <summary>
        /// Leaves the reinforcement dictionaries and any saved snapshot untouched.
        /// </summary>
        public void ClearPositions()
        {
            this.positions.Clear();
        }

        /// <summary>
        /// Clears both sides together; positions and load-combination results stay as they are.
        /// </summary>
        public void ClearReinforcementResults()
        {
            this.reinforcementResultsLeft.Clear();
            this.reinforcementResultsRight.Clear();
        }

        public virtual ILoadCombinationResult GetGovLoadCombinationResult(ReinforcementResultType resultType)
        {
            // Same scan as GovLoadCombinationResult, but it ranks by the utilization for the given
            // result type; ties and the empty or all-NaN fallback behave the same way.
            ILoadCombinationResult govLoadCombinationResult = null;
            double maxUtilization = double.NegativeInfinity;
            foreach (ILoadCombinationResult loadCombinationResult in loadCombinationResults)
            {
                double temp = loadCombinationResult.GetMaxUtilization(resultType);
                if (temp > maxUtilization)
                {
                    govLoadCombinationResult = loadCombinationResult;
                    maxUtilization = temp;
                }
            }

            if (govLoadCombinationResult == null)
                govLoadCombinationResult = loadCombinationResults.FirstOrDefault();

            return govLoadCombinationResult;
        }

        public double GetMaxUtilization(ReinforcementResultType resultType)
        {
            double maxUtilization = double.NegativeInfinity;
            // Only the concrete part is filtered by resultType; the steel part is the overall
            // MaxUtilizationSteel.
            double maxUtilizationConcrete = GetMaxUtilizationConcrete(resultType);
            double maxUtilizationSteel = MaxUtilizationSteel;

            if (!double.IsNaN(maxUtilizationConcrete))
                maxUtilization = Math.Max(maxUtilization, maxUtilizationConcrete);

            if (!double.IsNaN(maxUtilizationSteel))
                maxUtilization = Math.Max(maxUtilization, maxUtilizationSteel);

            if (double.IsNegativeInfinity(maxUtilization))
                return double.NaN;

            return maxUtilization;
        }
        
        public double GetMaxUtilizationConcrete(ReinforcementResultType resultType)
        {
            return loadCombinationResults.Select((o) => o.GetMaxUtilizationConcrete(resultType)).DefaultIfEmpty(double.NaN).Max();
        }
        
        public ReinforcementResult GetReinforcementResultLeft(ElementPosition position, ReinforcementResultType resultType)
        {
            if (position == null)
                throw new ArgumentNullException("position");

            // Returns the first entry of the requested type at that position, or null when the
            // position is unknown or holds no such type.
            if (this.reinforcementResultsLeft.ContainsKey(position))
                return this.reinforcementResultsLeft[position].FirstOrDefault(o => o.ReinforcementResultType == resultType);

            return null;
        }
        
        public ReinforcementResult GetReinforcementResultRight(ElementPosition position, ReinforcementResultType resultType)
        {
            if (position == null)
                throw new ArgumentNullException("position");

            if (this.reinforcementResultsRight.ContainsKey(position))
                return this.reinforcementResultsRight[position].FirstOrDefault(o => o.ReinforcementResultType == resultType);

            return null;
        }
        
        public IEnumerable<ReinforcementResult> GetReinforcementResultsLeft(ElementPosition position)
        {
            if (position == null)
                throw new ArgumentNullException("position");

            // An unknown position gives null rather than an empty sequence; a known one gives the
            // stored list itself.
            if (this.reinforcementResultsLeft.ContainsKey(position))
                return this.reinforcementResultsLeft[position];

            return null;
        }

        public IEnumerable<ReinforcementResult> GetReinforcementResultsRight(ElementPosition position)
        {
            if (position == null)
                throw new ArgumentNullException("position");

            if (this.reinforcementResultsRight.ContainsKey(position))
                return this.reinforcementResultsRight[position];

            return null;
        }
        
        public bool HasReinforcementResultLeft(ReinforcementResultType resultType)
        {
            // True when the list of at least one position holds an entry of the given type; with
            // an empty dictionary it is false.
            return this.reinforcementResultsLeft.Values.
                   Where((list) => list.
                   Any((item) => item.ReinforcementResultType == resultType)).
                   Any();
        }

        public bool HasReinforcementResultRight(ReinforcementResultType resultType)
        {
            return this.reinforcementResultsRight.Values.
                   Where((list) => list.
                   Any((item) => item.ReinforcementResultType == resultType)).
                   Any();
        }

        public bool HasSavedOriginalPositions()
        {
            return this.savedOriginalPositions != null;
        }

        public bool IsStatusOk(ReinforcementResultType resultType)
        {
            // The governing combination for this result type supplies both the steel proofs and
            // the type-specific concrete proofs checked below.
            ILoadCombinationResult loadCombinationResult = GetGovLoadCombinationResult(resultType);

            // Any state other than Ok returns false without looking at proofs. Otherwise proofs
            // marked NotRelevant are dropped and every remaining proof must be Ok; if none remain,
            // All returns true.
            if (this.state == ElementResultState.Ok)
                return loadCombinationResult.GetSteelProofs().Where((o) => o.ProofState != ProofState.NotRelevant).
                   Concat(loadCombinationResult.GetConcreteProofs(resultType).Where((o) => o.ProofState != ProofState.NotRelevant)).
                   All((o) => o.ProofState == ProofState.Ok);

            return false;
        }

        public void RestoreOriginalPositions()
        {
            // Without a snapshot there is nothing to restore and the current positions stay.
            if (this.HasSavedOriginalPositions() == false)
                return;

            // The snapshot list becomes the live list, and the field is cleared so a later
            // SaveOriginalPositions takes a fresh snapshot.
            this.positions = this.savedOriginalPositions;

            this.savedOriginalPositions = null;
        }

        public void SaveOriginalPositions()
        {
            // While a snapshot exists, further saves do nothing, so the first saved state is the
            // one that a restore brings back.
            if (this.HasSavedOriginalPositions())
                return;

            // A new list means later AddPosition or ClearPositions calls do not change the
            // snapshot; each element goes through Clone instead of sharing the reference.
            this.savedOriginalPositions = new List<ElementPosition>(this.positions.Count);

            foreach (ElementPosition position in this.positions)
                this.savedOriginalPositions.Add((ElementPosition)position.Clone());
        }
    }
}
