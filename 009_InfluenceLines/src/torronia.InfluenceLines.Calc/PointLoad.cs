/*
 * A single load value acting at a single position. It is also used as the sample points of a
 * LineLoad and as its output.
 */
namespace torronia.InfluenceLines.Calc
{
    public class PointLoad
    {
        private double position;
        private double loadValue;

        public double Position
        {
            get { return position; }
            set { position = value; }
        }
        public double LoadValue
        {
            get { return loadValue; }
            set { loadValue = value; }
        }

        /// <summary>
        /// NaN marks both values as not yet set.
        /// </summary>
        public PointLoad() { Position = double.NaN; LoadValue = double.NaN; }
        public PointLoad(double pos, double load)
        {
            Position = pos;
            LoadValue = load;
        }
    }
}
