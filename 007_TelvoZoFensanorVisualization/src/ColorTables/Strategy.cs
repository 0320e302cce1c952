/*
 * Supplies a fixed colour palette for drawing reinforcement, through the properties of
 * Theming.IThemePalette and a lookup from ReinforcementType to colour. Each getter builds its
 * colour anew on each read, from an RGB triple through FromRgb or from DefaultColor, or returns
 * Color.Empty, another property or a null font, so no state is kept and calls can come in any
 * order. GetReinforcementColor routes each reinforcement type to one of these properties, and
 * GetColor is a shortcut for the Cap case.
 */
using TelvoZo.Fensanor.Entities;
using System.Drawing;

namespace ColorTables
{
    /// <summary>
    /// Many colour properties share one RGB triple, so differently named roles can draw
    /// identically; changing one triple changes only that property.
    /// </summary>
    class ReinforcementColorTable : Theming.IThemePalette
    {
        #region Public Properties

        public Color PrimaryColor
        {
            get
            {
                return FromRgb(218, 218, 218);
            }
        }

        public Color SecondaryColor
        {
            get
            {
                // Color.Empty has IsEmpty set and zero alpha, so it is not the same as black; code
                // reading this palette has to test IsEmpty to tell "unset" from a real colour.
                return Color.Empty;
            }
        }

        public Color AccentColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color BackgroundColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color ForegroundColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color BorderColor
        {
            get
            {
                // Goes through WarningColor and then DefaultColor, so BorderColor is black and
                // follows any change to either of them.
                return WarningColor;
            }
        }

        public Color HighlightColor
        {
            get
            {
                // Follows SelectionColor, which is also what GetReinforcementColor returns for
                // unmatched types, so highlight and fallback colours change together.
                return SelectionColor;
            }
        }

        public Color ShadowColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color MutedColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public System.Drawing.Font TitleFont
        {
            get
            {
                // All three font properties return null, so any caller that draws text with them
                // needs its own fallback font.
                return null;
            }
        }

        public System.Drawing.Font LabelFont
        {
            get
            {
                return null;
            }
        }

        public System.Drawing.Font DimensionFont
        {
            get
            {
                return null;
            }
        }

        public Color ConcreteColor
        {
            get
            {
                // Color.Black is a known colour, and with == it does not equal FromRgb(0, 0, 0),
                // although both have the same ARGB value; compare with ToArgb when matching.
                return DefaultColor();
            }
        }

        public Color DowelColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color ReinforcementColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color SuccessColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color StirrupColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color LoadColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color SupportColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color JointColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color DimensionColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color LabelColor
        {
            get
            {
                return FromRgb(66, 89, 113);
            }
        }

        public Color SelectionColor
        {
            get
            {
                return FromRgb(154, 175, 191);
            }
        }

        public Color WarningColor
        {
            get
            {
                return DefaultColor();
            }
        }

        public Color ErrorColor
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color MarkerColor
        {
            get
            {
                // CutColor uses the same triple, so Longitudinal and Vertical reinforcement come
                // out the same colour.
                return FromRgb(250, 250, 10);
            }
        }

        public Color GridColor
        {
            get
            {
                // GridColor, PathColor, SectionColor and GhostColor share this triple, so
                // Horizontal, Shear and Loop reinforcement are drawn alike.
                return FromRgb(247, 169, 78);
            }
        }

        public Color PathColor
        {
            get
            {
                return FromRgb(247, 169, 78);
            }
        }

        public Color SectionColor
        {
            get
            {
                return FromRgb(247, 169, 78);
            }
        }

        public Color CutColor
        {
            get
            {
                return FromRgb(250, 250, 10);
            }
        }

        public Color HatchColor
        {
            get
            {
                return FromRgb(135, 135, 134);
            }

        }

        public Color GuideColor
        {
            get
            {
                // The seven properties from GuideColor to HiddenColor share this triple, so every
                // Suspended type in GetReinforcementColor gets the same colour.
                return FromRgb(234, 78, 52);
            }
        }

        public Color AxisColor
        {
            get
            {
                return FromRgb(234, 78, 52);
            }
        }

        public Color ContourColor
        {
            get
            {
                return FromRgb(234, 78, 52);
            }
        }

        public Color OutlineColor
        {
            get
            {
                return FromRgb(234, 78, 52);
            }
        }

        public Color FillColor
        {
            get
            {
                return FromRgb(234, 78, 52);
            }
        }

        public Color TextColor
        {
            get
            {
                return FromRgb(234, 78, 52);
            }
        }

        public Color HiddenColor
        {
            get
            {
                return FromRgb(234, 78, 52);
            }
        }

        public Color GhostColor
        {
            get
            {
                return FromRgb(247, 169, 78);
            }
        }

        #endregion Public Properties

        #region Public Methods

        #region Translation Methods

        /// <summary>Colour of the cap stirrup drawn with a dowel element.</summary>
        public Color GetColor()
        {
            // Cap maps to HatchColor, so this returns FromRgb(135, 135, 134).
            return GetReinforcementColor(ReinforcementType.Cap);
        }

        /// <summary>
        /// The method is virtual, but the properties it reads are not, so a subclass can change the
        /// mapping only by overriding this method, not by redefining a property.
        /// </summary>
        public virtual Color GetReinforcementColor(ReinforcementType type)
        {
            switch (type)
            {
                // The three Horizontal types fall through to PathColor.
                case ReinforcementType.Horizontal:
                case ReinforcementType.HorizontalApprovalSlabToWall:
                case ReinforcementType.HorizontalApprovalWallToWall:
                    return PathColor;
                case ReinforcementType.Shear:
                    return SectionColor;
                case ReinforcementType.Cap:
                    return HatchColor;
                case ReinforcementType.Suspended:
                case ReinforcementType.SuspendedShearReinforcement:
                // SuspendedShearReinforcement and SuspendedGirder fall through to the same
                // HiddenColor as Suspended.
                case ReinforcementType.SuspendedGirder:                    
                    return HiddenColor;

                // These cases read different properties whose RGB triples are currently equal, so
                // the split costs nothing now and lets the colours be separated later.
                case ReinforcementType.SuspendedLocal:
                    return AxisColor;
                case ReinforcementType.SuspendedPos1:
                    return ContourColor;
                case ReinforcementType.SuspendedPos2:    
                    return OutlineColor;
                case ReinforcementType.SuspendedPos3:
                    return FillColor;
                case ReinforcementType.SuspendedPos4:
                    return TextColor;
                case ReinforcementType.Loop:
                    return GhostColor;
                case ReinforcementType.Longitudinal:
                    return MarkerColor;
                case ReinforcementType.Vertical:
                    return CutColor;
                // Any type not listed, including an integer cast to ReinforcementType that has no
                // named member, gets SelectionColor rather than an exception.
                default:
                    return SelectionColor;
            }
        }
        #endregion

        #endregion Translation Methods

        #region Internal Methods

        /// <summary>
        /// Color.FromArgb with three arguments sets alpha to 255 and throws ArgumentException if a
        /// component is outside 0 to 255.
        /// </summary>
        internal static Color FromRgb(int red, int green, int blue)
        {
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// WarningColor, ConcreteColor and, through WarningColor, BorderColor all read this value,
        /// so changing it recolours all three.
        /// </summary>
        internal static Color DefaultColor()
        {
            return Color.Black;
        }

        #endregion Internal Methods
    }
}
