/*
 * Draws pairs of bent bars on one side of an element, mirrored about the lengthwise origin, along
 * with the dimensions of the gaps between them. GetCurves builds a single bar shape, GetTransforms
 * yields translations that place copies of it, and GetDimensionLines labels the clear gaps between
 * those same positions. Both sequences step outward: first the central gap Spacing_0, then
 * Spacing_1, then Spacing_2 for every further gap, adding one Diameter per bar crossed. Both stop
 * early through IsOutsideLengthwiseBounds, so a change to the stepping in one method needs the
 * same change in the other.
 */
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using BentBarElements;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using System.Collections.Generic;


namespace ReinforcementDrawingModels
{

    /// <summary>
    /// Represents pairs of bent reinforcement bars that are positioned
    /// on a side of an element.
    /// </summary>
    internal class ReinforcementDrawing7 : ReinforcementBase
    {
        // Inherited Constructor
        public ReinforcementDrawing7(ReinforcementInfoPackage infoPackage)
            : base(infoPackage) { }


        // Inherited Methods

        public override IEnumerable<ICurve> GetCurves()
        {
            // The length is shortened by half a diameter and the height by a full diameter before
            // the factory builds the bent shape for the given side.
            var composite = (CompositeCurve)new SideBentBarFactory().CreateCurveOnSide(this.Info.Definition.Diameter, this.Info.Definition.Length - this.Info.Definition.Diameter / 2.0, this.Info.Definition.Height - this.Info.Definition.Diameter, this.Info.Side);
            // The curve takes its colour from its parent entity rather than carrying its own.
            composite.ColorMethod = colorMethodType.byParent;
            yield return composite;
        }

        public override IEnumerable<LinearDim> GetDimensionLines(DrawingPlane plane, double scale)
        {

            // some presettings
            int dimensionCounter = 0;
            LinearDimensionFactory _dimensionFactory;
            double distance_x = 0;
            MeasuringAxis axisOrientation = MeasuringAxis.Y;
            double distance_value;
            // Every dimension point lies on the Y axis, matching the Y measuring axis checked
            // below.
            System.Func<double, Point3D> toPoint3D = x => new Point3D(0, x, 0);

            if (this.Info.Definition.NumberOfBars < 2)
                yield break;

            if (!LinearDimensionFactory.IsValidPlaneConfiguration(axisOrientation, plane))
                yield break;

            _dimensionFactory = new LinearDimensionFactory();
            _dimensionFactory.TextHeight = this.TextHeight;
            dimensionCounter = 0;
            // distance_x tracks the outward face position of the current gap, starting at half the
            // central clear gap.
            distance_x = this.Info.Definition.Spacing_0 / 2;
            distance_value = this.Info.Definition.Spacing_2;

            // The s0 dimension spans the central gap symmetrically: with Spacing_0 = 100 it runs
            // from 50 to -50.
            yield return _dimensionFactory.CreateDimension("s0", toPoint3D(distance_x), toPoint3D(-distance_x), this.GetTextOffset(axisOrientation), this.GetExtLineOffset(axisOrientation), axisOrientation, plane);
            dimensionCounter = dimensionCounter + 2;

            if (dimensionCounter >= this.Info.Definition.NumberOfBars)
                yield break;

            // Steps across the bar thickness so the next dimension starts at the bar's outer face;
            // for example, 50 + Diameter 10 gives 60, so s1 = 50 spans 60 to 110.
            distance_x += this.Info.Definition.Diameter;
            if (this.IsOutsideLengthwiseBounds(distance_x + this.Info.Definition.Spacing_1, false))
                yield break;

            yield return _dimensionFactory.CreateDimension("s1", toPoint3D(distance_x), toPoint3D(distance_x + this.Info.Definition.Spacing_1), this.GetTextOffset(axisOrientation), this.GetExtLineOffset(axisOrientation), axisOrientation, plane);
            yield return _dimensionFactory.CreateDimension("s1", toPoint3D(-distance_x), toPoint3D(-distance_x - this.Info.Definition.Spacing_1), this.GetTextOffset(axisOrientation), this.GetExtLineOffset(axisOrientation), axisOrientation, plane);
            distance_x += this.Info.Definition.Spacing_1;
            dimensionCounter = dimensionCounter + 2;

            // Each pass adds one mirrored pair of s2 dimensions and counts two bars, continuing
            // until the bar count is reached or a bound is crossed.
            while (dimensionCounter < this.Info.Definition.NumberOfBars)
            {
                distance_x += this.Info.Definition.Diameter;

                if (this.IsOutsideLengthwiseBounds(distance_x + distance_value, false))
                    yield break;
                // A NaN Spacing_2 ends the sequence instead of producing dimensions with undefined
                // ends.
                if (double.IsNaN(distance_value))
                    yield break;

                yield return _dimensionFactory.CreateDimension("s2", toPoint3D(distance_x), toPoint3D(distance_x + distance_value), this.GetTextOffset(axisOrientation), this.GetExtLineOffset(axisOrientation), axisOrientation, plane);
                yield return _dimensionFactory.CreateDimension("s2", toPoint3D(-distance_x), toPoint3D(-distance_x - distance_value), this.GetTextOffset(axisOrientation), this.GetExtLineOffset(axisOrientation), axisOrientation, plane);

                distance_x += distance_value;
                dimensionCounter = dimensionCounter + 2;
            }

        }

        public override IEnumerable<Transformation> GetTransforms()
        {
            double distance_z = 0;
            double distance_y = 0;
            int dimensionCounter = 0;

            if (this.Info.Definition.NumberOfBars < 2)
                yield break;

            dimensionCounter = 0;
            // The lateral offset puts the bar centre one cover depth plus half a diameter in from
            // the side, and the sign is flipped for the left side.
            distance_y = this.Info.ConcreteCoverSide + this.Info.Definition.Diameter / 2.0;
            if (this.Info.Side == ElementSide.Left)
                distance_y = -distance_y;

            // Bar centres sit half a diameter outside each gap face: with Spacing_0 = 100 and
            // Diameter = 10 the first pair is at ±55, with faces at ±50 matching the s0 dimension.
            distance_z = (this.Info.Definition.Spacing_0 + this.Info.Definition.Diameter) / 2;
            if (this.IsOutsideLengthwiseBounds(distance_z, true))
                yield break;
            yield return new Translation(distance_y, distance_z, 0);
            yield return new Translation(distance_y, -distance_z, 0);
            dimensionCounter = dimensionCounter + 2;

            if (this.Info.Definition.NumberOfBars > 2)
            {
                // The second pair moves out by one gap plus one diameter, from 55 to 55 + 50 + 10
                // = 115, which puts its inner face at 110, where the s1 dimension ends.
                distance_z += this.Info.Definition.Spacing_1 + this.Info.Definition.Diameter;
                if (this.IsOutsideLengthwiseBounds(distance_z, true))
                    yield break;
                yield return new Translation(distance_y, distance_z, 0);
                yield return new Translation(distance_y, -distance_z, 0);
                dimensionCounter = dimensionCounter + 2;
            }


            // Further pairs use Spacing_2; with Spacing_2 = 80 the next centre is 115 + 90 = 205,
            // so its face at 200 lines up with the end of the first s2 dimension.
            while (dimensionCounter < this.Info.Definition.NumberOfBars)
            {
                distance_z += Info.Definition.Spacing_2 + Info.Definition.Diameter;
                if (this.IsOutsideLengthwiseBounds(distance_z, false))
                    yield break;

                yield return new Translation(distance_y, distance_z, 0);
                yield return new Translation(distance_y, -distance_z, 0);

                dimensionCounter = dimensionCounter + 2;
            }

        }

    }


}
