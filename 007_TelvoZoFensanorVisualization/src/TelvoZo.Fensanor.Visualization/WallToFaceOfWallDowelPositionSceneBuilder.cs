/*
 * Builds the 3D scene for a dowel position where a wall meets the face of another wall: a concrete
 * block for each joint side, the dowel elements, the reinforcement block and the anchorage-length
 * labels. The constructor caches the project position, joint section and selected element result,
 * and also collects the sibling dowel positions that share this position's column. The Add methods
 * each place their entities through base-class helpers such as AddEntity, AddBlocks and the block
 * transformations. The depth and height overrides at the end change the sizes that the concrete,
 * reinforcement and label code read for each side.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElementShapes;
using DowelLayoutIterators;
using DowelBlocks;
using ReinforcementBlocks;
using BlockReferences;
using devDept.Eyeshot.Entities;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using devDept.Eyeshot;
using devDept.Geometry;

namespace TelvoZo.Fensanor.Visualization
{
    public class WallToFaceOfWallDowelPositionSceneBuilder : DowelPositionSceneBuilder
    {
        #region Properties

        private bool isRightJointSide;
        private ElementPosition elementPosition;
        private IElementResult elementResult;
        private ExpansionJointSection expansionJoint;
        /// <summary>
        /// Other dowel positions drawn in the same column as elementPosition; AddDowelElement draws
        /// one more dowel for each of them.
        /// </summary>
        private List<ElementPosition> elementPositions;
        private WallToFaceOfWallPosition WallToFaceOfWallPosition;

        public WallToFaceOfWallDowelPositionSceneBuilder(WallToFaceOfWallPosition projectPosition, ExpansionJointSection expansionJointSection, ElementPosition elementPosition, ReinforcementResultType reinforcementResultType, bool isRightJointSide)
            : base(projectPosition, expansionJointSection, elementPosition, reinforcementResultType, isRightJointSide)
        {
            WallToFaceOfWallPosition = projectPosition;
            expansionJoint = expansionJointSection;
            this.elementPosition = elementPosition;
            // The result is looked up once here; every Add method except the left-side label
            // branch returns without drawing when it is null.
            elementResult = GetSelectedElementResult(projectPosition, expansionJointSection);
            this.isRightJointSide = isRightJointSide;
            // A position is kept when it is a different object from elementPosition, has the same
            // IsHorizontalLoadDowel flag and has an X within 0.1 of it. With no result the list is
            // empty, so only the main dowel is drawn.
            elementPositions = elementResult == null
                ? new List<ElementPosition>()
                : elementResult.Positions.Where(p => p != elementPosition && p.IsHorizontalLoadDowel == elementPosition.IsHorizontalLoadDowel && Math.Abs(p.X - elementPosition.X) < 0.1).ToList();
        }

        #endregion

        #region Methods

        public override void AddAnchorageLengthLabel(ExpansionJointSide jointSide, DrawingPlane plane, string labelText)
        {
            if (jointSide == ExpansionJointSide.Left)
            {
                // Inside this branch jointSide is Left, so y is 1. With Width 20 and
                // ConcreteCoverSide 40, yPosition is 1 * (10 + 40) = 50.
                var y = (jointSide == ExpansionJointSide.Right) ? -1 : 1;
                var concreteCoverSide = expansionJoint.DowelConnection.ConcreteCoverSide;
                var yPosition = y * (expansionJoint.Width / 2 + concreteCoverSide);
                var bauhohe = GetConcreteElementLength(jointSide);

                // The label starts outside the element by AnchorageArrowEdgeDistance in -X, and at
                // half the element length plus that distance in Z.
                var insertPoint = new Point3D(-AnchorageArrowEdgeDistance, yPosition, bauhohe / 2 + AnchorageArrowEdgeDistance);
                // The anchorage length is the element depth less the side cover.
                var ankerLength = GetConcreteElementDepth(jointSide) - concreteCoverSide;
                var labelList = CreateAnchorageLengthLabel(insertPoint, y * Vector3D.AxisY, ankerLength, jointSide == ExpansionJointSide.Right ? 1 : 0);
                foreach (var label in labelList)
                {
                    AddEntity(label);
                }
            }
            else if (plane == DrawingPlane.XY && elementResult != null)
            {
                // The right-hand reinforcement result must hold a SuspendedLocal definition;
                // without one no label is drawn.
                var reinf = elementResult
                    .GetReinforcementResultRight(elementPosition, ReinforcementResultType.Normal)
                    .ReinforcementDefinitions.Where(a => a.ReinforcementType == ReinforcementType.SuspendedLocal)
                    .FirstOrDefault();

                if (reinf == null)
                {
                    return;
                }

                // The two labels sit this far either side of Z = 0. With Spacing_0 200 and
                // Diameter 12 that is 200 / 2 + 12 = 112, so they sit at Z = -112 and Z = +112.
                var spacing = reinf.Spacing_0 / 2 + reinf.Diameter;

                // Places the labels in -Y, beyond the right wall depth by the arrow edge distance
                // plus a fixed 130.
                var y = -GetConcreteElementDepth(ExpansionJointSide.Right) - AnchorageArrowEdgeDistance - 130;

                var insertPoint = new Point3D(0, y - AnchorageArrowEdgeDistance / 2, -spacing);
                // The label length is half the element height less the side cover and a fixed 200.
                // For example, height 2500 and cover 40 give 1250 - 40 - 200 = 1010.
                var benutzeAnkerdehnung = GetConcreteElementHeight(jointSide) / 2 - expansionJoint.DowelConnection.ConcreteCoverSide - 200;
                var labelList = CreateAnchorageLengthLabel(insertPoint, Vector3D.AxisZ, benutzeAnkerdehnung, 0);
                foreach (var label in labelList)
                {
                    AddEntity(label);
                }

                var insertPoint2 = new Point3D(0, y, spacing);
                var benutzeAnkerdehnung2 = GetConcreteElementHeight(jointSide) / 2 - expansionJoint.DowelConnection.ConcreteCoverSide - 200;
                // The second label mirrors the first: it starts at +spacing and points in -Z.
                var labelList2 = CreateAnchorageLengthLabel(insertPoint2, -1 * Vector3D.AxisZ, benutzeAnkerdehnung2, 0);
                foreach (var label in labelList2)
                {
                    AddEntity(label);
                }
            }
        }

       
        public override void AddReinforcement(ExpansionJointSide jointSide)
        {
            if (elementResult == null) return;

            // ElementSide follows the joint side, and the horizontal-load flag of the current
            // position is passed on so the builder matches this dowel.
            var builder = new ReinforcementBlockBuilder(WallToFaceOfWallPosition, elementResult, expansionJoint.DowelConnection, 
                jointSide == ExpansionJointSide.Left ? ElementSide.Left : ElementSide.Right, 
                WallToFaceOfWallPosition.InstallationType, reinforcementResultType, elementPosition.IsHorizontalLoadDowel);
            // The identifier joins the enum names, for example "ReinforcementNormalLeft", so each
            // result type and side gets its own block name.
            builder.SetIdentifier("Reinforcement" + Enum.GetName(typeof(ReinforcementResultType), reinforcementResultType) + Enum.GetName(typeof(ExpansionJointSide), jointSide));

            builder.SetMaxEdgeDistance(GetConcreteElementDepth(jointSide));
            // The spacing axes swap between sides because each side's concrete block is oriented
            // differently (see AddConcreteElementPart).
            if (jointSide == ExpansionJointSide.Right)
            {
                builder.SetPrimarySpacing(GetConcreteElementLength(jointSide));
                builder.SetSecondarySpacing(GetConcreteElementHeight(jointSide));
            }
            else
            {
                builder.SetPrimarySpacing(GetConcreteElementHeight(jointSide));
                builder.SetSecondarySpacing(GetConcreteElementLength(jointSide));
            }

            var reinforcementBlock = builder.BuildElementBlock(elementPosition);
            // A null block means the builder produced nothing for this position, so nothing is
            // added.
            if (reinforcementBlock == null) return;

            // The block definitions are registered before the entity that references them is
            // added.
            AddBlocks(reinforcementBlock.GetBlocks());

            var transformation = GetReinforcementBlockTransformation(jointSide);
            AddEntity(reinforcementBlock.CreateWithTransform(transformation, SceneBuilder.ColorReinforcement)); 
        }

        public override void AddDowelElement(ExpansionJointSide jointSide)
        {
            if (elementResult == null) return;

            var side = jointSide == ExpansionJointSide.Left ? ElementSide.Left : ElementSide.Right;
            // The dowel block's BarSpacing uses the minimum concrete thickness of the side being
            // drawn.
            var installType = GetElementInstallType(jointSide);
            var dowelElementSceneBuilder = new DowelBlockProvider(elementResult.DowelSystemElement, installType)
            {
                Country = Country,
                BarSpacing = jointSide == ExpansionJointSide.Left ? expansionJoint.MinConcreteThicknessLeft : expansionJoint.MinConcreteThicknessRight
            }.CreateBlockEntry(side, false, IsOptimizedForPrint);

            AddBlocks(dowelElementSceneBuilder.GetBlocks());

            var transformation = GetDowelElementBlockTransformation(jointSide);
            AddEntity(dowelElementSceneBuilder.CreateWithTransform(transformation,SceneBuilder.ColorDowelSystemElement));

            // Each sibling reuses the same block and is shifted in Y by its offset from the main
            // position. For example, Y values 500 and 800 give a shift of 300.
            foreach (var a in elementPositions)
            {
                transformation = GetDowelElementBlockTransformation(jointSide);
                transformation *= new Translation(0, a.Y - elementPosition.Y, 0);
                AddEntity(dowelElementSceneBuilder.CreateWithTransform(transformation,SceneBuilder.ColorDowelSystemElement));
            }

        }

        public override void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText)
        {
        }

        public override void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent)
        {
            if (elementResult == null) return;

            ProfileMeshBuilder concreteBuilder;

            // The left part is a closed, capped profile whose height is the depth plus 20. The
            // right part is an open, filleted, uncapped profile whose depth is the element height
            // plus 40.
            if (jointSide == ExpansionJointSide.Left)
            {
                concreteBuilder = new ProfileMeshBuilder();
                concreteBuilder.SetWidth(GetConcreteElementHeight(jointSide));
                concreteBuilder.SetHeight(GetConcreteElementDepth(jointSide) + 20);
                concreteBuilder.SetDepth(GetConcreteElementLength(jointSide));
                concreteBuilder.SetHasCutout(false);
                concreteBuilder.SetIsOpen(false);
                concreteBuilder.SetHasFillet(false);
                concreteBuilder.SetIsCapped(true);
            }
            else 
            {
                concreteBuilder = new ProfileMeshBuilder();
                concreteBuilder.SetWidth(GetConcreteElementLength(jointSide));
                concreteBuilder.SetHeight(GetConcreteElementDepth(jointSide));
                concreteBuilder.SetDepth(GetConcreteElementHeight(jointSide) + 40);
                concreteBuilder.SetHasCutout(false);
                concreteBuilder.SetIsOpen(true);
                concreteBuilder.SetHasFillet(true);
                concreteBuilder.SetIsCapped(false);
            }

            var concreteCurve = (Mesh)concreteBuilder.BuildMesh();

            // For the left side, or when isRightJointSide is set, the mesh is moved by half its
            // width and height. Otherwise it is centred on half the left minimum thickness in X
            // and moved to negative Y.
            if (isRightJointSide || jointSide == ExpansionJointSide.Left)
                concreteCurve.Translate(concreteBuilder.GetWidth() / 2, concreteBuilder.GetHeight() / 2, 0);
            else
                concreteCurve.Translate(expansionJoint.MinConcreteThicknessLeft / 2, -concreteBuilder.GetHeight() / 2, 0);

            concreteCurve.Selectable = false;

            // Print mode uses a transparent colour taken by layer instead of a material. In the
            // other branches each Add call runs before ApplyMaterial with its matching id.
            if (IsOptimizedForPrint)
            {
                concreteCurve.Color = SceneBuilder.ColorConcreteTransparent;
                concreteCurve.ColorMethod = colorMethodType.byLayer;
            }
            else if (isTransparent)
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddTransparentLeftConcreteMaterial();
                    concreteCurve.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddTransparentRightConcreteMaterial();
                    concreteCurve.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }
            else
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddLeftConcreteMaterial();
                    concreteCurve.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddRightConcreteMaterial();
                    concreteCurve.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }

            // A final shift of half the joint width to either side leaves the joint gap between
            // the concrete parts.
            if (isRightJointSide || jointSide == ExpansionJointSide.Left)
                concreteCurve.Translate(0, expansionJoint.Width / 2, 0);
            else
                concreteCurve.Translate(0, -expansionJoint.Width / 2, 0);

            AddEntity(concreteCurve);
        }

        protected override double GetConcreteElementDepth(ExpansionJointSide jointSide)
        {
            // On the right side the depth is the wall thickness from the project position; the
            // left side keeps the base value.
            return jointSide == ExpansionJointSide.Right ? WallToFaceOfWallPosition.WallThickness : base.GetConcreteElementDepth(jointSide);
        }

        protected override double GetConcreteElementHeight(ExpansionJointSide jointSide)
        {
            // Left uses the left minimum concrete thickness. Right takes the larger of the base
            // length and base height, for example max(1000, 2500) = 2500. Any other side keeps the
            // base height.
            return jointSide == ExpansionJointSide.Left ? expansionJoint.MinConcreteThicknessLeft
                : jointSide == ExpansionJointSide.Right ? Math.Max(base.GetConcreteElementLength(jointSide), base.GetConcreteElementHeight(jointSide))
                : base.GetConcreteElementHeight(jointSide);
        }

        #endregion
    }
}
