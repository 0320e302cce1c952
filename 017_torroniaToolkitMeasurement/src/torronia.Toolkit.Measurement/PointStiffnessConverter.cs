/*
 * Defines conversions between KilonewtonPerM, the unit given to the base constructor, and each
 * other PointStiffnessUnit.
 */
namespace torronia.Toolkit.Measurement
{
    public class PointStiffnessConverter:UnitConverter<PointStiffnessUnit>
    {
        #region Instance

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PointStiffnessConverter() : base(PointStiffnessUnit.KilonewtonPerM)
        {
            // Each call registers a pair of mutually inverse functions; for NewtonPerMm both
            // multiply by 1.0, so its numbers match KilonewtonPerM.
            RegisterConversion(PointStiffnessUnit.NewtonPerMm, o => o * 1.0, o => o * 1.0);
            RegisterConversion(PointStiffnessUnit.KilonewtonPerMm, o => o * 1000.0, o => o * 0.001);
            RegisterConversion(PointStiffnessUnit.PoundPerIn, o => o * 0.17512679, o => o / 0.17512679 );
        }
        #endregion
    }
}
