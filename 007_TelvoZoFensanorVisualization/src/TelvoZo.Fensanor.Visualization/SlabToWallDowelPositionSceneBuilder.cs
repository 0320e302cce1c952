using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElementShapes;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Visualization
{
    /// <summary>
    /// Provides the methods to build a scene of a tripping slab or a balcony slab dowel connection on a concrete slab or wall (coupler and dowels).
    /// </summary>
    public class SlabToWallDowelPositionSceneBuilder : DowelPositionSceneBuilder
    {
        /// <summary>
        /// A value indicating whether the concrete part is moved to the positive side of the joint regardless of the joint side.
        /// </summary>
        private bool m_UseOptimizedForPrintConcrete;

        /// <summary>
        /// The tripping slab or balcony system.
        /// </summary>
        private ElementPosition m_ElementPosition;

        /// <summary>
        /// The expansion joint plan.
        /// </summary>
        private IElementResult m_ExpansionJointPlan;

        /// <summary>
        /// The expansion joint section.
        /// </summary>
        private ExpansionJointSection m_ExpansionJointSection;

        /// <summary>
        /// The tripping slab to wall position.
        /// </summary>
        private SlabToWallPosition m_SlabToWallPosition;

        public SlabToWallDowelPositionSceneBuilder(SlabToWallPosition projectPosition, ExpansionJointSection expansionJointSection, ElementPosition elementPosition, ReinforcementResultType reinforcementResultType, bool useOptimizedForPrintConcrete)
            : base(projectPosition, expansionJointSection, elementPosition, reinforcementResultType, useOptimizedForPrintConcrete)
        {
            m_SlabToWallPosition = projectPosition;
            m_ExpansionJointSection = expansionJointSection;
            m_ElementPosition = elementPosition;
            m_ExpansionJointPlan = GetSelectedElementResult(projectPosition, expansionJointSection);
            m_UseOptimizedForPrintConcrete = useOptimizedForPrintConcrete;
        }

        /// <summary>
        /// Adds the anchorage length label.
        /// </summary>
        /// <param name="jointSide">The joint side.</param>
        /// <param name="plane">The plane the label should be added to.</param>
        /// <param name="labelText">The label text.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddAnchorageLengthLabel(ExpansionJointSide jointSide, DrawingPlane plane, string labelText)
        {
            if (jointSide == ExpansionJointSide.Left)
            {
                var y = (jointSide == ExpansionJointSide.Right ? -1 : 1) * (m_ExpansionJointSection.Width / 2 + m_ExpansionJointSection.DowelConnection.ConcreteCoverSide);
                var location = new Point3D(-GetConcreteElementLength(jointSide) / 2 - AnchorageArrowEdgeDistance, y, AnchorageArrowEdgeDistance);
                var length = GetConcreteElementDepth(jointSide) - m_ExpansionJointSection.DowelConnection.ConcreteCoverSide;
                var direction = (jointSide == ExpansionJointSide.Right ? -1 : 1) * Vector3D.AxisY;

                var labelEntities = CreateAnchorageLengthLabel(location, direction, length, jointSide == ExpansionJointSide.Right ? 1 : 0);
                foreach (var entity in labelEntities)
                {
                    AddEntity(entity);
                }

                return;
            }

            if (plane == DrawingPlane.ZX)
            {
                return;
            }

            var dowelDefinition = m_ExpansionJointPlan?.GetReinforcementResultRight(m_ElementPosition, ReinforcementResultType.Normal)
                ?.ReinforcementDefinitions
                .Where(a => a.ReinforcementType == ReinforcementType.SuspendedLocal)
                .FirstOrDefault();

            if (dowelDefinition == null)
            {
                return;
            }

            var z = dowelDefinition.Spacing_0 / 2 + dowelDefinition.Diameter;
            var yOffset = -GetConcreteElementDepth(ExpansionJointSide.Right) - AnchorageArrowEdgeDistance - 130;

            {
                var location = new Point3D(0, yOffset - AnchorageArrowEdgeDistance / 2, -z - GetConcreteElementHeight(ExpansionJointSide.Left) / 2);
                var width = GetConcreteElementHeight(jointSide) / 2 - m_ExpansionJointSection.DowelConnection.ConcreteCoverSide - 200;

                var labelEntities = CreateAnchorageLengthLabel(location, Vector3D.AxisZ, width, 0);
                foreach (var entity in labelEntities)
                {
                    AddEntity(entity);
                }
            }

            {
                var location = new Point3D(0, yOffset, z - GetConcreteElementHeight(ExpansionJointSide.Left) / 2);
                var width = GetConcreteElementHeight(jointSide) / 2 - m_ExpansionJointSection.DowelConnection.ConcreteCoverSide - 200;

                var labelEntities = CreateAnchorageLengthLabel(location, -1 * Vector3D.AxisZ, width, 0);
                foreach (var entity in labelEntities)
                {
                    AddEntity(entity);
                }
            }
        }

        /// <summary>
        /// Adds the concrete element part.
        /// </summary>
        /// <param name="jointSide">The joint side.</param>
        /// <param name="isTransparent">A value indicating whether the concrete part should be displayed transparent.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent)
        {
            if (m_ExpansionJointPlan == null)
            {
                return;
            }

            var concreteBuilder = new ProfileMeshBuilder();
            concreteBuilder.SetWidth(GetConcreteElementLength(jointSide) + 40);
            concreteBuilder.SetHeight(GetConcreteElementDepth(jointSide));
            concreteBuilder.SetDepth(GetConcreteElementHeight(jointSide));
            concreteBuilder.SetHasCutout(false);
            concreteBuilder.SetIsOpen(true);
            concreteBuilder.SetHasFillet(true);
            concreteBuilder.SetIsCapped(false);

            var concrete = (Mesh)concreteBuilder.BuildMesh();

            if (jointSide == ExpansionJointSide.Left)
            {
                concrete.Translate(0, concreteBuilder.GetHeight() / 2, -concreteBuilder.GetDepth() / 2);
            }
            else
            {
                concrete.Translate(0, -concreteBuilder.GetHeight() / 2, -GetConcreteElementHeight(ExpansionJointSide.Left) / 2);
            }

            concrete.Selectable = false;

            if (IsOptimizedForPrint)
            {
                concrete.Color = SceneBuilder.ColorConcreteTransparent;
                concrete.ColorMethod = colorMethodType.byLayer;
            }
            else if (isTransparent)
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddTransparentLeftConcreteMaterial();
                    concrete.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddTransparentRightConcreteMaterial();
                    concrete.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }
            else
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddLeftConcreteMaterial();
                    concrete.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddRightConcreteMaterial();
                    concrete.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }

            if (m_UseOptimizedForPrintConcrete || jointSide == ExpansionJointSide.Left)
            {
                concrete.Translate(0, m_ExpansionJointSection.Width / 2, 0);
            }
            else
            {
                concrete.Translate(0, -m_ExpansionJointSection.Width / 2, 0);
            }

            AddEntity(concrete);
        }

        /// <summary>
        /// Adds the concrete element part label.
        /// </summary>
        /// <param name="jointSide">The side of the expansion joint where the concrete part should be added.</param>
        /// <param name="labelText">The label text.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText)
        {
        }

        /// <summary>
        /// Returns the concrete element's depth.
        /// </summary>
        /// <param name="jointSide">The expansion joint side.</param>
        /// <returns>The concrete element's depth.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override double GetConcreteElementDepth(ExpansionJointSide jointSide)
        {
            if (jointSide == ExpansionJointSide.Right)
            {
                return m_SlabToWallPosition.WallThickness;
            }

            return base.GetConcreteElementDepth(jointSide);
        }

        /// <summary>
        /// Returns the concrete element's height.
        /// </summary>
        /// <param name="jointSide">The expansion joint side.</param>
        /// <returns>The concrete element's height.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override double GetConcreteElementHeight(ExpansionJointSide jointSide)
        {
            if (jointSide == ExpansionJointSide.Left)
            {
                return m_ExpansionJointSection.MinConcreteThicknessLeft;
            }

            return base.GetConcreteElementHeight(jointSide);
        }

        /// <summary>
        /// Returns the concrete element's length.
        /// </summary>
        /// <param name="jointSide">The expansion joint side.</param>
        /// <returns>The concrete element's length.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override double GetConcreteElementLength(ExpansionJointSide jointSide)
        {
            if (jointSide == ExpansionJointSide.Right)
            {
                return Math.Max(base.GetConcreteElementLength(jointSide), base.GetConcreteElementHeight(jointSide));
            }

            return base.GetConcreteElementLength(jointSide);
        }
    }
}
