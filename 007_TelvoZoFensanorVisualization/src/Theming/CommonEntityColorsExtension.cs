/*
 * Declares an internal palette contract that gives read-only access to general interface colors,
 * three fonts and colors for drawing content, plus two methods that return a color.
 */
using System.Drawing;
using devDept.Eyeshot;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using torronia.Toolkit.Geometry; 

namespace Theming {
  /// <summary>
  /// Every member is either a get-only property or a method, so implementers supply the values and
  /// callers cannot assign them through this interface.
  /// </summary>
  internal interface IThemePalette {
    System.Drawing. Color PrimaryColor { get; }
    System.Drawing. Color SecondaryColor { get; }
    System.Drawing. Color AccentColor { get; }
    System.Drawing. Color BackgroundColor { get; }
    System.Drawing. Color ForegroundColor { get; }
    System.Drawing. Color BorderColor { get; }
    System.Drawing. Color HighlightColor { get; }
    System.Drawing. Color ShadowColor { get; }
    System.Drawing. Color MutedColor { get; }

    /// <summary>
    /// These three members return System.Drawing.Font objects rather than colors.
    /// </summary>
    System.Drawing. Font TitleFont { get; }
    System.Drawing. Font LabelFont { get; }
    System.Drawing. Font DimensionFont { get; }

    /// <summary>
    /// From here on, the colors are named for drawing content such as concrete, dowels, loads and
    /// guides rather than for general interface roles.
    /// </summary>
    System.Drawing. Color ConcreteColor { get; }
    System.Drawing. Color DowelColor { get; }
    System.Drawing. Color ReinforcementColor { get; }
    System.Drawing. Color StirrupColor { get; }
    System.Drawing. Color LoadColor { get; }
    System.Drawing. Color SupportColor { get; }
    System.Drawing. Color JointColor { get; }
    System.Drawing. Color DimensionColor { get; }
    System.Drawing. Color LabelColor { get; }
    System.Drawing. Color SelectionColor { get; }
    System.Drawing. Color WarningColor { get; }
    System.Drawing. Color ErrorColor { get; }
    System.Drawing. Color SuccessColor { get; }
    System.Drawing. Color GridColor { get; }
    System.Drawing. Color PathColor { get; }
    System.Drawing. Color SectionColor { get; }
    System.Drawing. Color CutColor { get; }
    System.Drawing. Color HatchColor { get; }
    System.Drawing. Color GuideColor { get; }
    System.Drawing. Color AxisColor { get; }
    System.Drawing. Color MarkerColor { get; }
    System.Drawing. Color OutlineColor { get; }
    System.Drawing. Color FillColor { get; }
    System.Drawing. Color TextColor { get; }
    System.Drawing. Color HiddenColor { get; }
    System.Drawing. Color GhostColor { get; }

    /// <summary>
    /// Takes no argument, so the color it returns cannot depend on anything the caller passes.
    /// </summary>
    System.Drawing. Color GetColor ();

    /// <summary>
    /// Returns a color chosen by ReinforcementType, whereas the ReinforcementColor property takes
    /// no input.
    /// </summary>
    System.Drawing. Color GetReinforcementColor (
      ReinforcementType reinforcementType );
  }
}
