using System.Drawing;
using Theming;

namespace ThemeHost
{
    /// <summary>The colour table the scenes draw with.</summary>
    internal static class ThemeBootstrap
    {
        public static IThemePalette ColorTableInstance { get; } = new ColorTables.ReinforcementColorTable();
    }
}
