/*
 * Models a load that varies linearly between consecutive PointLoad samples and turns it into many
 * small equivalent point loads.
 */
using System;
using System.Collections.Generic;

namespace torronia.InfluenceLines.Calc
{
    public class LineLoad
    {
        private List<PointLoad> pointLoad;

        public LineLoad() { pointLoad = new List<PointLoad>(); }
        public LineLoad(List<PointLoad> pointLoad)
        {
            // The caller's list is kept by reference, so later changes to it also change this
            // load.
            this.pointLoad = pointLoad;
        }
        public int PointLoadsCount
        {
            get { return pointLoad.Count; }
        }

        public void AddPointLoad(PointLoad p) { pointLoad.Add(p); }
        public PointLoad GetPointLoad(int index) { return pointLoad[index]; }

        /// <summary>
        /// Each pair of neighbouring samples is cut into ceil(length / c) elements, where c is 1%
        /// of jointLength. Each element becomes a point load at its midpoint whose value is its
        /// trapezoid area. For example, with jointLength 100, c is 1. Samples (0, 2) and (2, 4)
        /// give two elements: (0.5, 2.5) and (1.5, 3.5), which sum to the full area of 6. Fewer
        /// than two samples, or samples that do not increase in position, give no elements.
        /// </summary>
        public List<PointLoad> SplitIntoPointLoads(List<double> inBounds, double jointLength)
        {
            double c = 0.01 * jointLength;
            List<PointLoad> outLoads = new List<PointLoad>();

            for (int i = 0; i < pointLoad.Count - 1; i++)
            {
                double pos1 = pointLoad[i].Position;
                double pos2 = pointLoad[i + 1].Position;
                double load1 = pointLoad[i].LoadValue;
                double load2 = pointLoad[i + 1].LoadValue;
                List<double> inBoundsDiff = new List<double>() { pointLoad[i].Position, pointLoad[i + 1].Position };
                List<int> divided = new List<int>();
                // A zero jointLength gives an infinite or NaN quotient, and Convert.ToInt32 then
                // throws OverflowException.
                for (int j = 0; j < inBoundsDiff.Count - 1; j++) { divided.Add(Convert.ToInt32(Math.Ceiling((inBoundsDiff[j + 1] - inBoundsDiff[j]) / c))); }
                // Calculating the area of load elements
                for (int j = 0; j < divided.Count; j++)
                {
                    for (int k = 0; k < divided[j]; k++)
                    {
                        double posStart = inBoundsDiff[j] + Convert.ToDouble(k) / Convert.ToDouble(divided[j]) * (inBoundsDiff[j + 1] - inBoundsDiff[j]);
                        double posEnd = inBoundsDiff[j] + Convert.ToDouble(k + 1) / Convert.ToDouble(divided[j]) * (inBoundsDiff[j + 1] - inBoundsDiff[j]);
                        // Interpolates linearly between the two sample values at the start and end
                        // of the element.
                        double localLoadStart = (load2 - load1) / (pos2 - pos1)
                      *(posStart - pos1)
                      + load1;
                        double localLoadEnd = (load2 - load1) / (pos2 - pos1)
                      *(posEnd - pos1)
                      + load1;
                        double pos = (posStart + posEnd) / 2;
                        double load = (localLoadStart + localLoadEnd) / 2 * (posEnd - posStart);
                        outLoads.Add(new PointLoad(pos, load));
                    }
                }
            }
            return outLoads;
        }
    }
}
