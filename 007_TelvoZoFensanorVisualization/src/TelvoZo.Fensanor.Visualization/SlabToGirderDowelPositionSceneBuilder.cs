/*
 * Builds the 3D scene for a dowel position where a slab meets a girder, overriding parts of a base
 * dowel scene builder. The constructor stores the position, joint section, element position and
 * direction flag, and resolves the element result once. When that result is null,
 * AddConcreteElementPart draws nothing. Concrete blocks are meshed by ProfileMeshBuilder from the
 * depth and height overrides below, shifted into place, given a colour or material, and then
 * pushed half the joint width to one side of the joint. Anchorage labels are never drawn for the
 * right side.
 */
using ElementShapes;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;

namespace TelvoZo.Fensanor.Visualization
{
    public class SlabToGirderDowelPositionSceneBuilder : DowelPositionSceneBuilder
    {
        private ExpansionJointSection _jointSection;
        private SlabToGirderPosition _dowelPosition;
        /// <summary>
        /// Resolved once in the constructor from the position and joint section; null suppresses
        /// every concrete part.
        /// </summary>
        private IElementResult _elementResult;
        private ElementPosition _elementPosition;
        /// <summary>
        /// When true, the right part is placed like the left one, on the positive Y side and
        /// without the height offset.
        /// </summary>
        private bool _isDownwards;

        public SlabToGirderDowelPositionSceneBuilder(SlabToGirderPosition projectPosition, ExpansionJointSection expansionJointSection, ElementPosition elementPosition, ReinforcementResultType reinforcementResultType, bool isDownwards)
            : base(projectPosition, expansionJointSection, elementPosition, reinforcementResultType, isDownwards)
        {
            _dowelPosition = projectPosition;
            _jointSection = expansionJointSection;
            _elementPosition = elementPosition;
            _elementResult = GetSelectedElementResult(projectPosition, expansionJointSection);
            _isDownwards = isDownwards;
        }

        #region AddAnchorageLengthLabel

        public override void AddAnchorageLengthLabel(ExpansionJointSide jointSide, DrawingPlane plane, string labelText)
        {
            // The right side gets no anchorage label; every other side falls through.
            if (jointSide == ExpansionJointSide.Right)
                return;

            // Puts the label just outside the section edge in Y, e.g. joint width 300 and side
            // cover 40 give 300 / 2 + 40 = 190.
            var width = _jointSection.Width / 2 + _jointSection.DowelConnection.ConcreteCoverSide;
            var rightPartLength = GetConcreteElementLength(jointSide);

            Vector3D direction = Vector3D.AxisY;

            // X sits half the element length plus the arrow edge distance along; Z sits the edge
            // distance above the top face.
            var point = new Point3D(rightPartLength / 2 + AnchorageArrowEdgeDistance, width, AnchorageArrowEdgeDistance);

            // For shear results the label moves below the element, to Z = -(height + edge
            // distance).
            if (reinforcementResultType == ReinforcementResultType.Shear)
                point = new Point3D(rightPartLength / 2 + AnchorageArrowEdgeDistance, width, -GetConcreteElementHeight(jointSide) - AnchorageArrowEdgeDistance);

            // The label spans the element depth minus 100.
            var labels = CreateAnchorageLengthLabel(point, direction, GetConcreteElementDepth(jointSide) - 100, 0);
            foreach (var label in labels)
                AddEntity(label);
        }

        #endregion
        #region AddConcreteElementPart

        public override void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent)
        {
            if (_elementResult == null)
                return;

            ProfileMeshBuilder meshBuilder;
            // The left part is 40 longer, 20 deeper and capped; the right part is 80 longer, keeps
            // its exact depth and stays uncapped.
            if (jointSide == ExpansionJointSide.Left)
            {
                meshBuilder = new ProfileMeshBuilder();
                meshBuilder.SetWidth(GetConcreteElementLength(jointSide) + 40);
                meshBuilder.SetHeight(GetConcreteElementDepth(jointSide) + 20);
                meshBuilder.SetDepth(GetConcreteElementHeight(jointSide));
                meshBuilder.SetHasCutout(false);
                meshBuilder.SetIsOpen(true);
                meshBuilder.SetHasFillet(true);
                meshBuilder.SetIsCapped(true);
            }
            else
            {
                meshBuilder = new ProfileMeshBuilder();
                meshBuilder.SetWidth(GetConcreteElementLength(jointSide) + 80);
                meshBuilder.SetHeight(GetConcreteElementDepth(jointSide));
                meshBuilder.SetDepth(GetConcreteElementHeight(jointSide));
                meshBuilder.SetHasCutout(false);
                meshBuilder.SetIsOpen(true);
                meshBuilder.SetHasFillet(true);
                meshBuilder.SetIsCapped(false);
            }

            Mesh concretePart = (Mesh)meshBuilder.BuildMesh();

            // Left or downwards parts shift by half their height towards +Y and down by half their
            // depth; an upward right part shifts towards -Y and is raised by the position's
            // HeightOffset.
            if (_isDownwards || jointSide == ExpansionJointSide.Left)
                concretePart.Translate(0, meshBuilder.GetHeight() / 2, -meshBuilder.GetDepth() / 2);
            else
                concretePart.Translate(0, -meshBuilder.GetHeight() / 2, -meshBuilder.GetDepth() / 2 + _dowelPosition.HeightOffset);

            concretePart.Selectable = false;

            // Print mode takes the transparent concrete colour by layer and ignores isTransparent.
            if (IsOptimizedForPrint)
            {
                concretePart.Color = ColorConcreteTransparent;
                concretePart.ColorMethod = colorMethodType.byLayer;
            }
            else if (!isTransparent)
            {
                // Each material is registered through its Add method before it is applied by id.
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddLeftConcreteMaterial();
                    concretePart.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddRightConcreteMaterial();
                    concretePart.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }
            else
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddTransparentLeftConcreteMaterial();
                    concretePart.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddTransparentRightConcreteMaterial();
                    concretePart.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }

            // Moves the part off the joint centre by half the joint width, so left and right parts
            // sit on opposite faces of the gap unless downwards places both on the +Y side.
            if (_isDownwards || jointSide == ExpansionJointSide.Left)
                concretePart.Translate(0, _jointSection.Width / 2, 0);
            else
                concretePart.Translate(0, -_jointSection.Width / 2, 0);

            AddEntity(concretePart);
        }

        #endregion
        #region AddConcreteElementPartLabel

        /// <summary>
        /// Intentionally adds nothing, so slab-to-girder scenes carry no concrete part label.
        /// </summary>
        public override void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText)
        {

        }

        #endregion
        #region Private helper methods

        /// <summary>
        /// The right part's depth is the girder width; other sides use the base depth.
        /// </summary>
        protected override double GetConcreteElementDepth(ExpansionJointSide jointSide)
        {
            if (jointSide == ExpansionJointSide.Right)
                return _dowelPosition.GirderWidth;

            return base.GetConcreteElementDepth(jointSide);
        }

        /// <summary>
        /// Heights come from the per-side minimum concrete thickness; any other side value defers
        /// to the base.
        /// </summary>
        protected override double GetConcreteElementHeight(ExpansionJointSide jointSide)
        {
            if (jointSide == ExpansionJointSide.Left)
                return _jointSection.MinConcreteThicknessLeft;

            if (jointSide == ExpansionJointSide.Right)
                return _jointSection.MinConcreteThicknessRight;

            return base.GetConcreteElementHeight(jointSide);
        }



        #endregion

    }
}
