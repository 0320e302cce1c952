// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): texts, linear dimensions and
// block references.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public enum elementPositionType
    {
        Inside,
        Outside,
    }

    public enum arrowheadType
    {
        ClosedFilled,
        FilledBox,
    }

    /// <summary>A text lying in a plane, starting at the plane's origin.</summary>
    public class Text : Entity
    {
        public Text(Plane plane, string textString, double height)
        {
            Plane = new Plane(plane.Origin, plane.AxisX, plane.AxisY);
            TextString = textString;
            Height = height;
        }

        public Text(Point3D insertionPoint, string textString, double height)
            : this(new Plane(insertionPoint, Vector3D.AxisX, Vector3D.AxisY), textString, height)
        {
        }

        public enum alignmentType
        {
            BottomLeft,
            BottomCenter,
            MiddleCenter,
        }

        public Plane Plane { get; private set; }

        internal string TextString { get; set; }

        public double Height { get; set; }

        public alignmentType Alignment { get; set; }

        /// <summary>Whether a renderer turns the text to face the viewer.</summary>
        public bool Billboard { get; set; }

        public double WidthFactor { get; set; } = 1;

        public override void TransformBy(Transformation transformation) => Plane.TransformBy(transformation);

        internal override void CopyGeometry() => Plane = new Plane(Plane.Origin, Plane.AxisX, Plane.AxisY);

        internal override IEnumerable<Point3D> GetBoxPoints(BlockKeyedCollection blocks) => new[] { Plane.Origin };
    }

    /// <summary>A dimension between two extension line origins, with its dimension line through a point.</summary>
    public class Dimension : Text
    {
        protected Dimension(Plane plane, Point3D extLine1, Point3D extLine2, Point3D dimLinePosition, double textHeight)
            : base(plane, string.Empty, textHeight)
        {
            ExtLine1 = Copy(extLine1);
            ExtLine2 = Copy(extLine2);
            DimLinePosition = Copy(dimLinePosition);
        }

        /// <summary>The text shown instead of the measured value.</summary>
        public string TextOverride { get; set; }

        public Point3D DimLinePosition { get; set; }

        public Point3D ExtLine1 { get; private set; }

        public Point3D ExtLine2 { get; private set; }

        public double ExtLineOffset { get; set; }

        public double ExtLineExt { get; set; }

        public double ArrowheadSize { get; set; }

        public elementPositionType ArrowsLocation { get; set; }

        public elementPositionType TextLocation { get; set; }

        public arrowheadType LeftArrowhead { get; set; }

        public arrowheadType RightArrowhead { get; set; }

        public override void TransformBy(Transformation transformation)
        {
            base.TransformBy(transformation);
            ExtLine1.TransformBy(transformation);
            ExtLine2.TransformBy(transformation);
            DimLinePosition.TransformBy(transformation);
        }

        internal override void CopyGeometry()
        {
            base.CopyGeometry();
            ExtLine1 = Copy(ExtLine1);
            ExtLine2 = Copy(ExtLine2);
            DimLinePosition = Copy(DimLinePosition);
        }

        internal override IEnumerable<Point3D> GetBoxPoints(BlockKeyedCollection blocks) => DimensionLines().SelectMany(l => l);

        /// <summary>The extension lines and the dimension line (each a pair of points).</summary>
        internal virtual IEnumerable<Point3D[]> DimensionLines()
        {
            Vector3D across = Plane.AxisY;
            Func<Point3D, Point3D> onDimLine = p => p + across * Vector3D.Dot(new Vector3D(p, DimLinePosition), across);
            Point3D d1 = onDimLine(ExtLine1), d2 = onDimLine(ExtLine2);
            foreach (var (origin, end) in new[] { (ExtLine1, d1), (ExtLine2, d2) })
            {
                var direction = new Vector3D(origin, end);
                if (!direction.Normalize())
                    continue;
                yield return new[] { origin + direction * ExtLineOffset, end + direction * ExtLineExt };
            }
            yield return new[] { d1, d2 };
        }
    }

    /// <summary>A dimension measured along its plane's X axis.</summary>
    public class LinearDim : Dimension
    {
        /// <summary>Points in plane coordinates.</summary>
        public LinearDim(Plane plane, Point2D extLine1, Point2D extLine2, Point2D dimLinePosition, double textHeight)
            : this(plane, plane.PointAt(extLine1.X, extLine1.Y), plane.PointAt(extLine2.X, extLine2.Y),
                plane.PointAt(dimLinePosition.X, dimLinePosition.Y), textHeight)
        {
        }

        public LinearDim(Plane plane, Point3D extLine1, Point3D extLine2, Point3D dimLinePosition, double textHeight)
            : base(plane, extLine1, extLine2, dimLinePosition, textHeight)
        {
        }

        /// <summary>The measured distance.</summary>
        public double Distance => Math.Abs(Vector3D.Dot(new Vector3D(ExtLine1, ExtLine2), Plane.AxisX));
    }

    /// <summary>An insert of a named block, placed by a transformation.</summary>
    public class BlockReference : Entity
    {
        /// <summary>At a point, turned by <paramref name="rotation"/> (radians) about Z.</summary>
        public BlockReference(Point3D insertionPoint, string blockName, double rotation)
            : this(new Translation(insertionPoint.X, insertionPoint.Y, insertionPoint.Z) * new Rotation(rotation, Vector3D.AxisZ), blockName)
        {
        }

        public BlockReference(Transformation transformation, string blockName)
        {
            Transformation = (Transformation)transformation.Clone();
            BlockName = blockName;
        }

        public BlockReference(string blockName)
            : this(new Identity(), blockName)
        {
        }

        public string BlockName { get; set; }

        internal Transformation Transformation { get; private set; }

        public override void TransformBy(Transformation transformation) => Transformation = transformation * Transformation;

        internal override void CopyGeometry() => Transformation = (Transformation)Transformation.Clone();

        internal override IEnumerable<Point3D> GetBoxPoints(BlockKeyedCollection blocks)
        {
            if (blocks == null || BlockName == null || !blocks.Contains(BlockName))
                return new[] { Transformation.Apply(Point3D.Origin) };
            return blocks[BlockName].Entities.SelectMany(e => e.GetBoxPoints(blocks)).Select(Transformation.Apply).ToList();
        }
    }
}
