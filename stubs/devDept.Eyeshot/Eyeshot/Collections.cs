// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): blocks, layers, text styles and
// the name-keyed collections that hold them, and the entity list with its bounding box.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    public class EntityList : List<Entity>
    {
        internal EntityList(BlockKeyedCollection blocks)
        {
            Blocks = blocks;
        }

        public Point3D BoxMin { get; private set; } = Point3D.Origin;

        public Point3D BoxMax { get; private set; } = Point3D.Origin;

        public Vector3D BoxSize => new Vector3D(BoxMin, BoxMax);

        /// <summary>The blocks the list's block references name (none for a block's own list).</summary>
        internal BlockKeyedCollection Blocks { get; }

        /// <summary>Sets <see cref="BoxMin"/> and <see cref="BoxMax"/> to the box around all entities, block
        /// references with their blocks' entities.</summary>
        public void UpdateBoundingBox()
        {
            List<Point3D> points = this.SelectMany(e => e.GetBoxPoints(Blocks)).ToList();
            if (points.Count == 0)
            {
                BoxMin = Point3D.Origin;
                BoxMax = Point3D.Origin;
                return;
            }
            BoxMin = new Point3D(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z));
            BoxMax = new Point3D(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z));
        }

        public void Translate(Vector3D vector) => ForEach(e => e.Translate(vector));

        /// <summary>The entities keep their geometry up to date; there is nothing to regenerate for display.</summary>
        public void Regen(object options)
        {
        }
    }

    public class Block : ICloneable
    {
        public Block(string name)
        {
            Name = name;
            Entities = new EntityList(null);
        }

        public string Name { get; set; }

        public EntityList Entities { get; private set; }

        /// <summary>A copy with copies of the entities.</summary>
        public object Clone()
        {
            var copy = new Block(Name);
            copy.Entities.AddRange(Entities.Select(e => (Entity)e.Clone()));
            return copy;
        }
    }

    public class Layer
    {
        public Layer(string name, Color color)
        {
            Name = name;
            Color = color;
        }

        public string Name { get; }

        internal Color Color { get; }
    }

    public class TextStyle
    {
        internal TextStyle(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>Items kept in order and found by name.</summary>
    public abstract class EyeshotKeyedCollection<T> : KeyedCollection<string, T>
    {
        /// <summary>Adds the item, or puts it in the place of the item of the same name.</summary>
        public void AddOrReplace(T item)
        {
            string key = GetKeyForItem(item);
            if (Contains(key))
                SetItem(IndexOf(this[key]), item);
            else
                Add(item);
        }
    }

    public class BlockKeyedCollection : EyeshotKeyedCollection<Block>
    {
        /// <summary>The name of the block that holds the others' references.</summary>
        internal string RootBlockName { get; private set; }

        public void SetRootBlock(string name) => RootBlockName = name;

        protected override string GetKeyForItem(Block item) => item.Name;
    }

    public class LayerKeyedCollection : EyeshotKeyedCollection<Layer>
    {
        public void AddRange(IEnumerable<Layer> layers)
        {
            foreach (Layer layer in layers)
                Add(layer);
        }

        protected override string GetKeyForItem(Layer item) => item.Name;
    }

    public class MaterialKeyedCollection : EyeshotKeyedCollection<Material>
    {
        protected override string GetKeyForItem(Material item) => item.Name;
    }

    public class TextStyleKeyedCollection : EyeshotKeyedCollection<TextStyle>
    {
        protected override string GetKeyForItem(TextStyle item) => item.Name;
    }
}
