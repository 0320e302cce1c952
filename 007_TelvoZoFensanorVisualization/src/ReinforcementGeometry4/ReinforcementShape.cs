/*
 * Supplies one bent-bar reinforcement shape for drawing: a single curve built from the bar
 * definition, side and influencing bar diameter, no dimension lines, and one translation that
 * places it. The horizontal placement is mirrored for right-side bars.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using System.Collections.Generic;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using BarGeometry;

namespace ReinforcementGeometry4
{
    class ReinforcementShape : ReinforcementBase
    {
        public ReinforcementShape(ReinforcementInfoPackage _) : base(_) { }

        public override IEnumerable<ICurve> GetCurves()
        {
            var curve = (CompositeCurve)new BentBarBuilder().CreateCurve(
                   Info.Definition.Diameter,
                   130d,
                   Info.Definition.Height,
                   Info.Side,
                   Info.InfluencingBarDiameter
               );
            // The curve takes its colour from its parent entity rather than carrying its own.
            curve.ColorMethod = colorMethodType.byParent;
            yield return curve;
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane _, double __)
        {
            // Callers get an empty sequence, so no dimensions are drawn for this shape.
            yield break;
        }

        public override IEnumerable<Transformation> GetTransforms()
        {
            double offsetX = 190d;
            // Right-side bars shift the other way, to -190.
            if (Info.Side == ElementSide.Right)
                offsetX = -offsetX;
            // Worked example: diameter 10 and influencing diameter 12 give a vertical offset of
            // -130 - 50 + 12 = -168.
            yield return new Translation(
               offsetX,
               -130 - 5 * Info.Definition.Diameter + Info.InfluencingBarDiameter,
               0
           );
        }
    }
}
