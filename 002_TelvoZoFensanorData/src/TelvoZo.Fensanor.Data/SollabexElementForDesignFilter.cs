using System;
using System.Linq.Expressions;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Data
{
    // This class reduces a set of SollabexElements to those sold in the country for the asked application and uplift
    public class SollabexElementForDesignFilter : FilterSpecification<SollabexElement>
    {
        public Country Country { get; set; }

        public bool AllowsUpliftForces { get; set; }

        public SollabexApplicationType ApplicationType { get; set; }

        public override Expression<Func<SollabexElement, bool>> ToExpression()
        {
            return element => element.IsAvailableInCountry(this.Country)
                && element.AcousticBox.AllowsUpliftForces == this.AllowsUpliftForces
                && element.ApplicationType == this.ApplicationType;
        }
    }
}
