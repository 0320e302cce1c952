/*
 * Builds the drawing geometry for a side bent bar: one bar curve, one spacing dimension and two
 * translations that place two copies of the curve symmetrically about zero along Y. The dimension
 * and the translations both pull the bar position inward by the corner offset of the influencing
 * bar, and mirror to negative values when the side is Left.
 */
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using System.Collections.Generic;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Entities;
using BentBarElements;

namespace ReinforcementGeometry3 {
    internal class ReinforcementShape : ReinforcementBase {
        #region constructors
        public ReinforcementShape(ReinforcementInfoPackage reinforcementInfoPackage) : base(reinforcementInfoPackage) { }
        #endregion

        #region overrides
        public override IEnumerable<ICurve> GetCurves() {
            // The height passed on is reduced by the bar's own diameter and by twice the
            // influencing bar diameter. For example, height 300, diameter 10 and influencing
            // diameter 12 give 266. The cast requires the factory to return a CompositeCurve.
            var curve = (CompositeCurve) new SideBentBarFactory().CreateCurveOnSide(
                Info.Definition.Diameter, 
                Info.Definition.Length, 
                Info.Definition.Height - Info.Definition.Diameter - 2 * Info.InfluencingBarDiameter,
                Info.Side
            );

            // The curve takes its colour from its parent entity.
            curve.ColorMethod = colorMethodType.byParent;

            yield return curve;
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double dimZValue) {
            // Bestimmung einiger Variablen

            double barCornerOffsetOne = GetBarCornerOffset(Info.InfluencingBarDiameter);
            
            // Bestimmung der Orientierung der Maßlinien

            MeasuringAxis axis = MeasuringAxis.Y;

            LinearDimensionFactory factory; 
                
            factory = new LinearDimensionFactory();

            // When the Y axis does not suit the given plane, the sequence ends empty and no
            // dimension is made.
            if (!LinearDimensionFactory.IsValidPlaneConfiguration(axis, plane)) {
                yield break;
            }

            factory.TextHeight = TextHeight;

            // Erstellung einetemporären Funktion, aus x-Koordinaten die Punktkoordinaten zu ermitteln 
            // mit Berücksichtigung, ob die Vorderseite der Hinterseite zugewandt ist

            var pointFormula = new System.Func<double, Point3D>(
                (x) => new Point3D(
                    0d,
                    Info.Side == ElementSide.Left
                        ? -x
                        : x,
                    0d
                )
            );

            // The dimension runs from +distance to -distance, so it spans Spacing_0 minus twice
            // the corner offset. For example, spacing 200 and offset 5 give points at 95 and -95,
            // which is 190.
            double distance = Info.Definition.Spacing_0 / 2 - barCornerOffsetOne;

            yield return (LinearDim) factory.CreateDimension($"s0",
                pointFormula(distance),
                pointFormula(-distance),
                GetTextOffset(MeasuringAxis.Y),
                GetExtLineOffset(MeasuringAxis.Y),
                MeasuringAxis.Y, 
                plane
            );
        }

        public override IEnumerable<Transformation> GetTransforms() {
            double barCornerOffsetOne = GetBarCornerOffset(Info.InfluencingBarDiameter);

            // The sign puts the bars on the negative side for Left and on the positive side
            // otherwise. The size is the side cover plus half the diameter plus the corner offset.
            var headOffset = (Info.Side == ElementSide.Left
                ? -1
                : 1
            ) * (Info.ConcreteCoverSide + Info.Definition.Diameter / 2d + barCornerOffsetOne);

            // For example, spacing 200 and diameter 10 give a tail of 105. With offset 5, the two
            // copies sit at +100 and -100.
            double tail = (Info.Definition.Spacing_0 + Info.Definition.Diameter) / 2d;

            // When the tail falls outside the length bounds, no translation is yielded, so no
            // copies of the bar are placed.
            if(IsOutsideLengthwiseBounds(tail, false)) {
                yield break;
            }

            yield return new Translation(
                headOffset,
                tail - barCornerOffsetOne,
                0
            );

            yield return new Translation(
                headOffset,
                -tail + barCornerOffsetOne,
                0
            );
        }
        #endregion
    }
}
