// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): the file readers and writers.
// The Autodesk writer writes a plain ASCII DXF (R12 style: BLOCKS and ENTITIES); the STEP reader reads no geometry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    public class WriteAutodeskParams
    {
        /// <summary>What to write; line types and drawings are not written by the stand-in.</summary>
        public WriteAutodeskParams(IList<Entity> entities, LayerKeyedCollection layers, BlockKeyedCollection blocks,
            MaterialKeyedCollection materials, TextStyleKeyedCollection textStyles, object lineTypes, linearUnitsType units,
            bool explodeTrueSolids, object drawings, bool isCompress, double dimScale)
        {
            Entities = entities;
            Blocks = blocks;
            Units = units;
        }

        internal IList<Entity> Entities { get; }

        internal BlockKeyedCollection Blocks { get; }

        internal linearUnitsType Units { get; }
    }

    /// <summary>Writes the entities and blocks to a DXF file: curves, meshes as 3D faces, texts, dimensions as lines
    /// and a text, block references as inserts.</summary>
    public class WriteAutodesk : WorkUnit
    {
        private readonly WriteAutodeskParams parameters;
        private readonly string fileName;
        private StringBuilder dxf;

        public WriteAutodesk(WriteAutodeskParams parameters, string fileName)
        {
            this.parameters = parameters;
            this.fileName = fileName;
        }

        public override void DoWork()
        {
            dxf = new StringBuilder();
            Section("HEADER");
            Pair(9, "$ACADVER");
            Pair(1, "AC1009");
            Pair(9, "$INSUNITS");
            Pair(70, "4"); // millimetres, the only unit asked for
            Pair(0, "ENDSEC");

            Section("BLOCKS");
            foreach (Block block in parameters.Blocks ?? new BlockKeyedCollection())
            {
                Pair(0, "BLOCK");
                Pair(8, "0");
                Pair(2, BlockName(block.Name));
                Pair(70, "0");
                Point(10, Point3D.Origin);
                Pair(3, BlockName(block.Name));
                block.Entities.ForEach(Write);
                Pair(0, "ENDBLK");
                Pair(8, "0");
            }
            Pair(0, "ENDSEC");

            Section("ENTITIES");
            foreach (Entity entity in parameters.Entities ?? new List<Entity>())
                Write(entity);
            Pair(0, "ENDSEC");
            Pair(0, "EOF");
            File.WriteAllText(fileName, dxf.ToString(), Encoding.ASCII);
        }

        private void Write(Entity entity)
        {
            switch (entity)
            {
                case Line line:
                    LineEntity(line.StartPoint, line.EndPoint);
                    break;
                case CompositeCurve composite:
                    composite.CurveList.ForEach(c => Write((Entity)c));
                    break;
                case Circle circle:
                    CircleEntity(circle);
                    break;
                case LinearPath path:
                    Polyline(path.Points(Curve.FineTolerance));
                    break;
                case Region region:
                    region.ContourList.ForEach(c => Write((Entity)c));
                    break;
                case Mesh mesh:
                    Faces(mesh);
                    break;
                case Solid solid:
                    Faces(solid.Body);
                    break;
                case Brep brep:
                    Faces(brep.Body);
                    break;
                case Dimension dimension:
                    foreach (Point3D[] segment in dimension.DimensionLines())
                        LineEntity(segment[0], segment[1]);
                    string value = dimension.TextOverride ?? ((dimension as LinearDim)?.Distance ?? 0).ToString("0.#", CultureInfo.InvariantCulture);
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        Point3D[] dimLine = dimension.DimensionLines().Last();
                        var middle = new Point3D((dimLine[0].X + dimLine[1].X) / 2, (dimLine[0].Y + dimLine[1].Y) / 2, (dimLine[0].Z + dimLine[1].Z) / 2);
                        TextEntity(new Plane(middle, dimension.Plane.AxisX, dimension.Plane.AxisY), value, dimension.Height, 1, Text.alignmentType.BottomCenter);
                    }
                    break;
                case Text text:
                    TextEntity(text.Plane, text.TextString, text.Height, text.WidthFactor, text.Alignment);
                    break;
                case BlockReference reference:
                    Insert(reference);
                    break;
            }
        }

        private void LineEntity(Point3D start, Point3D end)
        {
            Start("LINE");
            Point(10, start);
            Point(11, end);
        }

        private void Polyline(IList<Point3D> points)
        {
            Start("POLYLINE");
            Pair(66, "1");
            Point(10, Point3D.Origin);
            Pair(70, "8"); // 3D polyline
            foreach (Point3D p in points)
            {
                Start("VERTEX");
                Point(10, p);
                Pair(70, "32");
            }
            Start("SEQEND");
        }

        private void CircleEntity(Circle circle)
        {
            var (ax, ay, normal) = Ocs(circle.Plane.AxisZ);
            Start(circle is Arc ? "ARC" : "CIRCLE");
            Point(10, ToOcs(circle.Center, ax, ay, normal));
            Pair(40, Number(circle.Radius));
            if (circle is Arc)
            {
                // angles of the start and end directions in the OCS, counter-clockwise from start to end
                double from = Math.Min(circle.StartAngle, circle.EndAngle), to = Math.Max(circle.StartAngle, circle.EndAngle);
                Func<double, double> ocsAngle = a =>
                {
                    Vector3D d = circle.Plane.AxisX * Math.Cos(a) + circle.Plane.AxisY * Math.Sin(a);
                    return Math.Atan2(Vector3D.Dot(d, ay), Vector3D.Dot(d, ax)) * 180 / Math.PI;
                };
                Pair(50, Number(ocsAngle(from)));
                Pair(51, Number(ocsAngle(to)));
            }
            Extrusion(normal);
        }

        private void Faces(Mesh mesh)
        {
            foreach (int[] t in mesh.Triangles)
            {
                Start("3DFACE");
                Point(10, mesh.Vertices[t[0]]);
                Point(11, mesh.Vertices[t[1]]);
                Point(12, mesh.Vertices[t[2]]);
                Point(13, mesh.Vertices[t[2]]);
            }
        }

        private void TextEntity(Plane plane, string value, double height, double widthFactor, Text.alignmentType alignment)
        {
            var (ax, ay, normal) = Ocs(plane.AxisZ);
            Point3D insertion = ToOcs(plane.Origin, ax, ay, normal);
            Start("TEXT");
            Point(10, insertion);
            Pair(40, Number(height));
            Pair(1, Ascii(value));
            Pair(50, Number(Math.Atan2(Vector3D.Dot(plane.AxisX, ay), Vector3D.Dot(plane.AxisX, ax)) * 180 / Math.PI));
            if (widthFactor > 0)
                Pair(41, Number(widthFactor));
            if (alignment != Text.alignmentType.BottomLeft)
            {
                Pair(72, "1"); // centred
                Point(11, insertion);
            }
            Extrusion(normal);
            if (alignment != Text.alignmentType.BottomLeft)
                Pair(73, alignment == Text.alignmentType.MiddleCenter ? "2" : "1");
        }

        /// <summary>An insert: the reference's transformation split into OCS, insertion point, rotation and scales.</summary>
        private void Insert(BlockReference reference)
        {
            double[,] m = reference.Transformation.Matrix;
            var c0 = new Vector3D(m[0, 0], m[1, 0], m[2, 0]);
            var c1 = new Vector3D(m[0, 1], m[1, 1], m[2, 1]);
            var c2 = new Vector3D(m[0, 2], m[1, 2], m[2, 2]);
            double sx = c0.Length, sy = c1.Length, sz = c2.Length;
            if (Vector3D.Dot(Vector3D.Cross(c0, c1), c2) < 0)
                sz = -sz;
            var (ax, ay, normal) = Ocs(c2 / sz);
            Start("INSERT");
            Pair(2, BlockName(reference.BlockName));
            Point(10, ToOcs(new Point3D(m[0, 3], m[1, 3], m[2, 3]), ax, ay, normal));
            Pair(41, Number(sx));
            Pair(42, Number(sy));
            Pair(43, Number(sz));
            Pair(50, Number(Math.Atan2(Vector3D.Dot(c0, ay), Vector3D.Dot(c0, ax)) * 180 / Math.PI));
            Extrusion(normal);
        }

        /// <summary>The object coordinate system DXF gives a normal: its X and Y axes and the unit normal.</summary>
        private static (Vector3D, Vector3D, Vector3D) Ocs(Vector3D normal)
        {
            Vector3D z = Vector3D.Unit(normal);
            Vector3D x = Plane.ArbitraryAxis(z);
            return (x, Vector3D.Cross(z, x), z);
        }

        private static Point3D ToOcs(Point3D p, Vector3D ax, Vector3D ay, Vector3D normal) =>
            new Point3D(Vector3D.Dot(p, ax), Vector3D.Dot(p, ay), Vector3D.Dot(p, normal));

        private void Extrusion(Vector3D normal)
        {
            if (normal != Vector3D.AxisZ)
                Point(210, normal);
        }

        private void Section(string name)
        {
            Pair(0, "SECTION");
            Pair(2, name);
        }

        private void Start(string type)
        {
            Pair(0, type);
            Pair(8, "0");
        }

        private void Point(int code, Point3D p)
        {
            Pair(code, Number(p.X));
            Pair(code + 10, Number(p.Y));
            Pair(code + 20, Number(p.Z));
        }

        private void Pair(int code, string value) => dxf.Append(code).Append('\n').Append(value).Append('\n');

        private static string Number(double value) => Math.Abs(value) < 1e-12 ? "0" : value.ToString("0.0#########", CultureInfo.InvariantCulture);

        /// <summary>A name DXF accepts for a block: letters, digits, '$', '-' and '_'.</summary>
        private static string BlockName(string name) =>
            new string(name.Select(c => char.IsLetterOrDigit(c) && c < 128 || c == '$' || c == '-' || c == '_' ? c : '_').ToArray());

        private static string Ascii(string value) =>
            new string(value.Select(c => c < 128 && !char.IsControl(c) ? c : '?').ToArray());
    }

    /// <summary>Reads a STEP file. The stand-in reads no geometry: a STEP file gives a result with no entities and no
    /// blocks; anything else (or no stream) gives no result.</summary>
    public class ReadSTEP : WorkUnit
    {
        private readonly Stream stream;

        public ReadSTEP(Stream stream)
        {
            this.stream = stream;
        }

        public bool Result { get; private set; }

        public Entity[] Entities { get; private set; } = new Entity[0];

        public BlockKeyedCollection Blocks { get; private set; } = new BlockKeyedCollection();

        public override void DoWork()
        {
            if (stream == null)
                return;
            using (var reader = new StreamReader(stream, Encoding.ASCII, false, 1024, leaveOpen: true))
                Result = reader.ReadLine()?.TrimStart().StartsWith("ISO-10303-21", StringComparison.Ordinal) == true;
        }
    }
}
