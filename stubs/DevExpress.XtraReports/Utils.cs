// Part of the stand-in for DevExpress XtraReports v17.1 (report engine): DevExpress.Utils types the layouts use.
namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }

    /// <summary>Default: the formatting rule leaves the property as it is.</summary>
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }
}
