/*
 * Builds the 3D scene for a dowel position where two slabs meet across an expansion joint, by
 * overriding the base builder's hooks for the concrete bodies, their labels, the anchorage-length
 * label, the element height and the dowel block placement. The private fields hold the constructor
 * arguments and are read by every override. When dowel heights are not optimized, the right slab
 * is built toward negative Y and raised by the position's HeightOffset. When they are optimized,
 * the right slab is placed like the left one, and the right dowel block is lowered by HeightOffset
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Visualization
{
    public class SlabToSlabDowelPositionSceneBuilder : DowelPositionSceneBuilder
    {
        /// <summary>
        /// Copies of the constructor arguments used by the overrides below; the same values also go
        /// to the base constructor.
        /// </summary>
        private bool _isDowelElementsHeightOptimized;
        private ElementPosition _elementPosition;
        private ExpansionJointSection _expansionJoint;
        private SlabToSlabPosition _slabToSlabPosition;

        public SlabToSlabDowelPositionSceneBuilder(SlabToSlabPosition projectPosition, ExpansionJointSection expansionJointSection, ElementPosition elementPosition, ReinforcementResultType reinforcementResultType, bool isDowelElementsHeightOptimized)
            : base(projectPosition, expansionJointSection, elementPosition, reinforcementResultType, isDowelElementsHeightOptimized)
        {
            _slabToSlabPosition = projectPosition;
            _expansionJoint = expansionJointSection;
            _elementPosition = elementPosition;
            _isDowelElementsHeightOptimized = isDowelElementsHeightOptimized;
        }

        public override void AddAnchorageLengthLabel(ExpansionJointSide jointSide, DrawingPlane plane, string labelText)
        {
            // The sign is +1 for the left side and -1 for the right. The label line then sits at
            // half the joint width plus the side concrete cover on that side; with Width 20 and
            // cover 30, y is +40 or -40.
            var expansionJointWidthOffset = jointSide == ExpansionJointSide.Right ? -1 : 1;
            double y = expansionJointWidthOffset * (
            _expansionJoint.Width / 2 +
                     _expansionJoint.DowelConnection.ConcreteCoverSide);

            // A 1/0 flag passed straight to CreateAnchorageLengthLabel to choose its direction per
            // side.
            var anchorageDirection = jointSide == ExpansionJointSide.Right ? 1 : 0;
            // The label starts just past half the element length in X and is lifted by
            // HeightOffset on both sides. The arrow runs along Y away from the joint, with a
            // length of the element depth minus the side cover.
            var entities = CreateAnchorageLengthLabel(new Point3D(GetConcreteElementLength(jointSide) / 2 + AnchorageArrowEdgeDistance, y, AnchorageArrowEdgeDistance + _slabToSlabPosition.HeightOffset), expansionJointWidthOffset * Vector3D.AxisY, GetConcreteElementDepth(jointSide) - _expansionJoint.DowelConnection.ConcreteCoverSide, anchorageDirection);
            foreach (var entity in entities)
            {
                AddEntity(entity);
            }
        }

        public override void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent)
        {
            List<Point3D> bottomPoints = new List<Point3D>();
            List<Point3D> polylinePoints = new List<Point3D>();
            double expansionJointWidth = GetConcreteElementLength(jointSide);
            // The slab is drawn 40 deeper than the element depth, so the wavy break edge lies
            // beyond the reinforcement.
            double depth = GetConcreteElementDepth(jointSide) + 40;
            if (jointSide == ExpansionJointSide.Right && !_isDowelElementsHeightOptimized)
            {
                // The non-optimized right slab extends toward negative Y, matching its negative
                // translation further down.
                depth = -1 * depth;
            }

            // The wave count is the element length divided by 500, rounded up; a length of 1200
            // gives 3 waves. The path runs from +X to -X, so it continues the top outline back
            // toward its start.
            IList<Point2d> wavePath = GetSineWavePath(new Point2d(expansionJointWidth / 2, depth), new Point2d(-expansionJointWidth / 2, depth), (int)Math.Ceiling(expansionJointWidth / 500), 20, 10);
            polylinePoints.Add(new Point3D(-expansionJointWidth / 2, 0, 0));
            polylinePoints.Add(new Point3D(expansionJointWidth / 2, 0, 0));
            polylinePoints.AddRange(wavePath.Select(p => new Point3D(p.X, p.Y, 0)));
            // Repeating the first point closes the outline at the joint edge, which lies along X
            // at Y = 0.
            polylinePoints.Add(polylinePoints[0]);

            // Slab thickness at the joint's start and end nodes for this side; the underside
            // slopes linearly between them.
            var concTh = jointSide == ExpansionJointSide.Left
                ? _expansionJoint.StartNode.ThicknessConcreteElementLeft
                : _expansionJoint.StartNode.ThicknessConcreteElementRight;
            var concThEnd = jointSide == ExpansionJointSide.Left
                ? _expansionJoint.EndNode.ThicknessConcreteElementLeft
                : _expansionJoint.EndNode.ThicknessConcreteElementRight;
            bottomPoints.Add(new Point3D(-expansionJointWidth / 2, 0, -1 * concTh));
            bottomPoints.Add(new Point3D(expansionJointWidth / 2, 0, -1 * concThEnd));
            // Example: with a start thickness of 200, an end thickness of 260 and a length of
            // 1200, the slope is -0.05, so a wave point at X = 0 gets z = -200 - 0.05 * 600 =
            // -230.
            double slope = -1 * (concThEnd - concTh) / expansionJointWidth;
            bottomPoints.AddRange(wavePath.Select(p => new Point3D(
                p.X,
                p.Y,
                -1 * concTh + slope * (p.X + expansionJointWidth / 2))));
            // The bottom outline mirrors the top one point for point, which CreatePolyhedron uses
            // to join the two faces.
            bottomPoints.Add(bottomPoints[0]);

            var concreteMesh = CreatePolyhedron(polylinePoints, bottomPoints);
            concreteMesh.Selectable = false;
            // Print mode colors by layer instead of using a material. Otherwise the matching
            // material is registered before it is applied.
            if (IsOptimizedForPrint)
            {
                concreteMesh.Color = SceneBuilder.ColorConcreteTransparent;
                concreteMesh.ColorMethod = colorMethodType.byLayer;
            }
            else if (isTransparent)
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddTransparentLeftConcreteMaterial();
                    concreteMesh.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cylindrical, 1, 1);
                }
                else
                {
                    AddTransparentRightConcreteMaterial();
                    concreteMesh.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cylindrical, 1, 1);
                }
            }
            else
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddLeftConcreteMaterial();
                    concreteMesh.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cylindrical, 1, 1);
                }
                else
                {
                    AddRightConcreteMaterial();
                    concreteMesh.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cylindrical, 1, 1);
                }
            }

            // Moves the slab from the joint centre line to its face. The non-optimized right slab
            // goes to the other face and is also raised by HeightOffset.
            if (_isDowelElementsHeightOptimized || jointSide == ExpansionJointSide.Left)
            {
                concreteMesh.Translate(0, _expansionJoint.Width / 2, 0);
            }
            else
            {
                concreteMesh.Translate(0, -_expansionJoint.Width / 2, 0);
                concreteMesh.Translate(0, 0, _slabToSlabPosition.HeightOffset);
            }

            AddEntity(concreteMesh);
        }

        public override void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText)
        {
            // The label sits halfway across the extended slab depth on the same side and at the
            // same height as the slab built by AddConcreteElementPart.
            double depth = this.GetConcreteElementDepth(jointSide) + 40;
            devDept.Geometry.Point3D position;
            if (_isDowelElementsHeightOptimized || jointSide == ExpansionJointSide.Left)
            {
                position = new Point3D(0.0, depth / 2.0, 0.0);
            }
            else
            {
                position = new Point3D(0.0, -depth / 2.0, this._slabToSlabPosition.HeightOffset);
            }

            LeaderAndText textLabel = new LeaderAndText(position, labelText, SceneBuilder.FontConcreteElementLabel, SceneBuilder.FontColorConcreteElementLabel, 0, 20);
            textLabel.FillColor = SceneBuilder.FillColorConcreteElementLabel;
            this.AddLabel(textLabel);
        }

        protected override double GetConcreteElementHeight(ExpansionJointSide jointSide)
        {
            // Both sides use the minimum concrete thickness; any other side value falls back to
            // the base result.
            if (jointSide == ExpansionJointSide.Left)
            {
                return _expansionJoint.MinConcreteThicknessLeft;
            }

            if (jointSide == ExpansionJointSide.Right)
            {
                return _expansionJoint.MinConcreteThicknessRight;
            }

            return base.GetConcreteElementHeight(jointSide);
        }

        protected override Transformation GetDowelElementBlockTransformation(ExpansionJointSide jointSide)
        {
            Transformation transformation = base.GetDowelElementBlockTransformation(jointSide);
            // With optimized heights the right slab is not raised, so the right dowel block is
            // lowered by HeightOffset instead.
            if (jointSide == ExpansionJointSide.Right && _isDowelElementsHeightOptimized)
            {
                transformation = transformation * new Translation(0, 0, -_slabToSlabPosition.HeightOffset);
            }

            return transformation;
        }
    }
}
