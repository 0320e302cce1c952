/*
 * Builds one mesh for the cap stirrup of a dowel from two identical bar meshes. The bars get
 * opposite quarter turns about Z and opposite X and Y shifts, so they mirror each other about the
 * origin. The merged mesh is then shifted along X by the spacing less an offset taken from the
 * stirrup type and side, and for the right side it is turned half a turn. The public overload
 * casts its untyped argument, which throws InvalidCastException for any other type.
 */
using System;
using System.Collections.Generic;
using BentBarElements;
using ElementDimensions;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace DowelStirrupGeometry
{
    internal class DowelEntityBuilder
    {
        /// <summary>
        /// Creates the mesh entities of the cap stirrup of a dowel.
        /// </summary>
        /// <param name="dowelElement">The dowel system element.</param>
        /// <param name="side">The side of the element.</param>
        /// <param name="capStirrup">The type of the cap stirrup.</param>
        /// <returns>The created entities.</returns>
        public static IEnumerable<Entity> CreateEntities(object dowelElement, ElementSide side, CapStirrupType capStirrup)
        {
            DowelSystemElement dowelSystemElement = (DowelSystemElement)dowelElement;
            return CreateEntities(dowelSystemElement, side, capStirrup);
        }

        private static IEnumerable<Entity> CreateEntities(DowelSystemElement dowelSystemElement, ElementSide side, CapStirrupType capStirrup)
        {
            SideBentBarFactory factory = new SideBentBarFactory();
            double diameter = ElementDimensionReader.GetElementDiameter(dowelSystemElement, side);
            double measure = ElementDimensionReader.GetEndOffset(dowelSystemElement, side);
            // Cover distance minus one diameter; for example, a cover of 50 and a diameter of 12
            // give 38.
            double viewablepartlengthatelement = ElementDimensionReader.GetCoverDistance(dowelSystemElement, side) - diameter;
            // The offset stays 0 for any stirrup type the switch does not list.
            double offset = 0.0;
            switch (capStirrup)
            {
                case CapStirrupType.Normal:
                    if (side == ElementSide.Left)
                    {
                        offset = 20.0;
                    }
                    else
                    {
                        offset = 80.0;
                    }
                    break;
                case CapStirrupType.TrittF:
                    offset = 80.0;
                    break;
                case CapStirrupType.TrittO:
                    offset = 20.0;
                    break;
            }
            double spacing = ElementDimensionReader.GetSpacing(dowelSystemElement, side);

            // Both bars are built as left-side bars, and the right side comes only from the half
            // turn further down.
            Mesh mesh = (Mesh)factory.CreateBarMesh(diameter, 500.0, viewablepartlengthatelement, ElementSide.Left);
            Mesh mesh2 = (Mesh)factory.CreateBarMesh(diameter, 500.0, viewablepartlengthatelement, ElementSide.Left);

            mesh.Rotate(Math.PI / 2.0, Vector3D.AxisZ);
            mesh.Translate(Vector3D.AxisX * diameter / 2.0);
            // With a measure of 100 and a diameter of 12, this bar moves 56 in Y and the other
            // moves -56.
            mesh.Translate(Vector3D.AxisY * (measure / 2.0 + diameter / 2.0));

            mesh2.Rotate(-Math.PI / 2.0, Vector3D.AxisZ);
            mesh2.Translate(Vector3D.AxisX * -diameter / 2.0);
            mesh2.Translate(Vector3D.AxisY * -(measure / 2.0 + diameter / 2.0));

            mesh.MergeWith(mesh2, true, true);
            // For example, Normal on the left with a spacing of 150 shifts the mesh by -130 in X.
            mesh.Translate(Vector3D.AxisX * -(spacing - offset));
            if (side == ElementSide.Right)
            {
                // The half turn is about the origin and comes after the X shift, so the right-side
                // mesh lands at +(spacing - offset).
                mesh.Rotate(Math.PI, Vector3D.AxisZ);
            }
            mesh.ColorMethod = colorMethodType.byParent;
            // Yields exactly one entity, and as an iterator nothing above runs until the result is
            // enumerated.
            yield return mesh;
        }
    }
}
