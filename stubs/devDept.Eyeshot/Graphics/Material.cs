// Part of the stand-in for devDept Eyeshot (the CAD control, which cannot be had): materials, which here only hold
// their settings (there is no renderer to use them).
using System;
using System.Drawing;

namespace devDept.Graphics
{
    public enum backgroundStyleType
    {
        LinearGradient,
    }

    public class Material : IDisposable
    {
        public Material(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public Bitmap TextureImage { get; set; }

        public float Environment { get; set; }

        public Color Ambient { get; set; }

        public Color Specular { get; set; }

        public Color Diffuse { get; set; }

        /// <summary>Releases what a renderer made of the material; none is made here. The texture stays its owner's.</summary>
        public void Dispose()
        {
        }
    }
}
