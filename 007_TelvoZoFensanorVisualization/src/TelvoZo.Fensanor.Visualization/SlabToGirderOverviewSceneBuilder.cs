/*
 * Builds the concrete geometry and labels for the slab-to-girder joint overview scene, using the
 * first section of the joint held by the position. The left side is one capped slab profile on the
 * positive y side of the joint gap, with its top at z = 0. The right side joins a girder box to a
 * cut-out profile on the negative y side and then lifts the result by HeightOffset. Solids are
 * turned into a mesh that gets either a flat colour or a material, depending on print mode and
 * transparency, and the labels and joint path transform follow the same offsets.
 */
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using ElementShapes;
using TelvoZo.Fensanor.Entities;
using devDept.Geometry;

namespace TelvoZo.Fensanor.Visualization
{
    public class SlabToGirderOverviewSceneBuilder : OverviewSceneBuilder
    {
        /// <summary>
        /// Kept as the derived position type so that GirderWidth and HeightOffset can be read.
        /// </summary>
        private SlabToGirderPosition jointProjectPosition;

        public SlabToGirderOverviewSceneBuilder(SlabToGirderPosition projectPosition)
            : base(projectPosition)
        {
            this.jointProjectPosition = projectPosition;
        }

        #region Public methods

        public override void AddConcreteElement(
            ExpansionJointSide jointSide,
            bool isTransparent)
        {
            // Create concrete element.

            var section1 = jointProjectPosition.ExpansionJoint.Sections.First();
            Solid elementSolid = null;

            // The gap of section1.Width is split evenly around y = 0, so each side starts half the
            // gap away; with Width 40 the slab edges sit at y = 20 and y = -20.
            if (jointSide == ExpansionJointSide.Left)
            {
                var shape = new ProfileMeshBuilder();
                shape.SetWidth(section1.Length);
                shape.SetHeight(SceneBuilder.UnboundedConcreteEdgeDistance);
                shape.SetDepth(section1.StartNode.ThicknessConcreteElementLeft);
                shape.SetHasCutout(false);
                shape.SetIsOpen(false);
                shape.SetHasFillet(false);
                shape.SetIsCapped(true);

                elementSolid = shape.BuildMesh().ConvertToSolid();
                // These half-size shifts move a mesh centred on the origin so that it spans x from
                // 0 to Length, starts at y = Width/2 and extends outward, and hangs below z = 0 by
                // its depth.
                elementSolid.Translate(
                    shape.GetWidth() / 2,
                    shape.GetHeight() / 2 + section1.Width / 2,
                    -shape.GetDepth() / 2);
            }
            else
            {
                var box = Solid.CreateBox(
                    section1.Length,
                    jointProjectPosition.GirderWidth,
                    section1.StartNode.ThicknessConcreteElementRight);
                // After this shift the girder box spans y from -GirderWidth - Width/2 to -Width/2
                // and ends with its top face at z = 0.
                box.Translate(
                    0,
                    -jointProjectPosition.GirderWidth - section1.Width / 2,
                    -section1.StartNode.ThicknessConcreteElementRight);

                var shape = new ProfileMeshBuilder();
                shape.SetWidth(section1.Length);
                shape.SetHeight(jointProjectPosition.GirderWidth
                    + SceneBuilder.UnboundedConcreteEdgeDistance);
                // The profile height covers the girder width plus the unbounded edge distance, so
                // the profile overlaps the box before the union.
                shape.SetDepth(200);
                shape.SetHasCutout(true);
                shape.SetIsOpen(false);
                shape.SetHasFillet(false);
                shape.SetIsCapped(false);

                elementSolid = shape.BuildMesh().ConvertToSolid();
                elementSolid.Translate(
                    shape.GetWidth() / 2,
                    -shape.GetHeight() / 2 - section1.Width / 2,
                    -shape.GetDepth() / 2);
                // Only the first solid returned by the union is kept.
                elementSolid = Solid.Union(elementSolid, box, 0)[0];

                // HeightOffset is applied after the union so that the girder and slab move
                // together; the left slab is never shifted.
                elementSolid.Translate(
                    0, 0, jointProjectPosition.HeightOffset);
            }

            var element = elementSolid.ConvertToMesh(true) as Mesh;

            // In print mode the element gets a flat concrete colour. Otherwise a side-specific
            // material is registered and applied by its id.
            if (IsOptimizedForPrint)
            {
                element.Color = isTransparent
                    ? SceneBuilder.ColorConcreteTransparent
                    : SceneBuilder.ColorConcrete;
                element.ColorMethod = colorMethodType.byLayer;
            }
            else if (isTransparent)
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddTransparentLeftConcreteMaterial();
                    element.ApplyMaterial(
                        TransparentLeftConcreteMaterialId,
                        textureMappingType.Cubic,
                        1, 1);
                }
                else
                {
                    AddTransparentRightConcreteMaterial();
                    element.ApplyMaterial(
                        TransparentRightConcreteMaterialId,
                        textureMappingType.Cubic,
                        1, 1);
                }
            }
            else
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddLeftConcreteMaterial();
                    element.ApplyMaterial(
                        LeftConcreteMaterialId,
                        textureMappingType.Cubic,
                        1, 1);
                }
                else
                {
                    AddRightConcreteMaterial();
                    element.ApplyMaterial(
                        RightConcreteMaterialId,
                        textureMappingType.Cubic,
                        1, 1);
                }
            }

            // The concrete element is context only and cannot be picked in the viewport.
            element.Selectable = false;
            AddEntity(element);
        }

        public override void AddConcreteElementLabel(
            ExpansionJointSide jointSide, string labelText)
        {
            var section1 = jointProjectPosition.ExpansionJoint.Sections.First();

            Point3D position;
            // Both labels sit halfway along the section length and in the middle of the slab band
            // across y. Any side other than Left takes the right-hand position, which also moves
            // by HeightOffset in z to stay on the raised slab.
            switch (jointSide)
            {
                case ExpansionJointSide.Left:
                    position = new Point3D(
                        0.5 * section1.Length,
                            0.5 * SceneBuilder.UnboundedConcreteEdgeDistance, 0);
                    break;

                default:
                    position = new Point3D(
                        0.5 * section1.Length,
                            -0.5 * SceneBuilder.UnboundedConcreteEdgeDistance -
                            0.5 * jointProjectPosition.GirderWidth,
                        jointProjectPosition.HeightOffset);
                    break;
            }

            var label = new LeaderAndText(
                position, labelText,
                SceneBuilder.FontConcreteElementLabel,
                SceneBuilder.FontColorConcreteElementLabel, 0, 20)
            {
                FillColor
                    = SceneBuilder.FillColorConcreteElementLabel,
            };
            AddLabel(label);
        }

        public override void AddExpansionJointSections()
        {
        }

        protected override Transformation GetExpansionJointPathNodeTransformation()
        {
            // Only a negative offset moves the path nodes, so HeightOffset -30 gives a translation
            // of (0, 0, -30), while +30 gives no shift.
            double zOffset = jointProjectPosition.HeightOffset < 0
                ? jointProjectPosition.HeightOffset : 0;
            return new Translation(0, 0, zOffset);
        }
        #endregion
    }
}
