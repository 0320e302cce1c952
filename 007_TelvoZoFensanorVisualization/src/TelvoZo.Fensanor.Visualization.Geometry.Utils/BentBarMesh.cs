/*
 * Builds a mesh of a round bar by sweeping a circular cross-section Region along the bar. A
 * straight step extrudes the region along its plane normal, and a turn revolves it about a
 * Y-parallel axis, so bends stay in the XZ plane. After each piece the region is moved to the
 * piece's end face and the piece is added to Meshes. GenerateObject merges the pieces in order and
 * needs at least one, because ElementAt(0) throws on an empty list. Twists and the current-frame
 * queries throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace TelvoZo.Fensanor.Visualization.Geometry.Utils
{
    public class BentBarMesh : BentBarBase<Mesh, Vector3D>
    {
        /// <summary>
        /// Moving cross-section; its plane's AxisZ is the current bar direction, starting as the
        /// normal of Plane.YZ.
        /// </summary>
        protected Region BarCrosssection;
        protected List<Mesh> Meshes;

        public BentBarMesh(double diameter)
        {
            BarCrosssection = new Region(new Circle(Plane.YZ, diameter / 2));
            MeshTolerance = 0.8;
            Meshes = new List<Mesh>();
            // Sixty degrees, applied to the merged mesh in GenerateObject.
            SmoothingAngle = Math.PI/3;
        }

        public double MeshTolerance { get; set; }

        public double SmoothingAngle { get; set; }

        public override BentBarBase<Mesh, Vector3D> AddStraight(double length)
        {
            // A zero or negative length adds no piece and leaves BarLength unchanged.
            if (length <= 0)
            {
                return this;
            }

            Meshes.Add(BarCrosssection.ExtrudeAsMesh(length, MeshTolerance, Mesh.natureType.MulticolorSmooth));
            // The region is moved to the end face so the next piece starts where this one stops.
            BarCrosssection.Translate(BarCrosssection.Plane.AxisZ * length);
            BarLength += length;
            return this;
        }

        public override BentBarBase<Mesh, Vector3D> AddTurn(double angle, double radius)
        {
            if (angle.Equals(0.0))
            {
                return this;
            }

            // The revolve centre keeps the section's X and Z but sets Y to 0.
            var circle = BarCrosssection.ContourList[0] as Circle;
            var centerVect = new Point3D(circle.Center.X, 0, circle.Center.Z);
            var radiusVect = (Vector3D) BarCrosssection.Plane.AxisZ.Clone();
            // A NaN angle passes the zero test above, fails both comparisons and returns through
            // the final else.
            if (angle > 0)
            {
                radiusVect = RotateCcw(radiusVect);
            }
            else if (angle < 0)
            {
                radiusVect = RotateCw(radiusVect);
            }
            else
            {
                return this;
            }

            // The centre sits one radius to the side of the section, at right angles to the
            // current direction.
            radiusVect.Normalize();
            radiusVect *= radius;
            centerVect += radiusVect;
            // One step for each π/32 of turn, rounded up: π/2 gives 16 steps, and 0.1 gives 2.
            var steps = (int) Math.Ceiling(Math.Abs(angle) / (Math.PI / 32.0));
            var curMesh = BarCrosssection.RevolveAsMesh(0, angle, Vector3D.AxisY, centerVect, steps,
                MeshTolerance, Mesh.natureType.MulticolorSmooth);
            Meshes.Add(curMesh);
            // Turns the section onto the end of the arc so that later pieces follow the new
            // direction.
            BarCrosssection.Rotate(angle, Vector3D.AxisY, centerVect);

            // Arc length: radius 50 and angle π/2 add about 78.54.
            BarLength += Math.Abs(radius * angle);
            return this;
        }

        public override BentBarBase<Mesh, Vector3D> AddTwist(double angle)
        {
            throw new NotSupportedException();
        }

        public override Mesh GenerateObject()
        {
            // The first piece is cloned, so merging changes the copy rather than the entry in
            // Meshes.
            var resultMesh = (Mesh)Meshes.ElementAt(0).Clone();
            foreach (var mesh in Meshes.Skip(1))
            {
                resultMesh.MergeWith(mesh, false, true);
            }

            // Welding joins the coincident vertices left at the seams between pieces.
            resultMesh.Weld();
            resultMesh.ColorMethod = colorMethodType.byParent;
            resultMesh.SmoothingAngle = SmoothingAngle;
            resultMesh.Regen(MeshTolerance);
            resultMesh.ComputeEdges();
            return resultMesh;
        }

        public override Vector3D GetCurrentNormal()
        {
            throw new NotSupportedException();
        }

        public override Vector3D GetCurrentPosition()
        {
            throw new NotSupportedException();
        }

        public override Vector3D GetCurrentTangent()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Copies the three components into an Eyeshot vector.
        /// </summary>
        protected override Vector3D ToExternal(torronia.Toolkit.Geometry.Vector3d vector)
        {
            return new Vector3D(vector.X, vector.Y, vector.Z);
        }

        protected override torronia.Toolkit.Geometry.Vector3d ToInternal(Vector3D vector)
        {
            return new torronia.Toolkit.Geometry.Vector3d(vector.X, vector.Y, vector.Z);
        }
    }
}
