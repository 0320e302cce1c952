/*
 * Builds an extruded mesh from a width-by-height rectangle centred on the origin in X and Y, where
 * any of the four edges can be a sine-wave polyline instead of a straight line. Callers set the
 * dimensions and four edge flags through the setter methods, then call BuildMesh, which reads them
 * all when it runs. BuildMesh joins the edges in the order bottom, right, top, left into one
 * composite curve at z = depth/2, then makes a region from it and extrudes it into a smooth mesh.
 * The size and count of the waves on each edge come from that edge's length through GetAmplitude
 * and GetRepetitions.
 */
using System.Collections.Generic;
using System.Linq;
using Point = torronia.Toolkit.Geometry.Point2d;
using System;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using SineWavePaths;

namespace ElementShapes
{
    internal class ProfileMeshBuilder
    {
        /// <summary>
        /// These are full extents, so the outline spans -width/2 to width/2 and -height/2 to
        /// height/2. Depth sets both the outline's z plane and the extrusion distance, and no
        /// setter checks for sign or zero.
        /// </summary>
        private double width;
        private double height;
        private double depth;
        /// <summary>
        /// Each flag makes one edge a sine wave instead of a straight line: hasCutout the bottom,
        /// hasFillet the right, isCapped the top and isOpen the left.
        /// </summary>
        private bool hasCutout;
        private bool isOpen;
        private bool hasFillet;
        private bool isCapped;

        public double GetWidth()
        {
            return width;
        }

        public void SetWidth(double value)
        {
            width = value;
        }

        public double GetHeight()
        {
            return height;
        }

        public void SetHeight(double value)
        {
            height = value;
        }

        public double GetDepth()
        {
            return depth;
        }

        public void SetDepth(double value)
        {
            depth = value;
        }

        public bool GetHasCutout()
        {
            return hasCutout;
        }

        public void SetHasCutout(bool value)
        {
            hasCutout = value;
        }

        public bool GetIsOpen()
        {
            return isOpen;
        }

        public void SetIsOpen(bool value)
        {
            isOpen = value;
        }

        public bool GetHasFillet()
        {
            return hasFillet;
        }

        public void SetHasFillet(bool value)
        {
            hasFillet = value;
        }

        public bool GetIsCapped()
        {
            return isCapped;
        }

        public void SetIsCapped(bool value)
        {
            isCapped = value;
        }

        public Mesh BuildMesh()
        {
            // One path object serves every wavy edge. Each branch resets start, end, repetitions
            // and amplitude before generating points, so only Slices carries over from one edge to
            // the next.
            SineWavePath wavePath = new SineWavePath
            {
                Slices = 12
            };
            // Edges are appended bottom, right, top, left, and each edge ends on corners shared
            // with its neighbours, so together they go once around the rectangle.
            CompositeCurve compositeCurve = new CompositeCurve(Array.Empty<ICurve>());

            if (hasCutout)
            {
                wavePath.SetEndPoint(new Point(-width / 2, -height / 2));
                wavePath.SetStartPoint(new Point(width / 2, -height / 2));
                // A width of 2500 gives 3 repetitions and amplitude 20, while a width of 300 gives
                // 1 repetition and amplitude 6.
                wavePath.Repetitions = GetRepetitions(width);
                wavePath.SetAmplitude(GetAmplitude(width));
                IList<Point> points = wavePath.GeneratePoints();
                // The generated wave points are 2D, so each one is placed on the outline's plane
                // at z = depth/2.
                compositeCurve.CurveList.Add(new LinearPath(points.Select(p => new Point3D(p.X, p.Y, depth / 2)).ToList()));
            }
            else
            {
                compositeCurve.CurveList.Add(new LinearPath(new Point3D[]
                    {
                        new Point3D(-width / 2, -height / 2, depth / 2),
                        new Point3D(width / 2, -height / 2, depth / 2),
                    }));
            }

            if (hasFillet)
            {
                wavePath.SetEndPoint(new Point(width / 2, -height / 2));
                wavePath.SetStartPoint(new Point(width / 2, height / 2));
                wavePath.Repetitions = GetRepetitions(height);
                wavePath.SetAmplitude(GetAmplitude(height));
                IList<Point> points = wavePath.GeneratePoints();
                compositeCurve.CurveList.Add(new LinearPath(points.Select(p => new Point3D(p.X, p.Y, depth / 2)).ToList()));
            }
            else
            {
                compositeCurve.CurveList.Add(new LinearPath(new Point3D[]
                    {
                        new Point3D(width / 2, -height / 2, depth / 2),
                        new Point3D(width / 2, height / 2, depth / 2),
                    }));
            }

            if (isCapped)
            {
                wavePath.SetEndPoint(new Point(width / 2, height / 2));
                wavePath.SetStartPoint(new Point(-width / 2, height / 2));
                wavePath.Repetitions = GetRepetitions(width);
                wavePath.SetAmplitude(GetAmplitude(width));
                IList<Point> points = wavePath.GeneratePoints();
                compositeCurve.CurveList.Add(new LinearPath(points.Select(p => new Point3D(p.X, p.Y, depth / 2)).ToList()));
            }
            else
            {
                compositeCurve.CurveList.Add(new LinearPath(new Point3D[]
                    {
                        new Point3D(width / 2, height / 2, depth / 2),
                        new Point3D(-width / 2, height / 2, depth / 2),
                    }));
            }

            if (isOpen)
            {
                wavePath.SetEndPoint(new Point(-width / 2, height / 2));
                wavePath.SetStartPoint(new Point(-width / 2, -height / 2));
                wavePath.Repetitions = GetRepetitions(height);
                wavePath.SetAmplitude(GetAmplitude(height));
                IList<Point> points = wavePath.GeneratePoints();
                compositeCurve.CurveList.Add(new LinearPath(points.Select(p => new Point3D(p.X, p.Y, depth / 2)).ToList()));
            }
            else
            {
                compositeCurve.CurveList.Add(new LinearPath(new Point3D[]
                    {
                        new Point3D(-width / 2, height / 2, depth / 2),
                        new Point3D(-width / 2, -height / 2, depth / 2),
                    }));
            }

            // Extrudes the closed outline by -depth with a tolerance of 0.01 into a mesh of smooth
            // nature.
            return new Region(compositeCurve).ExtrudeAsMesh(-depth, 0.01,
                Mesh.natureType.Smooth);
        }

        /// <summary>
        /// Below 1000 the amplitude is 2% of the length, capped at 10, so 300 gives 6 and anything
        /// from 500 up gives 10. At 1000 and above, 4% is at least 40, so the result is always 20.
        /// </summary>
        private double GetAmplitude(double a)
        {
            if (a >= 1000)
            {
                return Math.Min(20, 0.04 * a);
            }

            return Math.Min(10, 0.02 * a);
        }

        /// <summary>
        /// Below 1000 there is one repetition for each started 500 units, and from 1000 up one for
        /// each started 1000. For example, 300 gives 1, 2500 gives 3 and 0 gives 0.
        /// </summary>
        private uint GetRepetitions(double a)
        {
            if (a >= 1000)
            {
                return (uint) Math.Ceiling(a / 1000);
            }

            return (uint) Math.Ceiling(a / 500); 
        }
    }
}
