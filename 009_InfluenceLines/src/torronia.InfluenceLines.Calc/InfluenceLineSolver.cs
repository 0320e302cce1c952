using System.Collections.Generic;
using System.Linq;

namespace torronia.InfluenceLines.Calc
{
    /// <summary>
    /// Support reactions of a continuous beam of constant bending stiffness that rests on rigid point supports
    /// (the constraints) and reaches from its start to its end point, free beyond the outer supports.
    /// Solved by the force method: the unknown moments over the inner supports follow from the three-moment
    /// equation, the moments over the outer supports from the cantilevers. Each reaction is, by superposition,
    /// the sum of the loads times that reaction's influence line at their positions.
    /// </summary>
    public class InfluenceLineSolver
    {
        private readonly List<double> supports;
        private readonly List<PointLoad> loads;

        /// <param name="constraints">Positions of the supports.</param>
        /// <param name="boundaries">Start and end point of the beam; loads outside them are not on the beam.</param>
        /// <param name="pointLoads">Point loads (position, value); a positive load gives positive reactions.</param>
        public InfluenceLineSolver(List<double> constraints, List<double> boundaries, List<PointLoad> pointLoads)
        {
            supports = constraints.Distinct().OrderBy(c => c).ToList();
            double start = boundaries.Min();
            double end = boundaries.Max();
            loads = pointLoads.Where(p => p.Position >= start && p.Position <= end).ToList();
        }

        /// <summary>
        /// Evaluates the reaction of every support.
        /// </summary>
        /// <returns>The reactions by support position.</returns>
        public Dictionary<double, double> EvaluateReactions()
        {
            var result = new Dictionary<double, double>();
            int n = supports.Count;
            if (n == 0)
            {
                return result;
            }
            if (n == 1)
            {
                // only the vertical equilibrium can be met
                result.Add(supports[0], loads.Sum(p => p.LoadValue));
                return result;
            }

            var moments = new double[n];        // support moments, sagging positive
            var rhs = new double[n];
            var reactions = new double[n];
            var spanLoads = new List<PointLoad>[n];   // spanLoads[j]: loads between supports j-1 and j
            for (int j = 1; j < n; j++)
            {
                spanLoads[j] = new List<PointLoad>();
            }

            foreach (var load in loads)
            {
                if (load.Position <= supports[0])
                {
                    moments[0] -= load.LoadValue * (supports[0] - load.Position);
                    reactions[0] += load.LoadValue;
                }
                else if (load.Position > supports[n - 1])
                {
                    moments[n - 1] -= load.LoadValue * (load.Position - supports[n - 1]);
                    reactions[n - 1] += load.LoadValue;
                }
                else
                {
                    int j = supports.BinarySearch(load.Position);
                    spanLoads[j < 0 ? ~j : j].Add(load);
                }
            }

            // three-moment equation at the inner supports i = 1..n-2:
            // M(i-1) L(i) + 2 M(i) (L(i) + L(i+1)) + M(i+1) L(i+1) = -6 EI (end rotations of the simple spans)
            for (int j = 1; j < n; j++)
            {
                double length = supports[j] - supports[j - 1];
                foreach (var load in spanLoads[j])
                {
                    double a = load.Position - supports[j - 1];
                    double b = length - a;
                    if (j < n - 1)
                    {
                        rhs[j] -= load.LoadValue * a * (length * length - a * a) / length;
                    }
                    if (j > 1)
                    {
                        rhs[j - 1] -= load.LoadValue * b * (length * length - b * b) / length;
                    }
                }
            }

            if (n > 2)
            {
                // tridiagonal system (Thomas algorithm) for M(1)..M(n-2); the outer moments are known
                rhs[1] -= (supports[1] - supports[0]) * moments[0];
                rhs[n - 2] -= (supports[n - 1] - supports[n - 2]) * moments[n - 1];
                var diagonal = new double[n];
                for (int i = 1; i <= n - 2; i++)
                {
                    double left = supports[i] - supports[i - 1];
                    double right = supports[i + 1] - supports[i];
                    diagonal[i] = 2.0 * (left + right);
                    if (i > 1)
                    {
                        double factor = left / diagonal[i - 1];
                        diagonal[i] -= factor * (supports[i] - supports[i - 1]);
                        rhs[i] -= factor * rhs[i - 1];
                    }
                }
                for (int i = n - 2; i >= 1; i--)
                {
                    double upper = i < n - 2 ? (supports[i + 1] - supports[i]) * moments[i + 1] : 0.0;
                    moments[i] = (rhs[i] - upper) / diagonal[i];
                }
            }

            // span reactions: simple-span part plus the part of the support moments
            for (int j = 1; j < n; j++)
            {
                double length = supports[j] - supports[j - 1];
                foreach (var load in spanLoads[j])
                {
                    double a = load.Position - supports[j - 1];
                    reactions[j - 1] += load.LoadValue * (length - a) / length;
                    reactions[j] += load.LoadValue * a / length;
                }
                double shear = (moments[j] - moments[j - 1]) / length;
                reactions[j - 1] += shear;
                reactions[j] -= shear;
            }

            for (int i = 0; i < n; i++)
            {
                result.Add(supports[i], reactions[i]);
            }
            return result;
        }
    }
}
