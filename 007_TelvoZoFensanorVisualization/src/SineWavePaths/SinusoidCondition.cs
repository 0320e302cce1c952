/*
 * Samples a sine wave laid along the straight segment between two stored points and returns the
 * samples as a list. The getters, setters and the Repetitions and Slices properties hold the state
 * that GeneratePoints reads. Samples run from the end point toward the start point.
 */
using torronia.Toolkit.Geometry;
using System;
using System.Collections.Generic;
using Point2D = torronia.Toolkit.Geometry.Point2d;
using Vector2D = torronia.Toolkit.Geometry.Vector2d;

namespace SineWavePaths
{
    class SineWavePath
    {
        public double GetAmplitude()
        {
            return amplitude;
        }

        public void SetAmplitude(double value)
        {
            amplitude = value;
        }

        public Point2D GetStartPoint()
        {
            return startPoint;
        }

        public void SetStartPoint(Point2D value)
        {
            startPoint = value;
        }

        public uint Repetitions
        {
            get => repetitions;
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException(nameof(Repetitions), "Value must be >= 1");
                repetitions = value;
            }
        }
        public uint Slices
        {
            get => slices;
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException(nameof(Slices), "Value must be >= 1");
                slices = value;
            }
        } // density per repetition (step = length of one repetition / Slices)

        public Point2D GetEndPoint()
        {
            return endPoint;
        }

        public void SetEndPoint(Point2D value)
        {
            endPoint = value;
        }

        private uint repetitions;
        private uint slices;
        private double amplitude;
        private Point2D startPoint;
        private Point2D endPoint;

        public SineWavePath()
        {
            Repetitions = 1;
            slices = 10;
        }
        public IList<Point2D> GeneratePoints()
        {
            List<Point2D> points = new List<Point2D>();
            // This is the length of one sine period: endpoints 10 apart with Repetitions 2 give 5.
            double length = Point2D.Distance(GetEndPoint(), GetStartPoint()) / Repetitions;
            // Coincident points give zero length, which leaves no direction to normalize, so just
            // the two points are returned.
            if (length == 0)
            {
                points.Add(new Point2D(GetEndPoint()));
                points.Add(new Point2D(GetStartPoint()));
                return points;
            }

            double step = length / Slices;

            // This unit vector points from the end point to the start point, and delta is the
            // sideways offset at a sine peak.
            Vector2D direction = Vector2D.Normalize(GetStartPoint() - GetEndPoint());
            Vector2D delta = Vector2D.Normalize(Vector2D.Perp(direction)) * GetAmplitude();
            double val = 0;
            for (int i = 1; i <= Repetitions; i++)
            {
                // val is not reset between repetitions, so each loop continues to the next period
                // boundary: with length 5 and Slices 5, step 1 gives val 0 through 10, which is
                // eleven points.
                for( ; val <= i * length; val += step)
                {
                    Vector2D currentV = direction * val + delta * Math.Sin(2 * Math.PI * val / length);
                    points.Add(new Point2D(GetEndPoint().X + currentV.X, GetEndPoint().Y +  currentV.Y));
                }
            }
            #region Assertions

            // Summed steps may stop short of the segment's far end, so the first and last samples
            // are overwritten, not appended, to sit exactly on the endpoints.
            if (points[0] != GetEndPoint())
                points[0] = new Point2D(GetEndPoint());
            if (points[points.Count - 1] != GetStartPoint())
                points[points.Count - 1] = new Point2D(GetStartPoint());

            #endregion
            return points;
        }
    }
}
