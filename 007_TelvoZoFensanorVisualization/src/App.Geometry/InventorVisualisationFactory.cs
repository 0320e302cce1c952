/*
 * Builds Eyeshot entities for bar visuals: a cylinder laid along Y, and a straight bar as a curve
 * or a wire mesh, both made from CreateBarPattern and turned a quarter turn about Z.
 */
using System;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using GeometryMath;
using TelvoZo.Fensanor.Visualization.Geometry.Utils;

namespace App.Geometry
{
    /// <summary>
    /// Factory for creating the visual entities.
    /// </summary>
    internal class GeometryFactory : GeometryMathBase
    {
        /// <summary>
        /// r is halved to give the radius, so it acts as a diameter; r = 10 gives radius 5.
        /// </summary>
        public Entity CreateCylinderEntity(double r, double l)
        {
            Brep entity = Brep.CreateCylinder(r / 2, l, 0.001);
            // The quarter turn about X moves the axis from +Z onto -Y, and the shift by l then
            // places the cylinder from Y = 0 to Y = l.
            entity.Rotate(Math.PI / 2, Vector3D.AxisX);
            entity.Translate(0, l, 0);
            return entity;
        }
        
        public CompositeCurve CreateBentBarCurve(double r)
        {
            BentBarCurve bar = new BentBarCurve();
            bar.AddPattern(CreateBarPattern(r));
            var curve = bar.GenerateObject();

            // Flip into other direction
            curve.Rotate(Math.PI / 2, Vector3D.AxisZ);
            // byParent takes the colour from the containing entity.
            curve.ColorMethod = colorMethodType.byParent;

            return curve;
        }

        public Mesh CreateBentBarMesh(double wireDiam, double r)
        {
            BentBarMesh bar = new BentBarMesh(wireDiam);
            bar.AddPattern(CreateBarPattern(r));
            var curve = bar.GenerateObject();

            // Flip into other direction
            curve.Rotate(Math.PI / 2, Vector3D.AxisZ);
            curve.ColorMethod = colorMethodType.byParent;

            return curve;
        }

        /// <summary>
        /// A single straight segment of length r, so both bar forms are straight.
        /// </summary>
        public BarPattern CreateBarPattern(double r)
        {
            BarPattern left = new BarPattern();
            left.AddStraight(r);
            return left;
        }
    }
}
