/*
 * Holds an id, a name and three double values; the data contract is opt-in and only Id carries
 * DataMember, so the other four properties are left out when serialized.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class ConcreteClass
    {
        #region Autoimplemented Properties

        public double CharCylinderCompressiveStrength { get; set; }

        [DataMember(Name = "Id", Order = 1)]
        public int Id { get; set; }

        public double MeanCylinderCompressiveStrength { get; set; }

        public double ModulusOfElasticity { get; set; }

        public string Name { get; set; }
        #endregion
    }
}
