/*
 * Builds the 3D scene entities for a dowel position at a wall-to-end-of-wall expansion joint by
 * overriding steps of the base dowel position scene builder. The constructor stores the section,
 * the position and the selected element result, and collects the other dowel positions that share
 * this dowel's X and its horizontal-load flag. AddDowelElement draws the dowel block and then one
 * copy per collected position, shifted by the Y difference. Each concrete part is an extruded
 * outline with a sine-wave break edge, moved by half the joint width and then turned about Y. The
 * horizontal offset goes onto the right concrete part when the M-joint flag is off, and onto the
 * right dowel block transform when it is on; the concrete part label override draws nothing.
 */
namespace TelvoZo.Fensanor.Visualization
{
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using DowelBlocks;
    using TelvoZo.Fensanor.Entities;
    using TelvoZo.Fensanor.Visualization.Geometry;
    using torronia.Toolkit.Geometry;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Scene builder for DowelPositions at end of wall expansion joints.
    /// </summary>
    public class WallToEndOfWallDowelPositionSceneBuilder : DowelPositionSceneBuilder
    {
        /// <summary>
        /// Wether or not the m joint profile to be used.
        /// </summary>
        private bool isMJointEndOfWall;

        /// <summary>
        /// The dowel <see cref="ElementPosition"/>.
        /// </summary>
        private ElementPosition dowelPosition;

        /// <summary>
        /// The <see cref="IElementResult"/>.
        /// </summary>
        private IElementResult elementResult;

        /// <summary>
        /// Element expansion joint section.
        /// </summary>
        private ExpansionJointSection expansionJointSection;

        /// <summary>
        /// Element positions siding to the <see cref="expansionJointSection"/>.
        /// </summary>
        private List<ElementPosition> elementPositionsOnSameLevel;

        /// <summary>
        /// The position of the m joint neopren profile.
        /// </summary>
        private WallToEndOfWallPosition wallToEndOfWallPosition;

        public WallToEndOfWallDowelPositionSceneBuilder(WallToEndOfWallPosition projectPosition, ExpansionJointSection expansionJointSection, ElementPosition elementPosition, ReinforcementResultType reinforcementResultType, bool isMJointEndOfWall)
            : base(projectPosition, expansionJointSection, elementPosition, reinforcementResultType, isMJointEndOfWall)
        {
            this.wallToEndOfWallPosition = projectPosition;
            this.expansionJointSection = expansionJointSection;
            this.dowelPosition = elementPosition;
            // The selected result may be null; in that case the neighbour list stays empty and
            // AddDowelElement draws nothing.
            this.elementResult = this.GetSelectedElementResult(projectPosition, expansionJointSection);
            this.isMJointEndOfWall = isMJointEndOfWall;
            // Keeps positions other than this one that have the same horizontal-load flag and an X
            // within 0.1, so X = 1500.0 and 1500.05 match but 1500.2 does not.
            this.elementPositionsOnSameLevel = this.elementResult == null
                ? new List<ElementPosition>()
                : this.elementResult.Positions.Where(p => p != elementPosition && p.IsHorizontalLoadDowel == elementPosition.IsHorizontalLoadDowel && Math.Abs(p.X - elementPosition.X) < 0.1).ToList();
        }

        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddAnchorageLengthLabel(ExpansionJointSide jointSide, DrawingPlane plane, string labelText)
        {
            var sectionPoint = 0.0;
            var labelX = 0.0;

            // The label sits just outside the joint, on the side opposite the element, at half the
            // joint width plus the side concrete cover; width 20 and cover 40 give -50 for Right
            // and +50 for Left.
            if (jointSide == ExpansionJointSide.Right)
            {
                sectionPoint = -1 * ((this.expansionJointSection.Width / 2) + this.expansionJointSection.DowelConnection.ConcreteCoverSide);
            }
            else
            {
                sectionPoint = 1 * ((this.expansionJointSection.Width / 2) + this.expansionJointSection.DowelConnection.ConcreteCoverSide);
            }

            // The label measures the element depth minus the side cover.
            labelX = this.GetConcreteElementDepth(jointSide) - this.expansionJointSection.DowelConnection.ConcreteCoverSide;

            // The direction vector and the final argument both flip with the side: -Y and 1 for
            // Right, +Y and 0 for Left; z is raised above half the element length by the arrow
            // edge distance.
            foreach (Entity entity in this.CreateAnchorageLengthLabel(new Point3D(-DowelPositionSceneBuilder.AnchorageArrowEdgeDistance, sectionPoint, (this.GetConcreteElementLength(jointSide) / 2) + DowelPositionSceneBuilder.AnchorageArrowEdgeDistance), (jointSide == ExpansionJointSide.Right ? -1 : 1) * Vector3D.AxisY, labelX, jointSide == ExpansionJointSide.Right ? 1 : 0))
            {
                this.AddEntity(entity);
            }
        }

        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent)
        {
            var elementLength = this.GetConcreteElementLength(jointSide);
            // Adds 40 to the depth, so the sine break edge lies beyond the depth used for the
            // anchorage label.
            var plusChamfer = 10 * 4;

            var sinePathHeight = this.GetConcreteElementDepth(jointSide) + plusChamfer;

            // Without the M-joint flag the right part's outline is mirrored to negative Y, so it
            // grows away from the joint on the other side.
            if (jointSide == ExpansionJointSide.Right && !this.isMJointEndOfWall)
            {
                sinePathHeight = -1 * sinePathHeight;
            }

            // The path runs from +L/2 back to -L/2 with ceil(L / 500) waves, so a length of 1200
            // gives 3.
            var sinePath = this.GetSineWavePath(new Point2d(elementLength / 2, sinePathHeight), new Point2d(-elementLength / 2, sinePathHeight), (int)Math.Ceiling(elementLength / (10 * 50)), 20, 10);

            // Bottom outline at z = 0: the straight joint edge from -L/2 to +L/2, then the sine
            // edge back, closed by repeating the first point.
            var bottomList = new List<Point3D>();
            bottomList.Add(new Point3D(-elementLength / 2, 0, 0));
            bottomList.Add(new Point3D(elementLength / 2, 0, 0));
            bottomList.AddRange(sinePath.Select(p => new Point3D(p.X, p.Y, 0)));
            bottomList.Add(bottomList[0]);

            var startHeight = jointSide == ExpansionJointSide.Left ? this.expansionJointSection.StartNode.ThicknessConcreteElementLeft : this.expansionJointSection.StartNode.ThicknessConcreteElementRight;
            var height = jointSide == ExpansionJointSide.Left ? this.expansionJointSection.EndNode.ThicknessConcreteElementLeft : this.expansionJointSection.EndNode.ThicknessConcreteElementRight;

            // The top outline uses the same XY points in the same order as the bottom, so both
            // lists have matching vertices for the polyhedron.
            var list = new List<Point3D>();
            list.Add(new Point3D(-elementLength / 2, 0, -1 * startHeight));
            list.Add(new Point3D(elementLength / 2, 0, -1 * height));

            // Interpolates the thickness linearly along X; start 200, end 300 and L = 1000 give
            // slope -0.1, so at X = +L/2 z is -200 - 0.1 * 1000 = -300, the end value.
            var slope = -1 * (height - startHeight) / elementLength;

            list.AddRange(sinePath.Select(p => new Point3D(p.X, p.Y, (-1 * startHeight) + (slope * (p.X + (elementLength / 2))))));
            list.Add(list[0]);

            var mesh = this.CreatePolyhedron(bottomList, list);
            mesh.Selectable = false;

            // Print mode uses the transparent concrete colour by layer and applies no material;
            // otherwise each material is registered before it is applied to the mesh.
            if (this.IsOptimizedForPrint)
            {
                mesh.Color = SceneBuilder.ColorConcreteTransparent;
                mesh.ColorMethod = colorMethodType.byLayer;
            }
            else if (isTransparent)
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    this.AddTransparentLeftConcreteMaterial();
                    mesh.ApplyMaterial(SceneBuilder.TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    this.AddTransparentRightConcreteMaterial();
                    mesh.ApplyMaterial(SceneBuilder.TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }
            else if (jointSide == ExpansionJointSide.Left)
            {
                this.AddLeftConcreteMaterial();
                mesh.ApplyMaterial(SceneBuilder.LeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
            }
            else
            {
                this.AddRightConcreteMaterial();
                mesh.ApplyMaterial(SceneBuilder.RightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
            }

            // The translation happens before the rotation, so its axes are those of the unrotated
            // outline.
            if (this.isMJointEndOfWall || jointSide == ExpansionJointSide.Left)
            {
                mesh.Translate(0, this.expansionJointSection.Width / 2, 0);
            }
            else
            {
                // The -90° turn about Y that follows maps this +Z offset to -X, the axis the
                // M-joint case shifts the dowel block along instead.
                mesh.Translate(0, -this.expansionJointSection.Width / 2, this.wallToEndOfWallPosition.HorizontalOffset);
            }

            mesh.Rotate(-Math.PI / 2, Vector3D.AxisY);
            this.AddEntity(mesh);
        }

        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText)
        {
        }

        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddDowelElement(ExpansionJointSide jointSide)
        {
            // Nothing is drawn without a selected result, including the neighbour copies.
            if (this.elementResult == null)
            {
                return;
            }

            var close = jointSide == ExpansionJointSide.Left ? ElementSide.Left : ElementSide.Right;

            var installType = this.GetElementInstallType(jointSide);

            // The cast requires the result's dowel system element to be a DowelSystemElement, or
            // an InvalidCastException is thrown.
            var dowelElementBlockContainer = new DowelBlockProvider((DowelSystemElement)this.elementResult.DowelSystemElement, installType);
            dowelElementBlockContainer.Country = this.Country;
            // BarSpacing takes the minimum concrete thickness of the chosen side.
            dowelElementBlockContainer.BarSpacing = jointSide == ExpansionJointSide.Left ? this.expansionJointSection.MinConcreteThicknessLeft : this.expansionJointSection.MinConcreteThicknessRight;
            var blockContainer = dowelElementBlockContainer.CreateBlockEntry(close, false, this.IsOptimizedForPrint);

            // Block definitions are added before any entity that references them.
            this.AddBlocks(blockContainer.GetBlocks());

            var transform = this.GetDowelElementBlockTransformation(jointSide);
            // The main dowel is placed with the unshifted transform.
            this.AddEntity(blockContainer.CreateWithTransform(transform, SceneBuilder.ColorDowelSystemElement));

            foreach (var element in this.elementPositionsOnSameLevel)
            {
                // The transform is fetched again for each neighbour because the line below
                // replaces it with a product; reusing it would stack the Y offsets of earlier
                // neighbours.
                transform = this.GetDowelElementBlockTransformation(jointSide);

                // Shifts by the Y difference from this dowel; a neighbour at Y 800 and this dowel
                // at Y 500 give +300.
                transform *= new Translation(0, element.Y - this.dowelPosition.Y, 0);

                this.AddEntity(blockContainer.CreateWithTransform(transform, SceneBuilder.ColorDowelSystemElement));
            }
        }

        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override double GetConcreteElementHeight(ExpansionJointSide jointSide)
        {
            // Left and Right return the section's minimum concrete thickness for that side; any
            // other value falls back to the base height.
            if (jointSide == ExpansionJointSide.Left)
            {
                return this.expansionJointSection.MinConcreteThicknessLeft;
            }
            else if (jointSide == ExpansionJointSide.Right)
            {
                return this.expansionJointSection.MinConcreteThicknessRight;
            }

            return base.GetConcreteElementHeight(jointSide);
        }

        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Transformation GetDowelElementBlockTransformation(ExpansionJointSide jointSide)
        {
            var transformation = base.GetDowelElementBlockTransformation(jointSide);

            // With the M-joint flag the concrete parts are not shifted, so the right dowel block
            // moves by -HorizontalOffset along X instead; the Left side keeps the base transform.
            if (this.isMJointEndOfWall)
            {
                if (jointSide == ExpansionJointSide.Right)
                {
                    transformation = transformation * new Translation(-this.wallToEndOfWallPosition.HorizontalOffset, 0, 0);
                }
            }

            return transformation;
        }
    }
}
