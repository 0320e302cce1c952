using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Data;
using torronia.Nelin.Intf;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class CalculationService
    {
    }
}
