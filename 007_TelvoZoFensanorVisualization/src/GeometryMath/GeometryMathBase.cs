using System;

namespace GeometryMath
{
    /// <summary>
    /// Gemeinsame Berechnungen für die Stabgeometrie.
    /// </summary>
    internal abstract class GeometryMathBase
    {
        /// <summary>
        /// Mittelwert aus Biegeradius und halbem Stabdurchmesser, gewichtet mit Wurzel 2.
        /// </summary>
        internal static double ComputeBlendedRadius(double d)
        {
            double bendRadius = ScaleByThreshold(d);
            double sqrt2 = Math.Sqrt(2.0);
            // The two weights sum to 2; for d = 10: 0.293 · 20 + 1.707 · 5 ≈ 14.39.
            return (1.0 - 1.0 / sqrt2) * bendRadius + (1.0 + 1.0 / sqrt2) * (d / 2.0);
        }

        /// <summary>
        /// Biegeradius: unter 20 der doppelte, sonst der 3,5-fache Stabdurchmesser.
        /// </summary>
        internal static double ScaleByThreshold(double d)
        {
            // Exactly 20 takes the 3.5-fold branch, and so does NaN, because the test is negated.
            if (!(d < 20.0))
            {
                return 3.5 * d;
            }
            return 2.0 * d;
        }
    }
}
