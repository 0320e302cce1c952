using System;
using System.Linq.Expressions;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Data
{
    // This class reduces a set of EgcodubelElements to those sold in the country with the asked movement and materials
    public class EgcodubelElementForDesignFilter : FilterSpecification<EgcodubelElement>
    {
        public Country Country { get; set; }

        public bool WithLateralMovement { get; set; }

        public MaterialType SleeveMaterialType { get; set; }

        public MaterialType CoatingMaterialType { get; set; }

        public override Expression<Func<EgcodubelElement, bool>> ToExpression()
        {
            return element => element.IsAvailableInCountry(this.Country)
                && element.AllowsLateralMovement == this.WithLateralMovement
                && element.Sleeve.Material.MaterialType == this.SleeveMaterialType
                && element.CoatingMaterial.MaterialType == this.CoatingMaterialType;
        }
    }
}
