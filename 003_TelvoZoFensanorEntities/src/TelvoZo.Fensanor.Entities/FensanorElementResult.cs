/*
 * Pairs a result with a FensanorElement: the typed Element hides the inherited one,
 * DowelSystemElement returns it, and the constructor creates it non-null.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class FensanorElementResult : ElementResult
    {
        public override DowelSystemElement DowelSystemElement => Element;

        [DataMember(Name = "Element", Order = 1)]
        public new FensanorElement Element { get; set; }

        public FensanorElementResult() => this.Element = new FensanorElement();
    }
}
