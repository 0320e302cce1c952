/*
 * Holds a country's design constants and contact details, plus two private sets of available
 * concrete classes and reinforcement diameters. The sets change only through the Add and Clear
 * methods, and the Get methods return sorted copies of them. Only Id is marked as a data member,
 * so a serialized Country carries just its Id; every other property and both sets come back at
 * their defaults.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Under DataContract the serializer skips any member that lacks DataMember, which is why the
    /// many properties below are not written out.
    /// </summary>
    [DataContract]
    public class Country
    {
        /// <summary>
        /// HashSet drops duplicates, so adding a concrete class equal to one already present leaves
        /// the set unchanged; equality is whatever ConcreteClass itself defines.
        /// </summary>
        private HashSet<ConcreteClass> availableConcreteClasses;
        /// <summary>
        /// Uses exact double equality: 12.0 added twice is stored once, but 12.0 and 12.000001
        /// become two entries.
        /// </summary>
        private HashSet<double> availableReinforcementDiameters;

        public Country()
        {
            availableConcreteClasses = new HashSet<ConcreteClass>();
            availableReinforcementDiameters = new HashSet<double>();
        }

        /// <summary>
        /// The data contract serializer does not run the constructor, so without this callback both
        /// sets would be null after deserialization and any Add, Clear or Get call would throw.
        /// They start empty because their contents are never serialized.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            availableConcreteClasses = new HashSet<ConcreteClass>();
            availableReinforcementDiameters = new HashSet<double>();
        }

        public double BetaFactorPunchingInnerSupport { get; set; }

        public double BetaFactorPunchingOuterSupport { get; set; }

        public double BondConditionFactorGood { get; set; }

        public double BondConditionFactorPoor { get; set; }

        public double CharLongitudinalReinforcementShearResistanceConst { get; set; }

        public double CharPunchingResistanceConst { get; set; }

        public double CompressiveStrutAngle { get; set; }

        public double CompressiveStrutStressStateFactor { get; set; }

        public double DefaultMaterialSafetyFactorConcrete { get; set; }

        public double DefaultMaterialSafetyFactorReinforcement { get; set; }

        public double DefaultMaterialSafetyFactorSteel { get; set; }

        public double DefaultReductionFactorPermLoad { get; set; }

        public double DefaultReductionFactorVarLoad { get; set; }

        public Material DefaultReinforcementMaterial { get; set; }

        public double DefaultSafetyFactorPermLoad { get; set; }

        public double DefaultSafetyFactorVarLoad { get; set; }

        public double DefaultShearCapacityReductionFactor { get; set; }

        public double FrictionFactorConcreteLateral { get; set; }

        public double FrictionFactorConcreteLongitudinal { get; set; }

        public double FrictionFactorSteelLateral { get; set; }

        public double FrictionFactorSteelLongitudinal { get; set; }

        public string HomepageUrl { get; set; }

        /// <summary>
        /// Id is the only serialized member, and Order fixes its position in the serialized output.
        /// </summary>
        [DataMember(Name = nameof(Id), Order = 1)]
        public int Id { get; set; }

        public string IsoCountryCode { get; set; }

        public double MaxReinforcementPercentagePunching { get; set; }

        public string MfoCity { get; set; }

        public string MfoCompanyName { get; set; }

        public string MfoContactPerson { get; set; }

        public string MfoCountry { get; set; }

        public string MfoEmail { get; set; }

        public string MfoFaxNumber { get; set; }

        public string MfoPhoneNumber { get; set; }

        public string MfoPostalCode { get; set; }

        public string MfoStreet { get; set; }

        public double MinShearResistanceFactor { get; set; }

        public string Name { get; set; }

        public double ReductionFactorConcreteMaterial { get; set; }

        public double ReinforcementBarDiameterFactorLe32 { get; set; }

        public double ShearCrackReductionFactor { get; set; }

        public string TechDocsUrl { get; set; }

        public string TenderTextsUrl { get; set; }

        public void AddAvailableConcreteClass(ConcreteClass concreteClass)
        {
            availableConcreteClasses.Add(concreteClass);
        }

        public void AddAvailableReinforcementDiameter(double diameter)
        {
            availableReinforcementDiameters.Add(diameter);
        }

        public void ClearAvailableConcreteClasses()
        {
            availableConcreteClasses.Clear();
        }

        public void ClearAvailableReinforcementDiameters()
        {
            availableReinforcementDiameters.Clear();
        }

        /// <summary>
        /// Builds a new list sorted by Name, so the caller gets a snapshot that later Add or Clear
        /// calls do not change and that cannot alter the internal set.
        /// </summary>
        public IReadOnlyCollection<ConcreteClass> GetAvailableConcreteClasses()
        {
            return availableConcreteClasses.OrderBy(o => o.Name).ToList();
        }

        /// <summary>
        /// Returns a new list sorted ascending: for example, diameters added as 16, 8, 12 come back
        /// as 8, 12, 16.
        /// </summary>
        public IReadOnlyCollection<double> GetAvailableReinforcementDiameters()
        {
            return availableReinforcementDiameters.OrderBy(o => o).ToList();
        }
    }
}
