/*
 * Builds the Eyeshot 3D overview scene for a wall-to-end-of-wall position: a concrete body on each
 * side of the expansion joint, a label per body, markers for the joint path nodes and solids for
 * the joint sections. Plan outlines are made in 2D first. KeepPathNodeBasePath offsets the path
 * nodes sideways, and MirrorIfLeftSide closes that outline with a far edge. The outline is then
 * extruded downward by thickness and rotated a quarter turn about Y, which moves depth onto X and
 * plan X onto Z. Every member reads the same position object, and its HorizontalOffset shifts
 * right-side and node geometry along X.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TelvoZo.Fensanor.Entities;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using torronia.Toolkit.Geometry;
using devDept.Geometry;
using PoleFinding;
using PointOffsetExtensions;

namespace TelvoZo.Fensanor.Visualization
{
    public class WallToEndOfWallOverviewSceneBuilder : OverviewSceneBuilder
    {
        /// <summary>
        /// Kept with its concrete type so HorizontalOffset and ExpansionJoint can be read without
        /// going through the base class.
        /// </summary>
        private WallToEndOfWallPosition position;

        public WallToEndOfWallOverviewSceneBuilder(WallToEndOfWallPosition projectPosition)
            : base(projectPosition)
        {
            this.position = projectPosition;
        }

        public override void AddConcreteElement(ExpansionJointSide jointSide, bool isTransparent)
        {
            var expansionJointSide = jointSide;
            var bottomPoints = new List<Point3D>();
            var topPoints = new List<Point3D>();
            var expansionJoint = (ExpansionJoint)position.ExpansionJoint;
            
            // The first Path.Count points of this outline follow the joint path; any points after
            // them belong to the far edge.
            var polygon = MirrorIfLeftSide(expansionJointSide, true);

            // Each path point gets its own depth from the node's left or right concrete thickness,
            // so the bottom face follows the slab thickness along the joint.
            for (var i = 0; i < expansionJoint.Path.Count; i++)
            {
                double bottomDimension;
                if (expansionJointSide == ExpansionJointSide.Right)
                {
                    bottomDimension = expansionJoint.Path[i].ThicknessConcreteElementRight;
                }
                else
                {
                    bottomDimension = expansionJoint.Path[i].ThicknessConcreteElementLeft;
                }

                bottomPoints.Add(new Point3D(polygon[i].X, polygon[i].Y, -1d * bottomDimension));
                topPoints.Add(new Point3D(polygon[i].X, polygon[i].Y, 0d));
            }

            // Far-edge points use the deepest thickness on this side so the body keeps a flat base
            // there. For example, right thicknesses of 200 and 250 give path bottoms at -200 and
            // -250 and far-edge bottoms at -250. Max throws if Path is empty.
            var maxBottomDimension = expansionJoint.Path.Max(
                a =>
                {
                    if (expansionJointSide == ExpansionJointSide.Right)
                    {
                        return a.ThicknessConcreteElementRight;
                    }

                    return a.ThicknessConcreteElementLeft;
                });

            foreach (var p in polygon.Skip(expansionJoint.Path.Count))
            {
                bottomPoints.Add(new Point3D(p.X, p.Y, -1d * maxBottomDimension));
                topPoints.Add(new Point3D(p.X, p.Y, 0d));
            }

            // Repeating the first point closes both rings before they are passed to
            // CreatePolyhedron.
            bottomPoints.Add(bottomPoints[0]);
            topPoints.Add(topPoints[0]);
            var mesh = CreatePolyhedron(topPoints, bottomPoints);

            // On screen, the side's material is registered and then applied with cubic mapping. In
            // print mode a flat per-entity colour is used instead.
            if (!IsOptimizedForPrint)
            {
                if (isTransparent)
                {
                    if (expansionJointSide == ExpansionJointSide.Right)
                    {
                        AddTransparentRightConcreteMaterial();
                        mesh.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                    }
                    else
                    {
                        AddTransparentLeftConcreteMaterial();
                        mesh.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                    }
                }
                else
                {
                    if (expansionJointSide == ExpansionJointSide.Right)
                    {
                        AddRightConcreteMaterial();
                        mesh.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                    }
                    else
                    {
                        AddLeftConcreteMaterial();
                        mesh.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                    }
                }
            }
            else
            {
                mesh.Color = isTransparent ? SceneBuilder.ColorConcreteTransparent : SceneBuilder.ColorConcrete;
                mesh.ColorMethod = colorMethodType.byEntity;
            }

            mesh.Selectable = false;
            // Rotating by -π/2 about Y maps (x, y, z) to (-z, y, x), so a depth of -t ends up at x
            // = t and plan X becomes Z.
            mesh.Rotate(-Math.PI / 2, Vector3D.AxisY);
            // Only the right body is shifted, by the negated HorizontalOffset. The label method
            // applies the same shift, so each label stays on its body.
            if (expansionJointSide == ExpansionJointSide.Right)
            {
                mesh.Translate(-position.HorizontalOffset, 0, 0);
            }

            AddEntity(mesh);
        }

        public override void AddConcreteElementLabel(
            ExpansionJointSide jointSide, 
            string labelText)
        {
            // Uses the straight-edged outline rather than the wavy one and finds the point deepest
            // inside it, with precision 1, to place the label.
            var closestPoint = PolylabelExtensions.FindPoleOfInaccessibility(MirrorIfLeftSide(jointSide, false), 1);
            Point3D locationPoint;
            if (jointSide == ExpansionJointSide.Left)
            {
                // Plan X goes to Z and plan Y stays Y, matching the rotation applied to the
                // concrete mesh. The X value mirrors the body's shift.
                locationPoint = new Point3D(0, closestPoint.Y, closestPoint.X);
            }
            else
            {
                locationPoint = new Point3D(-1 * ((WallToEndOfWallPosition) position).HorizontalOffset, closestPoint.Y, closestPoint.X);
            }

            var labelAndText = new LeaderAndText(
                locationPoint,
                labelText,
                SceneBuilder.FontConcreteElementLabel,
                SceneBuilder.FontColorConcreteElementLabel,
                -20,
                0);

            labelAndText.FillColor = SceneBuilder.FillColorConcreteElementLabel;
            AddLabel(labelAndText);
        }
    
        public override void AddExpansionJointPathNodes()
        {
            var xOffset = 0.0;
            var projectPosition = position;
            // Nodes are moved to +|offset| only when HorizontalOffset is negative. This is the
            // same rule as GetExpansionJointPathNodeTransformation.
            if (projectPosition.HorizontalOffset < 0)
            {
                xOffset = -1 * projectPosition.HorizontalOffset;
            }
            else
            {
                xOffset = 0.0;
            }

            var expansionJoint = (ExpansionJoint)projectPosition.ExpansionJoint;
            foreach (var node in expansionJoint.Path)
            {
                // The node's plan X becomes the Z coordinate, matching the quarter-turn mapping
                // used for the meshes. EntityData links the marker back to its path node.
                var entity = new Joint(xOffset, 0,  node.Position.X, SceneBuilder.ExpansionJointPathNodeRadius, 2) {Color = SceneBuilder.ColorPathNode};
                entity.EntityData = node;
                entity.ColorMethod = colorMethodType.byEntity;
                AddEntity(entity);
            }
        }
    
        public override void AddExpansionJointSections()
        {
            var polygon = ExpansionJointPathNodePath;
            var expansionJoint = (ExpansionJoint)position.ExpansionJoint;

            // Treats the outline as a ring whose second half runs back along the first. Section i
            // joins points i and i+1 with their counterparts at Count-i-2 and Count-i-1. Sections
            // are indexed in step with i.
            for (var i = 0; i < polygon.Count / 2 - 1; i++)
            {
                var section = expansionJoint.Sections[i];

                var top = new List<Point3D>();
                top.Add(new Point3D(polygon[i].X, polygon[i].Y, 0d));
                top.Add(new Point3D(polygon[i + 1].X, polygon[i + 1].Y, 0d));
                top.Add(new Point3D(polygon[polygon.Count - i - 2].X, polygon[polygon.Count - i - 2].Y, 0d));
                top.Add(new Point3D(polygon[polygon.Count - i - 1].X, polygon[polygon.Count - i - 1].Y, 0d));
                top.Add(new Point3D(polygon[i].X, polygon[i].Y, 0d));

                // Thickness is clamped to at least 0.001 so the bottom face never lies on the top
                // face.
                var startThickness = Math.Max(section.StartNode.GetJointThickness(0d), 0.001);
                var endThickness = Math.Max(section.EndNode.GetJointThickness(0d), 0.001);

                var bottom = new List<Point3D>();
                bottom.Add(new Point3D(polygon[i].X, polygon[i].Y, -startThickness));
                bottom.Add(new Point3D(polygon[i + 1].X, polygon[i + 1].Y, -endThickness));
                bottom.Add(new Point3D(polygon[polygon.Count - i - 2].X, polygon[polygon.Count - i - 2].Y, -endThickness));
                bottom.Add(new Point3D(polygon[polygon.Count - i - 1].X, polygon[polygon.Count - i - 1].Y, -startThickness));
                bottom.Add(new Point3D(polygon[i].X, polygon[i].Y, -startThickness));

                var left = CreatePolyhedron(top, bottom);
                // Sections with a dowel connection get a different colour and are the only
                // selectable ones. EntityData carries the section so a picked solid can be traced
                // back to it.
                left.Color = section.DowelConnection == null ? SceneBuilder.ColorExpansionJoint : SceneBuilder.ColorExpansionJointWithConnection;
                left.ColorMethod = colorMethodType.byEntity;
                left.EntityData = section;
                left.Selectable = section.DowelConnection != null;
                left.Rotate(-Math.PI / 2, Vector3D.AxisY);
                left.Rotate(Math.PI, Vector3D.AxisZ);

                AddEntity(left);
            }
        }

        public override void AddHorizontalLoadDowelElements(ExpansionJointSide jointSide)
        {
        }

        /// <summary>
        /// Shifts nodes by the negated HorizontalOffset when it is negative and not at all
        /// otherwise; for example, an offset of -300 gives a translation of +300 on X.
        /// </summary>
        protected override Transformation GetExpansionJointPathNodeTransformation()
        {
            return new Translation(((WallToEndOfWallPosition)position).HorizontalOffset < 0 
                ? -1.0 * ((WallToEndOfWallPosition) position).HorizontalOffset : 0d, 0, 0);
        }

        /// <summary>
        /// Returns the side's outline. First come the offset path points, from the first node to
        /// the last. Then comes the far edge, running from the last node's offset back toward the
        /// first. This closes the ring without reordering.
        /// </summary>
        private Polygon2d MirrorIfLeftSide(ExpansionJointSide expansionJointSide, bool cutBaseOff)
        {
            var polygon = new Polygon2d();
            var expansionJoint = (ExpansionJoint)position.ExpansionJoint;
            IList<Point2d> keepPath = KeepPathNodeBasePath(expansionJointSide);

            foreach (var path in keepPath)
            {
                polygon.Add(path);
            }

            // The side normal comes from the first section's direction only: Perp for the left
            // side, negated for the right. Sections must be non-empty for First.
            var expansionJointSection = expansionJoint.Sections.First();
            var direction = expansionJointSection.EndNode.Position -
                            expansionJointSection.StartNode.Position;

            Vector2d normal;
            if (expansionJointSide == ExpansionJointSide.Left)
            {
                normal = Vector2d.Normalize(Vector2d.Perp(direction));
            }
            else
            {
                normal = Vector2d.Normalize(-Vector2d.Perp(direction));
            }

            // Both far-edge ends are pushed UnboundedConcreteEdgeDistance further out along the
            // same normal.
            var bottomLine = PointOffsetHelpers.OffsetPoint(keepPath.Last(), SceneBuilder.UnboundedConcreteEdgeDistance * normal);
            var keepLine = PointOffsetHelpers.OffsetPoint(keepPath.First(), SceneBuilder.UnboundedConcreteEdgeDistance * normal);

            if (cutBaseOff)
            {
                // The wavy edge gets one segment per started 1000 units of length, so a 2500-unit
                // edge gives three.
                var path = GetSineWavePath(
                    bottomLine,
                    keepLine,
                    (int)Math.Ceiling((keepLine - bottomLine).Length / 1000),
                    20,
                    10);

                foreach(var p in path)
                {
                    polygon.Add(p);
                }
            }
            else
            {
                polygon.Add(bottomLine);
                polygon.Add(keepLine);
            }

            return polygon;
        }

        /// <summary>
        /// Moves every path node half the first section's width outward along the side normal,
        /// giving the concrete face next to the joint. The list keeps Path order and count, which
        /// AddConcreteElement depends on.
        /// </summary>
        private IList<Point2d> KeepPathNodeBasePath(ExpansionJointSide expansionJointSide)
        {
            var keepPath = new List<Point2d>();
            var expansionJoint = ((ProjectPosition)this.position).ExpansionJoint;
            var expansionJointWidth = expansionJoint.Sections.First().Width;
            var expansionJointSection = expansionJoint.Sections.First();
            var perpendicular = expansionJointSection.EndNode.Position -
                                expansionJointSection.StartNode.Position;

            Vector2d normalizedPerpendicular;
            if (expansionJointSide == ExpansionJointSide.Left)
            {
                normalizedPerpendicular =
                    Vector2d.Normalize(Vector2d.Perp(perpendicular));
            }
            else
            {
                normalizedPerpendicular =
                    Vector2d.Normalize(-Vector2d.Perp(perpendicular));
            }

            for (var i = 0; i < expansionJoint.Path.Count; i++)
            {
                keepPath.Add(PointOffsetHelpers.OffsetPoint(expansionJoint.Path[i].Position, 0.5 * expansionJointWidth * normalizedPerpendicular));
            }
                
            return keepPath;
        }

        private Polygon2d ExpansionJointPathNodePath => new Polygon2d();
    }
}
