// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): the triangle work behind its
// meshes (polygon triangulation, prisms, rings of points joined by quads).
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept
{
    internal static class MeshMath
    {
        /// <summary>The polygon's points without repeated neighbours and without a closing repeat of the first.</summary>
        internal static List<Point3D> Clean(IEnumerable<Point3D> polygon)
        {
            var result = new List<Point3D>();
            foreach (Point3D p in polygon)
                if (result.Count == 0 || result.Last() != p)
                    result.Add(new Point3D(p.X, p.Y, p.Z));
            while (result.Count > 1 && result.Last() == result[0])
                result.RemoveAt(result.Count - 1);
            return result;
        }

        /// <summary>Triangles (vertex indices) covering a simple planar polygon, by ear clipping.</summary>
        internal static List<int[]> Triangulate(IList<Point3D> polygon)
        {
            var triangles = new List<int[]>();
            int n = polygon.Count;
            if (n < 3)
                return triangles;

            // work in the coordinate plane the polygon faces most, counter-clockwise
            Vector3D normal = Plane.PolygonNormal(polygon);
            double ax = Math.Abs(normal.X), ay = Math.Abs(normal.Y), az = Math.Abs(normal.Z);
            Func<Point3D, double> u, v;
            if (az >= ax && az >= ay) { u = p => p.X; v = p => p.Y; }
            else if (ax >= ay) { u = p => p.Y; v = p => p.Z; }
            else { u = p => p.Z; v = p => p.X; }
            double facing = az >= ax && az >= ay ? normal.Z : ax >= ay ? normal.X : normal.Y;

            var index = Enumerable.Range(0, n).ToList();
            if (facing < 0)
                index.Reverse();
            Func<int, int, int, double> cross = (a, b, c) =>
                (u(polygon[b]) - u(polygon[a])) * (v(polygon[c]) - v(polygon[a]))
                - (v(polygon[b]) - v(polygon[a])) * (u(polygon[c]) - u(polygon[a]));

            while (index.Count > 3)
            {
                bool clipped = false;
                for (int i = 0; i < index.Count && !clipped; i++)
                {
                    int a = index[(i + index.Count - 1) % index.Count], b = index[i], c = index[(i + 1) % index.Count];
                    if (cross(a, b, c) <= 0)
                        continue;
                    bool empty = index.All(k => k == a || k == b || k == c
                        || cross(a, b, k) < 0 || cross(b, c, k) < 0 || cross(c, a, k) < 0);
                    if (!empty)
                        continue;
                    triangles.Add(new[] { a, b, c });
                    index.RemoveAt(i);
                    clipped = true;
                }
                if (!clipped)
                {
                    // degenerate rest (collinear points): close it as a fan
                    for (int i = 1; i + 1 < index.Count; i++)
                        triangles.Add(new[] { index[0], index[i], index[i + 1] });
                    return triangles;
                }
            }
            triangles.Add(new[] { index[0], index[1], index[2] });
            return triangles;
        }

        /// <summary>Joins rings of equally many points (each ring closed on itself) by quads; caps the first and last
        /// ring when <paramref name="capped"/>. Vertices are the rings one after the other.</summary>
        internal static List<int[]> JoinRings(IList<Point3D> ring, int ringCount, bool capped)
        {
            int n = ring.Count;
            var triangles = new List<int[]>();
            for (int r = 0; r + 1 < ringCount; r++)
                for (int i = 0; i < n; i++)
                {
                    int a = r * n + i, b = r * n + (i + 1) % n;
                    triangles.Add(new[] { a, b, b + n });
                    triangles.Add(new[] { a, b + n, a + n });
                }
            if (capped)
            {
                List<int[]> cap = Triangulate(ring);
                triangles.AddRange(cap.Select(t => new[] { t[2], t[1], t[0] }));
                int last = (ringCount - 1) * n;
                triangles.AddRange(cap.Select(t => new[] { last + t[0], last + t[1], last + t[2] }));
            }
            return triangles;
        }
    }
}
