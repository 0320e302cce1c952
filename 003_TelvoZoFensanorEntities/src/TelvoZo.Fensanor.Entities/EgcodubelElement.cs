/*
 * Models a dowel element of the system named by SystemName: its dimensions, core and coating
 * materials, and an optional sleeve. GetElementName builds a display name from the system name,
 * the element's country-specific name and, when a sleeve is set, the sleeve's country-specific
 * name. It appends "Special" when the joint width is not standard for the country.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class EgcodubelElement : DowelSystemElement
    {
        /// <summary>
        /// False whenever no sleeve is set, so lateral movement depends entirely on the sleeve.
        /// </summary>
        public bool AllowsLateralMovement => Sleeve != null && Sleeve.AllowsLateralMovement;
        public Material CoatingMaterial { get; set; }
        public double CoreDiameter { get; set; }
        public Material CoreMaterial { get; set; }
        public double Diameter { get; set; }
        public int DubelId { get; set; }
        public double Length { get; set; }
        public double MinDowelDistance { get; set; }
        public double MinSlabThickness { get; set; }
        public EgcodubelSleeve Sleeve { get; set; }
        public double SleeveLength { get; set; }
        public double SpallingFactor { get; set; }
        public double SuspendedReinforcementDistance { get; set; }
        public override string SystemName => "Egcodubel";
        /// <summary>
        /// For example, with a sleeve and a standard width this gives "Egcodubel A B", where A is
        /// the element's name and B is the sleeve's name. A non-standard width gives "Egcodubel A B
        /// Special".
        /// </summary>
        public override string GetElementName(double jointWidth, Country country)
        {
            if (IsStandardJointWidth(jointWidth, country))
            {
                if (Sleeve != null) return $"{SystemName} {GetCountrySpecificName(country)} {Sleeve.GetCountrySpecificName(country)}";
                return $"{SystemName} {GetCountrySpecificName(country)}";
            }
            if (Sleeve != null) return $"{SystemName} {GetCountrySpecificName(country)} {Sleeve.GetCountrySpecificName(country)} Special";
            return $"{SystemName} {GetCountrySpecificName(country)} Special";
        }
    }
}
