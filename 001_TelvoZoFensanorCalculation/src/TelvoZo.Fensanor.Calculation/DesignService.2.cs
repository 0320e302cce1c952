namespace TelvoZo.Fensanor.Calculation
{
    public partial class DesignService
    {
        internal static void SetBondStrength(object result, double value)
        {
            ((BondStrengthResult)result).FactorBd = value;
        }
    }
}
