/*
 * Carries an element in a result and also exposes it as the generic DowelSystemElement.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class EgcodubelElementResult : ElementResult
    {
        public EgcodubelElementResult()
        {
        }
        /// <summary>
        /// Returns null until Element is set.
        /// </summary>
        public override DowelSystemElement DowelSystemElement => Element;
        [DataMember(Name = nameof(Element), Order = 1)]
        public EgcodubelElement Element { get; set; }
    }
}
