using System;
using System.Drawing;

namespace TelvoZo.Fensanor.Visualization
{
    /// <summary>Kinds of drawn elements that have a colour of their own.</summary>
    internal enum ReinforcementElementTypes
    {
        DowelSystem
    }

    /// <summary>Colours of the drawn elements.</summary>
    internal static class ColorSupport
    {
        public static Color GetColorFor(ReinforcementElementTypes type)
        {
            switch (type)
            {
                case ReinforcementElementTypes.DowelSystem:
                    return Color.FromArgb(255, Color.DimGray);
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }
    }
}
