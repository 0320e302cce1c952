// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): meshes (vertices and triangles),
// solids and boundary representations (a closed mesh here), and planar regions swept into them.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public enum textureMappingType
    {
        Cubic,
        Cylindrical,
    }

    public enum sweepMethodType
    {
        RotationMinimizingFrames,
    }

    public class Mesh : Entity
    {
        internal Mesh(List<Point3D> vertices, List<int[]> triangles)
        {
            Vertices = vertices;
            Triangles = triangles;
        }

        public enum natureType
        {
            Smooth,
            RichSmooth,
            MulticolorSmooth,
            ColorSmooth,
        }

        public enum edgeStyleType
        {
            None,
            Sharp,
        }

        internal List<Point3D> Vertices { get; private set; }

        internal List<int[]> Triangles { get; private set; }

        internal string MaterialName { get; private set; }

        public bool LightWeight { get; set; }

        public double SmoothingAngle { get; set; }

        /// <summary>A planar polygon, triangulated.</summary>
        public static Mesh CreatePlanar(IList<Point3D> polygon, natureType nature)
        {
            List<Point3D> points = MeshMath.Clean(polygon);
            return new Mesh(points, MeshMath.Triangulate(points));
        }

        /// <summary>A polygon given in plane coordinates, triangulated.</summary>
        public static Mesh CreatePlanar(Plane plane, IList<Point2D> polygon, natureType nature) =>
            CreatePlanar(polygon.Select(p => plane.PointAt(p.X, p.Y)).ToList(), nature);

        /// <summary>A closed cylinder on the XY plane, from z = 0 to z = <paramref name="height"/>.</summary>
        public static Mesh CreateCylinder(double radius, double height, int slices) =>
            CreateCone(radius, radius, height, slices, natureType.Smooth);

        /// <summary>A closed cone frustum on the XY plane: radius <paramref name="bottomRadius"/> at z = 0 and
        /// <paramref name="topRadius"/> at z = <paramref name="height"/>.</summary>
        public static Mesh CreateCone(double bottomRadius, double topRadius, double height, int slices, natureType nature)
        {
            slices = Math.Max(3, slices);
            var vertices = new List<Point3D>();
            foreach (var (r, z) in new[] { (bottomRadius, 0.0), (topRadius, height) })
                for (int i = 0; i < slices; i++)
                    vertices.Add(new Point3D(r * Math.Cos(2 * Math.PI * i / slices), r * Math.Sin(2 * Math.PI * i / slices), z));
            List<int[]> triangles = MeshMath.JoinRings(vertices.Take(slices).ToList(), 2, false);
            if (bottomRadius > 0)
                triangles.AddRange(MeshMath.Triangulate(vertices.Take(slices).ToList()).Select(t => new[] { t[2], t[1], t[0] }));
            if (topRadius > 0)
                triangles.AddRange(MeshMath.Triangulate(vertices.Take(slices).ToList()).Select(t => new[] { slices + t[0], slices + t[1], slices + t[2] }));
            return new Mesh(vertices, triangles);
        }

        /// <summary>An arrow from <paramref name="start"/> along <paramref name="direction"/>: a stem of the given radius
        /// and length, then a cone head of the given radius and length.</summary>
        public static Mesh CreateArrow(Point3D start, Vector3D direction, double stemRadius, double stemLength,
            double headRadius, double headLength, int slices, natureType nature, edgeStyleType edgeStyle)
        {
            Mesh arrow = CreateCone(stemRadius, stemRadius, stemLength, slices, nature);
            Mesh head = CreateCone(headRadius, 0, headLength, slices, nature);
            head.Translate(0, 0, stemLength);
            arrow.MergeWith(head, false, false);
            arrow.TransformBy(new Translation(start.X, start.Y, start.Z) * Transformation.Align(Vector3D.AxisZ, direction));
            return arrow;
        }

        /// <summary>Names the material the mesh is drawn with (texture mapping is a matter of rendering).</summary>
        public void ApplyMaterial(string materialName, textureMappingType mapping, double uScale, double vScale) =>
            MaterialName = materialName;

        /// <summary>Adds the other mesh's triangles to this one; joins coincident vertices when <paramref name="weld"/>.</summary>
        public void MergeWith(Mesh other, bool weld, bool checkNormals)
        {
            int offset = Vertices.Count;
            Vertices.AddRange(other.Vertices.Select(Copy));
            Triangles.AddRange(other.Triangles.Select(t => new[] { t[0] + offset, t[1] + offset, t[2] + offset }));
            if (weld)
                Weld();
        }

        /// <summary>Turns a planar mesh into a closed prism by moving a copy of it along (x, y, z).</summary>
        public void ExtrudePlanar(double x, double y, double z)
        {
            int n = Vertices.Count;
            var edges = new Dictionary<(int, int), int>();
            foreach (int[] t in Triangles)
                for (int k = 0; k < 3; k++)
                {
                    var edge = (t[k], t[(k + 1) % 3]);
                    if (edges.ContainsKey((edge.Item2, edge.Item1)))
                        edges.Remove((edge.Item2, edge.Item1));
                    else
                        edges[edge] = 1;
                }
            var triangles = Triangles.Select(t => new[] { t[2], t[1], t[0] }).ToList();
            triangles.AddRange(Triangles.Select(t => new[] { t[0] + n, t[1] + n, t[2] + n }));
            foreach (var (a, b) in edges.Keys)
            {
                triangles.Add(new[] { a, b, b + n });
                triangles.Add(new[] { a, b + n, a + n });
            }
            Vertices.AddRange(Vertices.Select(p => new Point3D(p.X + x, p.Y + y, p.Z + z)).ToList());
            Triangles = triangles;
        }

        public Solid ConvertToSolid() => new Solid((Mesh)Clone());

        /// <summary>Joins coincident vertices and drops the triangles that collapse.</summary>
        public void Weld()
        {
            var map = new Dictionary<(long, long, long), int>();
            var vertices = new List<Point3D>();
            var newIndex = new int[Vertices.Count];
            for (int i = 0; i < Vertices.Count; i++)
            {
                Point3D p = Vertices[i];
                var key = ((long)Math.Round(p.X * 1e6), (long)Math.Round(p.Y * 1e6), (long)Math.Round(p.Z * 1e6));
                if (!map.TryGetValue(key, out newIndex[i]))
                {
                    newIndex[i] = map[key] = vertices.Count;
                    vertices.Add(p);
                }
            }
            Vertices = vertices;
            Triangles = Triangles.Select(t => new[] { newIndex[t[0]], newIndex[t[1]], newIndex[t[2]] })
                .Where(t => t[0] != t[1] && t[1] != t[2] && t[2] != t[0]).ToList();
        }

        /// <summary>Edges are only drawn by a renderer; there is none here.</summary>
        public void ComputeEdges()
        {
        }

        public override void TransformBy(Transformation transformation) => Vertices.ForEach(v => v.TransformBy(transformation));

        internal override void CopyGeometry()
        {
            Vertices = Vertices.Select(Copy).ToList();
            Triangles = Triangles.Select(t => (int[])t.Clone()).ToList();
        }

        internal override IEnumerable<Point3D> GetBoxPoints(BlockKeyedCollection blocks) => Vertices;
    }

    /// <summary>A sphere.</summary>
    public class Joint : Mesh
    {
        public Joint(double x, double y, double z, double radius, int slices)
            : base(new List<Point3D>(), new List<int[]>())
        {
            int around = Math.Max(3, 2 * slices), up = Math.Max(2, slices);
            for (int j = 0; j <= up; j++)
            {
                double phi = Math.PI * j / up - Math.PI / 2;
                for (int i = 0; i < around; i++)
                {
                    double theta = 2 * Math.PI * i / around;
                    Vertices.Add(new Point3D(x + radius * Math.Cos(phi) * Math.Cos(theta),
                        y + radius * Math.Cos(phi) * Math.Sin(theta), z + radius * Math.Sin(phi)));
                }
            }
            Triangles.AddRange(MeshMath.JoinRings(Vertices.Take(around).ToList(), up + 1, false));
            Weld();
        }
    }

    /// <summary>A closed body, kept as its boundary mesh.</summary>
    public class Solid : Entity
    {
        internal Solid(Mesh body)
        {
            Body = body;
        }

        internal Mesh Body { get; private set; }

        /// <summary>A box from the origin to (width, depth, height).</summary>
        public static Solid CreateBox(double width, double depth, double height)
        {
            Mesh bottom = Mesh.CreatePlanar(new[]
            {
                new Point3D(0, 0, 0), new Point3D(width, 0, 0), new Point3D(width, depth, 0), new Point3D(0, depth, 0),
            }, Mesh.natureType.Smooth);
            bottom.ExtrudePlanar(0, 0, height);
            return new Solid(bottom);
        }

        /// <summary>One body holding both bodies' boundaries (faces inside the union are not cut away).</summary>
        public static Solid[] Union(Solid a, Solid b, double tolerance)
        {
            var body = (Mesh)a.Body.Clone();
            body.MergeWith(b.Body, true, false);
            return new[] { new Solid(body) };
        }

        public Mesh ConvertToMesh(bool weld) => (Mesh)Body.Clone();

        public override void TransformBy(Transformation transformation) => Body.TransformBy(transformation);

        internal override void CopyGeometry() => Body = (Mesh)Body.Clone();

        internal override IEnumerable<Point3D> GetBoxPoints(BlockKeyedCollection blocks) => Body.Vertices;
    }

    /// <summary>A closed body, kept as its boundary mesh.</summary>
    public class Brep : Entity
    {
        internal Brep(Mesh body)
        {
            Body = body;
        }

        internal Mesh Body { get; private set; }

        public regenType RegenMode { get; set; }

        /// <summary>A cylinder on the XY plane from z = 0 to z = <paramref name="height"/>.</summary>
        public static Brep CreateCylinder(double radius, double height, double tolerance) =>
            new Brep(Region.CreateCircle(Plane.XY, radius).ExtrudeAsMesh(height, tolerance, Mesh.natureType.Smooth));

        public override void TransformBy(Transformation transformation) => Body.TransformBy(transformation);

        internal override void CopyGeometry() => Body = (Mesh)Body.Clone();

        internal override IEnumerable<Point3D> GetBoxPoints(BlockKeyedCollection blocks) => Body.Vertices;
    }

    /// <summary>A planar area bounded by its first contour (further contours are kept but cut no holes here).</summary>
    public class Region : Entity
    {
        public Region(params ICurve[] contours)
        {
            ContourList = contours.ToList();
            Plane = ContourList[0] is Circle circle
                ? new Plane(circle.Plane.Origin, circle.Plane.AxisX, circle.Plane.AxisY)
                : new Plane(Outline(Curve.FineTolerance)[0], Plane.PolygonNormal(Outline(Curve.FineTolerance)));
        }

        public List<ICurve> ContourList { get; private set; }

        /// <summary>The region's plane; its normal follows the outline by the right-hand rule.</summary>
        public Plane Plane { get; private set; }

        public static Region CreateCircle(Plane plane, double radius) => new Region(new Circle(plane, radius));

        /// <summary>The closed body swept by moving the region <paramref name="amount"/> along its normal.</summary>
        public Mesh ExtrudeAsMesh(double amount, double tolerance, Mesh.natureType nature)
        {
            List<Point3D> ring = Outline(tolerance);
            Vector3D step = Plane.AxisZ * amount;
            var vertices = ring.Concat(ring.Select(p => p + step)).ToList();
            return new Mesh(vertices, MeshMath.JoinRings(ring, 2, true));
        }

        /// <summary>The closed body swept by turning the region about an axis through <paramref name="center"/> from
        /// <paramref name="startAngle"/> through <paramref name="angle"/> in <paramref name="steps"/> steps.</summary>
        public Mesh RevolveAsMesh(double startAngle, double angle, Vector3D axis, Point3D center, int steps,
            double tolerance, Mesh.natureType nature)
        {
            List<Point3D> ring = Outline(tolerance);
            steps = Math.Max(1, steps);
            var vertices = new List<Point3D>();
            for (int k = 0; k <= steps; k++)
                vertices.AddRange(ring.Select(Transformation.RotationAbout(startAngle + angle * k / steps, axis, center).Apply));
            return new Mesh(vertices, MeshMath.JoinRings(ring, steps + 1, true));
        }

        /// <summary>The closed body swept by carrying the region along <paramref name="rail"/> (which starts in the
        /// region), turning it with the rail's tangent by the least rotation from each station to the next.</summary>
        public Brep SweepAsBrep(ICurve rail, double tolerance, sweepMethodType sweepMethod)
        {
            List<Point3D> ring = Outline(tolerance);
            List<Point3D> path = MeshMath.Clean(((Curve)rail).Points(tolerance));
            if (path.Count < 2 || ring.Count < 3)
                return new Brep(new Mesh(ring, MeshMath.Triangulate(ring)));

            Func<int, Vector3D> tangent = i => Vector3D.Unit(new Vector3D(path[Math.Max(0, i - 1)], path[Math.Min(path.Count - 1, i + 1)]));
            var vertices = new List<Point3D>();
            Transformation frame = new Identity();
            for (int i = 0; i < path.Count; i++)
            {
                if (i > 0)
                    frame = Transformation.Align(tangent(i - 1), tangent(i)) * frame;
                Transformation station = new Translation(path[i].X, path[i].Y, path[i].Z) * frame
                    * new Translation(-path[0].X, -path[0].Y, -path[0].Z);
                vertices.AddRange(ring.Select(station.Apply));
            }
            return new Brep(new Mesh(vertices, MeshMath.JoinRings(ring, path.Count, true)));
        }

        public override void TransformBy(Transformation transformation)
        {
            foreach (ICurve curve in ContourList)
                ((Entity)curve).TransformBy(transformation);
            Plane.TransformBy(transformation);
        }

        internal override void CopyGeometry()
        {
            ContourList = ContourList.Select(c => (ICurve)((Entity)c).Clone()).ToList();
            Plane = new Plane(Plane.Origin, Plane.AxisX, Plane.AxisY);
        }

        internal override IEnumerable<Point3D> GetBoxPoints(BlockKeyedCollection blocks) =>
            ContourList.SelectMany(c => ((Curve)c).Points(Curve.FineTolerance));

        private List<Point3D> Outline(double tolerance) => MeshMath.Clean(((Curve)ContourList[0]).Points(tolerance));
    }
}
