/*
 * Stores the inputs for one calculation: the start and end points, constraint positions, point
 * loads and line loads. Items are added one at a time and read back by index or through the
 * counts. GetAllConstraints and GetAllPointLoads return new lists, so changes to those lists do
 * not reach the stored ones, but the PointLoad objects inside are still shared.
 */
using System.Collections.Generic;

namespace torronia.InfluenceLines.Calc
{
    public class Input
    {
        private List<double> constraints;
        private List<PointLoad> pointLoads;
        private List<LineLoad> lineLoads;

        private double startPoint;
        private double endPoint;

        public double StartPoint
        {
            get { return startPoint; }
            set { startPoint = value; }
        }

        public double EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        public int ConstraintsCount
        {
            get { return constraints.Count; }
        }

        public int PointLoadsCount
        {
            get { return pointLoads.Count; }
        }

        public int LineLoadsCount
        {
            get { return lineLoads.Count; }
        }

        /// <summary>
        /// All three lists start empty, so the counts are zero and any index getter throws until
        /// something is added.
        /// </summary>
        public Input() { constraints = new List<double>(); pointLoads = new List<PointLoad>(); lineLoads = new List<LineLoad>(); }

        public void AddConstraint(double c) { constraints.Add(c); }
        /// <summary>
        /// Throws ArgumentOutOfRangeException when index is negative or not below ConstraintsCount.
        /// </summary>
        public double GetConstraint(int index) { return constraints[index]; }
        public List<double> GetAllConstraints() { return new List<double>(constraints); }
        public List<PointLoad> GetAllPointLoads() { return new List<PointLoad>(pointLoads); }
        public void AddPointLoad(PointLoad pl) { pointLoads.Add(pl); }
        public PointLoad GetPointLoad(int index) { return pointLoads[index]; }
        public void AddLineLoad(LineLoad ll) { lineLoads.Add(ll); }
        public LineLoad GetLineLoad(int index) { return lineLoads[index]; }
        public void ClearAllConstraints() { constraints.Clear(); }
    }
}
