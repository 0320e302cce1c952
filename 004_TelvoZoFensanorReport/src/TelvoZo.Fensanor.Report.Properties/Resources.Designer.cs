namespace TelvoZo.Fensanor.Report.Properties {
    /// <summary>
    /// The embedded resources of the report assembly (Resources.resx).
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TelvoZo.Fensanor.Report.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>The company logo printed on the reports (a blank placeholder: the artwork is not in the repository).</summary>
        internal static byte[] ImgFrankLogo {
            get { return (byte[])ResourceManager.GetObject("ImgFrankLogo"); }
        }
    }
}
