/*
 * Collects the candidate element results of a dowel connection, along with the failure states
 * recorded for it, and chooses one result as the selected solution. Callers fill the collections
 * through the Add methods and reset them through the Clear methods. SelectBestSolution then takes
 * the first entry from GetSortedElementResults, so the sort order decides which result is chosen.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class DowelConnectionResult
    {
        #region Constructors

        /// <summary>
        /// Both collections start empty, so the Add and Clear methods can be called at once; the
        /// reinforcement result type defaults to Normal.
        /// </summary>
        public DowelConnectionResult()
        {
            elementResults = new List<IElementResult>();
            FailedResultStates = new HashSet<ElementResultState>();
            SelectedReinforcementResultType = ReinforcementResultType.Normal;
        }

        #endregion

        #region Properties

        [DataMember(Name = nameof(DowelConnection), Order = 3)]
        public DowelConnection DowelConnection { get; set; }
        /// <summary>
        /// Readable only through ElementResults; it changes only through AddElementResult and
        /// ClearElementResults.
        /// </summary>
        [DataMember(Name = nameof(ElementResults), Order = 1)]
        private List<IElementResult> elementResults;
        public IEnumerable<IElementResult> ElementResults => elementResults;
        [DataMember(Name = "FailedResultStates", Order = 2)]
        private HashSet<ElementResultState> FailedResultStates;
        private IElementResult selectedElementResult;

        [DataMember(Name = nameof(SelectedElementResult), Order = 4)]
        public IElementResult SelectedElementResult
        {
            get => selectedElementResult; set => selectedElementResult = value;
        }

        private ReinforcementResultType selectedReinforcemented;

        [DataMember(Name = nameof(SelectedReinforcementResultType), Order = 5)]
        public ReinforcementResultType SelectedReinforcementResultType { get => selectedReinforcemented; set => selectedReinforcemented = value; }

        #endregion

        #region Methods

        public void AddElementResult(IElementResult elementResult)
        {
            elementResults.Add(elementResult);
        }
        public void AddResultState(ElementResultState rs)
        {
            FailedResultStates.Add(rs);
        }
        public void ClearElementResults()
        {
            elementResults.Clear();
        }
        public void ClearResultStates()
        {
            FailedResultStates.Clear();
        }

        /// <summary>
        /// Ok results come first, cheapest first, where cost is unit price times position count.
        /// For example, price 10 with 3 positions gives 30 and ranks ahead of price 8 with 4
        /// positions, which gives 32. Ties go to the higher utilization, then to the name. All
        /// other results follow, lowest utilization first, then by name.
        /// </summary>
        public IEnumerable<IElementResult> GetSortedElementResults()
        {
            return elementResults
                .Where(x => x.State == ElementResultState.Ok)
                .OrderBy(o => o.DowelSystemElement.UnitPrice * o.Positions.Count())
                .ThenByDescending(o => o.MaxUtilization)
                .ThenBy(o => o.DowelSystemElement.Name)
                .ToList()
                .Concat(elementResults
                .Where(x => x.State != ElementResultState.Ok)
                .OrderBy(o => o.MaxUtilization)
                .ThenBy(o => o.DowelSystemElement.Name));
        }

        /// <summary>
        /// Returns null once at least one element result has been added, so the failed states are
        /// returned only while the result list is empty.
        /// </summary>
        public IEnumerable<ElementResultState> GetAllFailedResultStates()
        {
            if (elementResults.Count > 0)
            {
                return null;
            }
            return FailedResultStates;
        }

        /// <summary>
        /// Picks the cheapest Ok result; if there is none, it picks the failed result with the
        /// lowest utilization. It sets null when there are no results.
        /// </summary>
        public void SelectBestSolution()
        {
            SelectedElementResult = GetSortedElementResults().FirstOrDefault();
        }

        #endregion
    }
}
