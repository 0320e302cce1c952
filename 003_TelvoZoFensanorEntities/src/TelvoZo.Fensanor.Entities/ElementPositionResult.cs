/*
 * Holds three double values as a data contract; each member's Name and Order set its element name
 * and position when serialized.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class ElementPositionResult
    {
        /// <summary>
        /// Changing a Name or Order here changes the serialized element name or its position in the
        /// output.
        /// </summary>
        [DataMember(Name = "DynamicLoadAmplitude", Order = 1)]
        public double DynamicLoadAmplitude { get; set; }

        [DataMember(Name = "HorizontalLoad", Order = 2)]
        public double HorizontalLoad { get; set; }

        [DataMember(Name = "VerticalLoad", Order = 3)]
        public double VerticalLoad { get; set; }
    }
}
