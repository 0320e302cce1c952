// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): the entity base. An entity keeps
// its own geometry; moving, turning and transforming it changes that geometry in place.
using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public enum colorMethodType
    {
        byLayer,
        byEntity,
        byParent,
    }

    public abstract class Entity : ICloneable
    {
        public Color Color { get; set; } = Color.Black;

        public colorMethodType ColorMethod { get; set; }

        public bool Selectable { get; set; } = true;

        public object EntityData { get; set; }

        public float LineWeight { get; set; }

        public colorMethodType LineWeightMethod { get; set; }

        public colorMethodType LineTypeMethod { get; set; }

        public void Translate(double dx, double dy, double dz) => TransformBy(new Translation(dx, dy, dz));

        public void Translate(Vector3D vector) => TransformBy(new Translation(vector));

        /// <summary>Rotates about an axis through the world origin.</summary>
        public void Rotate(double angle, Vector3D axis) => TransformBy(new Rotation(angle, axis));

        public void Rotate(double angle, Vector3D axis, Point3D center) =>
            TransformBy(Transformation.RotationAbout(angle, axis, center));

        public abstract void TransformBy(Transformation transformation);

        /// <summary>A copy with its own geometry.</summary>
        public object Clone()
        {
            var copy = (Entity)MemberwiseClone();
            copy.CopyGeometry();
            return copy;
        }

        /// <summary>The geometry is kept up to date; there is nothing to regenerate for display.</summary>
        public void Regen(double chordalError)
        {
        }

        /// <summary>Replaces the shared geometry a member-wise copy holds by copies of its own.</summary>
        internal abstract void CopyGeometry();

        /// <summary>Points whose box is the entity's box (block references look their block up in <paramref name="blocks"/>).</summary>
        internal abstract IEnumerable<Point3D> GetBoxPoints(BlockKeyedCollection blocks);

        internal static Point3D Copy(Point3D p) => p == null ? null : new Point3D(p.X, p.Y, p.Z);
    }
}
