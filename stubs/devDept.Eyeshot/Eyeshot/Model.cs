// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): the model (the control's scene)
// and its view settings. Nothing is drawn: rendering gives a blank bitmap of the asked size.
using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    public enum viewType
    {
        Top,
        Left,
        Rear,
    }

    public enum projectionType
    {
        Perspective,
        Orthographic,
    }

    public enum displayType
    {
        Flat,
        Rendered,
    }

    public enum shadowType
    {
        None,
    }

    public enum regenType
    {
        CompileOnly,
    }

    public class Camera
    {
        public enum perspectiveFitType
        {
            Accurate,
        }

        public projectionType ProjectionMode { get; set; }
    }

    public class Grid
    {
        public bool Visible { get; set; } = true;
    }

    public class OriginSymbol
    {
        public string LabelOrigin { get; set; }

        public System.Windows.Media.FontFamily FontFamily { get; set; }

        public double FontSize { get; set; }

        public System.Windows.FontWeight FontWeight { get; set; }

        public bool Visible { get; set; } = true;
    }

    public class Model
    {
        public Model()
        {
            Blocks = new BlockKeyedCollection();
            Entities = new EntityList(Blocks);
            Clear();
        }

        public Size Size { get; set; }

        public Camera Camera { get; } = new Camera();

        public displayType DisplayMode { get; set; }

        public RenderedSettings Rendered { get; } = new RenderedSettings();

        public ShadedSettings Shaded { get; } = new ShadedSettings();

        public Color AmbientLight { get; set; }

        public List<Viewport> Viewports { get; } = new List<Viewport>();

        public ZoomSettings Zoom { get; } = new ZoomSettings();

        public EntityList Entities { get; }

        public BlockKeyedCollection Blocks { get; }

        public MaterialKeyedCollection Materials { get; } = new MaterialKeyedCollection();

        public TextStyleKeyedCollection TextStyles { get; } = new TextStyleKeyedCollection();

        public LayerKeyedCollection Layers { get; } = new LayerKeyedCollection();

        public List<Label> Labels { get; } = new List<Label>();

        internal viewType View { get; private set; }

        /// <summary>Eyeshot's licence key; the stand-in has no licence of its own to check.</summary>
        public void Unlock(string key)
        {
        }

        public void InitializeViewports()
        {
            if (Viewports.Count == 0)
                Viewports.Add(new Viewport());
        }

        /// <summary>Makes the native window of the control; there is none here.</summary>
        public void CreateControl()
        {
        }

        /// <summary>Compiles the viewport decorations for drawing; nothing is drawn here.</summary>
        public void CompileUserInterfaceElements()
        {
        }

        public void SetView(viewType view) => View = view;

        /// <summary>Fits the camera to the scene; there is no camera image here.</summary>
        public void ZoomFit(int margin)
        {
        }

        /// <summary>Turns the camera; there is no camera image here.</summary>
        public void RotateCamera(Vector3D axis, double angle, bool animate)
        {
        }

        /// <summary>Asks for a redraw; nothing is drawn here.</summary>
        public void Invalidate()
        {
        }

        /// <summary>A blank (white) bitmap of the model's size times <paramref name="scale"/>.</summary>
        public Bitmap RenderToBitmap(double scale)
        {
            var bitmap = new Bitmap(Math.Max(1, (int)Math.Round(Size.Width * scale)), Math.Max(1, (int)Math.Round(Size.Height * scale)));
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                graphics.Clear(Color.White);
            return bitmap;
        }

        /// <summary>Empties the scene: entities, blocks, materials, text styles, labels, and all layers but "Default".</summary>
        public void Clear()
        {
            Entities.Clear();
            Blocks.Clear();
            Materials.Clear();
            TextStyles.Clear();
            Labels.Clear();
            Layers.Clear();
            Layers.Add(new Layer("Default", Color.Black));
        }
    }

    public static class UtilityEx
    {
        /// <summary>A planar polygon, triangulated.</summary>
        public static Mesh Triangulate(IList<Point3D> polygon) => Mesh.CreatePlanar(polygon, Mesh.natureType.Smooth);
    }

    /// <summary>A job (reading or writing a file) run by <see cref="DoWork"/>.</summary>
    public abstract class WorkUnit
    {
        public abstract void DoWork();
    }
}

namespace devDept.Eyeshot.Control
{
    public class Viewport
    {
        public List<Grid> Grids { get; } = new List<Grid>();

        public Grid Grid => Grids.Count > 0 ? Grids[0] : null;

        public List<OriginSymbol> OriginSymbols { get; } = new List<OriginSymbol>();

        public OriginSymbol OriginSymbol => OriginSymbols.Count > 0 ? OriginSymbols[0] : null;

        public BackgroundSettings Background { get; } = new BackgroundSettings();
    }

    public class BackgroundSettings
    {
        public devDept.Graphics.backgroundStyleType StyleMode { get; set; }

        public System.Windows.Media.Brush TopColor { get; set; }
    }

    public class RenderedSettings
    {
        public bool PlanarReflections { get; set; }
    }

    public class ShadedSettings
    {
        public shadowType ShadowMode { get; set; }
    }

    public class ZoomSettings
    {
        public bool FitLabels { get; set; }

        public Camera.perspectiveFitType PerspectiveFitMode { get; set; }
    }
}
