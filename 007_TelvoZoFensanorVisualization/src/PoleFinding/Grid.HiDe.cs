/*
 * Finds a point inside a polygon that lies as far as possible from its edges by refining square
 * cells. Cells covering the bounding box go into a priority queue ranked by each cell's upper
 * bound on edge distance. The search keeps the best cell seen, drops cells that cannot beat it by
 * more than the precision, and splits the rest into four.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torronia.Toolkit.Collections;
using torronia.Toolkit.Geometry;

namespace PoleFinding
{
    internal static class PolylabelExtensions
    {
        /// <summary>
        /// A square cell scored against one polygon; all its values are fixed when it is
        /// constructed.
        /// </summary>
        internal class Cell
        {
            public Point2d Center { get; private set; }

            public double HalfSize { get; private set; }

            public double Distance { get; private set; }

            public double MaxPotential { get; private set; }

            public Cell(double x, double y, double halfSize, Polygon2d polygon)
            {
                Center = new Point2d(x, y);
                HalfSize = halfSize;
                // Distance is signed: it is the smallest distance from the center to any edge,
                // made negative when the center lies outside the polygon.
                Distance = polygon.GetEdges().Min(DistanceToEdge);
                if (!ContainsPolygonPoint(polygon, Center))
                {
                    Distance = Distance * -1.0;
                }
                // This is an upper bound on Distance for any point in the cell, found by adding
                // half the diagonal (HalfSize times √2). For HalfSize 5 and Distance 3 it is about
                // 10.07.
                MaxPotential = Distance + HalfSize * 1.4142135623730951;
            }

            private double DistanceToEdge(Line2d edge)
            {
                return LineDistanceToPoint(edge, Center);
            }

            internal static bool ContainsPolygonPoint(object polygon, Point2d point)
            {
                return ((Polygon2d)polygon).ContainsPoint(point);
            }

            internal static double LineDistanceToPoint(object line, Point2d point)
            {
                return ((Line2d)line).DistanceToPoint(point);
            }
        }

        /// <summary>
        /// Ranks cells by MaxPotential, not Distance. A larger bound compares as smaller, which
        /// puts the most promising cells first; equal bounds tie.
        /// </summary>
        internal class DescendingDistanceComparer : IComparer<Cell>
        {
            public int Compare(Cell a, Cell b)
            {
                if (ReadDistance(a) == ReadDistance(b))
                {
                    return 0;
                }
                if (ReadDistance(a) > ReadDistance(b))
                {
                    return -1;
                }
                return 1;
            }

            internal static double ReadDistance(object cell)
            {
                return ((Cell)cell).MaxPotential;
            }
        }

        /// <summary>
        /// Smaller precision values mean more cells get split and the result lands closer to the
        /// true farthest point.
        /// </summary>
        public static Point2d FindPoleOfInaccessibility(this object polygon, double precision = 1.0)
        {
            double minX = GetMinX(polygon);
            double maxX = GetMaxX(polygon);
            double minY = GetMinY(polygon);
            double maxY = GetMaxY(polygon);
            double width = maxX - minX;
            double height = maxY - minY;
            double cellSize = GetSmaller(width, height);
            double h = cellSize / 2.0;
            // A zero width or height leaves no area to search, so the box's minimum corner is
            // returned.
            if (cellSize == 0.0)
            {
                return new Point2d(minX, minY);
            }
            Polygon2d shape = (Polygon2d)polygon;
            PriorityQueue<Cell> cellQueue = new PriorityQueue<Cell>(new DescendingDistanceComparer());
            // Covers the box with squares whose side is the shorter box side. A 100 by 40 box
            // gives cellSize 40 and three cells centered 20 units in from their corners, with the
            // last one reaching past maxX.
            for (double x = minX; x < maxX; x += cellSize)
            {
                for (double y = minY; y < maxY; y += cellSize)
                {
                    cellQueue.Enqueue(new Cell(x + h, y + h, h, shape));
                }
            }
            // Seeds the best guess with the centroid and the box center as zero-size cells, so a
            // reasonable answer exists before any queued cell is checked.
            Point2d centroid = GetCentroid2(polygon);
            Cell bestCell = new Cell(centroid.X, centroid.Y, 0.0, shape);
            Cell boundingBoxCell = new Cell(minX + width / 2.0, minY + height / 2.0, 0.0, shape);
            if (GetDistance(boundingBoxCell) > GetDistance(bestCell))
            {
                bestCell = boundingBoxCell;
            }
            while (GetQueueCount(cellQueue) > 0)
            {
                Cell cell = cellQueue.Dequeue();
                if (GetDistance(cell) > GetDistance(bestCell))
                {
                    bestCell = cell;
                }
                // Skips splitting when even the cell's bound cannot exceed the best distance by
                // more than precision. This pruning is what lets the loop end.
                if (GetMaxPotential(cell) - GetDistance(bestCell) <= precision)
                {
                    continue;
                }
                // Splits the cell into four quadrants. Each child is centered half the parent's
                // half-size away from the parent's center and has half its half-size.
                h = GetHalfSize(cell) / 2.0;
                cellQueue.Enqueue(new Cell(GetCenter(cell).X - h, GetCenter(cell).Y - h, h, shape));
                cellQueue.Enqueue(new Cell(GetCenter(cell).X + h, GetCenter(cell).Y - h, h, shape));
                cellQueue.Enqueue(new Cell(GetCenter(cell).X - h, GetCenter(cell).Y + h, h, shape));
                cellQueue.Enqueue(new Cell(GetCenter(cell).X + h, GetCenter(cell).Y + h, h, shape));
            }
            return GetCenter(bestCell);
        }

        /// <summary>
        /// These accessors cast their argument and throw InvalidCastException when given an object
        /// of another type.
        /// </summary>
        internal static double GetMinX(object polygon)
        {
            return ((Polygon2d)polygon).MinX;
        }

        internal static double GetMaxX(object polygon)
        {
            return ((Polygon2d)polygon).MaxX;
        }

        internal static double GetMinY(object polygon)
        {
            return ((Polygon2d)polygon).MinY;
        }

        internal static double GetMaxY(object polygon)
        {
            return ((Polygon2d)polygon).MaxY;
        }

        internal static double GetSmaller(double a, double b)
        {
            return Math.Min(a, b);
        }

        internal static Point2d GetCentroid2(object polygon)
        {
            return ((Polygon2d)polygon).GetCentroid();
        }

        internal static double GetDistance(object cell)
        {
            return ((Cell)cell).Distance;
        }

        internal static double GetMaxPotential(object cell)
        {
            return ((Cell)cell).MaxPotential;
        }

        internal static double GetHalfSize(object cell)
        {
            return ((Cell)cell).HalfSize;
        }

        internal static Point2d GetCenter(object cell)
        {
            return ((Cell)cell).Center;
        }

        internal static int GetQueueCount(object queue)
        {
            return ((PriorityQueue<Cell>)queue).Count;
        }
    }
}
