/*
 * Wraps a FensanorDndElement in an element result, returning the same instance through both the
 * typed Element and the base DowelSystemElement property.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class FensanorDndElementResult : ElementResult
    {
        public override DowelSystemElement DowelSystemElement => Element;

        [DataMember(Name = "Element", Order = 1)]
        public new FensanorDndElement Element { get; set; }

        public FensanorDndElementResult() => this.Element = new FensanorDndElement();
    }
}
