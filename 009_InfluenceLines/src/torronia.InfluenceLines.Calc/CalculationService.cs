/*
 * Computes support reactions for a span: point loads are gathered, with each line load split into
 * point loads up to the end point, then the constraints, the start and end points and the loads go
 * to InfluenceLineSolver, whose reactions are copied into the Output.
 */
using System.Collections.Generic;
using System.Linq;

namespace torronia.InfluenceLines.Calc
{
    public class CalculationService
    {
        public CalculationService()
        {
          
        }

        public Output Calculate(Input calcInput)
        {
            var result = new Output();

            // Evaluate Reactions
            List<PointLoad> pls;
            Dictionary<double, double> reactions;

            // The end point is used as the right boundary when line loads are split.
            pls = GetPointLoadsFromInput(calcInput, calcInput.EndPoint);


            var influenceLineSolver = new InfluenceLineSolver(calcInput.GetAllConstraints(), new List<double> { calcInput.StartPoint, calcInput.EndPoint }, pls);

            reactions = influenceLineSolver.EvaluateReactions();

            // Format Output
            foreach (var key in reactions.Keys)
            {
                // Each solver key is added with its value.
                result.AddReaction(key, reactions[key]);
            }

            return result;

        }

        private List<PointLoad> GetPointLoadsFromInput(Input input, double rightBoundary)
        {
            var result = input.GetAllPointLoads();

            // Without line loads, GetAllPointLoads' list is returned as is, with no sorting.
            if (input.LineLoadsCount != 0)
            {
                // convert load lines to point loads
                List<PointLoad> lpl = new List<PointLoad>();

                for (var i = 0; i < input.LineLoadsCount; i++)
                {
                    lpl.AddRange(input.GetLineLoad(i).SplitIntoPointLoads(input.GetAllConstraints(), rightBoundary));
                }
                result.AddRange(lpl);
                // Sorting by Position happens only after merging. OrderBy is stable, so loads at
                // equal positions keep their order, with given point loads first.
                result = result.OrderBy(c => c.Position).ToList();
            }

            return result;
        }
    }
}
