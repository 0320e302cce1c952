using System.Drawing;
using devDept.Eyeshot;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using torronia.Toolkit.Geometry; 

namespace Theming {
  internal interface IThemePalette {
    System.Drawing. Color PrimaryColor ();
    System.Drawing. Color SecondaryColor ();
    System.Drawing. Color AccentColor ();
    System.Drawing. Color BackgroundColor ();
    System.Drawing. Color ForegroundColor ();
    System.Drawing. Color BorderColor ();
    System.Drawing. Color HighlightColor ();
    System.Drawing. Color ShadowColor ();
    System.Drawing. Color MutedColor ();

    System.Drawing. Font TitleFont ();
    System.Drawing. Font LabelFont ();
    System.Drawing. Font DimensionFont ();

    System.Drawing. Color ConcreteColor ();
    System.Drawing. Color DowelColor ();
    System.Drawing. Color ReinforcementColor ();
    System.Drawing. Color StirrupColor ();
    System.Drawing. Color LoadColor ();
    System.Drawing. Color SupportColor ();
    System.Drawing. Color JointColor ();
    System.Drawing. Color DimensionColor ();
    System.Drawing. Color LabelColor ();
    System.Drawing. Color SelectionColor ();
    System.Drawing. Color WarningColor ();
    System.Drawing. Color ErrorColor ();
    System.Drawing. Color SuccessColor ();
    System.Drawing. Color GridColor ();
    System.Drawing. Color PathColor ();
    System.Drawing. Color SectionColor ();
    System.Drawing. Color CutColor ();
    System.Drawing. Color HatchColor ();
    System.Drawing. Color GuideColor ();
    System.Drawing. Color AxisColor ();
    System.Drawing. Color MarkerColor ();
    System.Drawing. Color OutlineColor ();
    System.Drawing. Color FillColor ();
    System.Drawing. Color TextColor ();
    System.Drawing. Color HiddenColor ();
    System.Drawing. Color GhostColor ();

    System.Drawing. Color GetReinforcementColor (
      ReinforcementType reinforcementType );
  }
}
