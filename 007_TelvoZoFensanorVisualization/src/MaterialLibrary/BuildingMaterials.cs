/*
 * Builds two concrete materials once, in the static constructor, each textured with a JPEG
 * embedded in this assembly and sharing settings of no environment reflection, white ambient and
 * black specular.
 */
using System.Drawing;
using System.Reflection;
using devDept.Graphics;

namespace MaterialLibrary
{
    static class ConcreteMaterials
    {
        static ConcreteMaterials()
        {
            DarkConcreteMaterial = new Material("DarkConcreteMaterial")
            {
                TextureImage = GetImageFromResource("Textures.DarkConcrete.jpg"),
                Environment = 0f,
                Ambient = Color.White,
                Specular = Color.Black
            };

            BrightConcreteMaterial = new Material("BrightConcreteMaterial")
            {
                TextureImage = GetImageFromResource("Textures.BrightConcrete.jpg"),
                Environment = 0f,
                Ambient = Color.White,
                Specular = Color.Black
            };
        }

        public static Material BrightConcreteMaterial { get; }

        public static Material DarkConcreteMaterial { get; }

        private static Bitmap GetImageFromResource(string resource)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var resourceAssemblyName = assembly.GetName().Name;
            // For an assembly named MaterialLibrary, "Textures.DarkConcrete.jpg" becomes
            // "MaterialLibrary.Textures.DarkConcrete.jpg", which must exactly match the embedded
            // resource name.
            var resourceName = resourceAssemblyName + "." + resource;
            using (var manifestResourceStream = assembly.GetManifestResourceStream(resourceName))
            {
                using (var image = Image.FromStream(manifestResourceStream))
                {
                    // Copying into a new Bitmap lets the returned image stay usable after the
                    // using blocks dispose the stream and the decoded source image.
                    return new Bitmap(image);
                }
            }
        }
    }
}
