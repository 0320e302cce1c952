/*
 * Holds dowel connection results in one list that is serialized directly and changed only through
 * the add and clear methods.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class DesignResult
    {
        /// <summary>
        /// The private field itself is the serialized member.
        /// </summary>
        [DataMember(Name = "DowelConnectionResults", Order = 1)]
        private List<DowelConnectionResult> dowelConnectionResults;

        public DesignResult()
        {
            dowelConnectionResults = new List<DowelConnectionResult>();
        }

        /// <summary>
        /// Exposes the live list, not a copy.
        /// </summary>
        public IEnumerable<DowelConnectionResult> DowelConnectionResults => dowelConnectionResults;

        public void AddDowelConnectionResult(DowelConnectionResult dowelConnectionResult)
        {
            dowelConnectionResults.Add(dowelConnectionResult);
        }

        public void ClearDowelConnectionResults()
        {
            dowelConnectionResults.Clear();
        }
    }
}
