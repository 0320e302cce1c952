namespace TelvoZo.Fensanor.Entities
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines the <see cref="SollabexLightElementResult" />.
    /// </summary>
    [DataContract]
    public class SollabexLightElementResult : ElementResult
    {
        /// <summary>
        /// Gets the dowel <see cref="DowelSystemElement"/>.
        /// </summary>
        public override DowelSystemElement DowelSystemElement
        {
            // Exposes Element through the base type and returns null until Element is set. The
            // data is written only through Element, which has [DataMember].
            get { return this.Element; }
        }

        /// <summary>
        /// Gets or sets the element.
        /// </summary>
        [DataMember(Name = "Element", Order = 1)]
        public SollabexLightElement Element { get; set; }
    }
}
