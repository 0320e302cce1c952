/*
 * Registers a written-out name and a symbol for each of the four PointStiffnessUnit values, which
 * PointStiffness's shared formatter uses when turning quantities into text.
 */
namespace torronia.Toolkit.Measurement
{
    public class PointStiffnessUnitInfo : UnitInfo<PointStiffnessUnit>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PointStiffnessUnitInfo()
            : base()
        {
            // Each call pairs a unit with its full name and its symbolic form.
            this.RegisterInfo(PointStiffnessUnit.KilonewtonPerM, "Kilonewton per Metre", "kN * 1/m");
            this.RegisterInfo(PointStiffnessUnit.NewtonPerMm, "Newton per Millimetre", "N * 1/mm");
            this.RegisterInfo(PointStiffnessUnit.KilonewtonPerMm, "Kilonewton per Millimetre", "kN * 1/mm");
            this.RegisterInfo(PointStiffnessUnit.PoundPerIn, "Pound per Inch", "lb * 1/in");
        }
    }
}
