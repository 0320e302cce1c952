/*
 * Builds the line stiffness converter around KilonewtonPerMetrePerM, which is passed to the base
 * constructor, and registers one pair of lambdas for each other unit. Each pair is reciprocal, for
 * example × 1000 with × 0.001.
 */
namespace torronia.Toolkit.Measurement
{
    public class LineStiffnessConverter : UnitConverter<LineStiffnessUnit>
    {
        public LineStiffnessConverter() : base(LineStiffnessUnit.KilonewtonPerMetrePerM)
        {
            RegisterConversion(LineStiffnessUnit.NewtonPerMillimetrePerMm, o => o * 1000, o => o * 0.001);
            RegisterConversion(LineStiffnessUnit.KilonewtonPerMillimetrePerMm, o => o * 1000000, o => o * 0.000001);
            RegisterConversion(LineStiffnessUnit.KilonewtonPerMetrePerMm, o => o * 1000, o => o * 0.001);
            RegisterConversion(LineStiffnessUnit.PoundPerInchPerIn, o => o * 6.89475433, o => o / 6.89475433);
        }
    }
}
