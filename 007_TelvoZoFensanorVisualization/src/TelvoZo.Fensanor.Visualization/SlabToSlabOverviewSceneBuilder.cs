/*
 * Builds the 3D overview scene for a slab-to-slab expansion joint: a concrete slab on each side of
 * the joint, a label on each slab and one mesh per joint section. The joint path is offset
 * sideways by half of each section's width to give the joint's two edge lines.
 * GetExpansionJointOutline joins both edges into one ring for the section meshes.
 * GetToleranceBoxForSideForSlabToSlabJoint closes one edge along a rectangle from
 * GetConcreteExtents to outline one slab. The right slab is raised by HeightOffset, and the joint
 * sections hang from the lower of the two slab tops. Path and Sections are indexed together, so
 * the code expects at least two path nodes and a section between each pair of neighbouring nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using GeometryOffsetExtensions;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;
using PointOffsetExtensions;
using PoleFinding;

namespace TelvoZo.Fensanor.Visualization
{
    public class SlabToSlabOverviewSceneBuilder : OverviewSceneBuilder
    {
        /// <summary>
        /// Same object the base class receives, kept under its own type for HeightOffset; every
        /// method reads the joint itself through a cast to ProjectPosition.
        /// </summary>
        private SlabToSlabPosition slabToSlabPosition;

        public SlabToSlabOverviewSceneBuilder(SlabToSlabPosition projectPosition)
            : base(projectPosition)
        {
            this.slabToSlabPosition = projectPosition;
        }

        /// <summary>
        /// Extrudes one side's slab outline downwards from z 0 into a mesh. The first Path.Count
        /// outline vertices are the joint edge points, one per path node in path order, so vertex i
        /// takes node i's thickness for that side. For example, left thicknesses 200, 250 and 300
        /// put the three edge points at z -200, -250 and -300. When no outline can be built,
        /// nothing is added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddConcreteElement(ExpansionJointSide jointSide, bool isTransparent)
        {
            Mesh m;
            List<Point3D> pointsBottomFace = new List<Point3D>();
            List<Point3D> pointsTopFace = new List<Point3D>();
            ExpansionJoint slabToSlab = ((ProjectPosition) slabToSlabPosition).ExpansionJoint;
            Polygon2d toleranceBox = GetToleranceBoxForSideForSlabToSlabJoint(jointSide, true);
            if (toleranceBox == null)
            {
                return;
            }
            for (int i = 0; i < slabToSlab.Path.Count; i++)
            {
                double thickness;
                if (jointSide == ExpansionJointSide.Left)
                {
                    thickness = slabToSlab.Path[i].ThicknessConcreteElementLeft;
                }
                else
                {
                    thickness = slabToSlab.Path[i].ThicknessConcreteElementRight;
                }
                pointsBottomFace.Add(new Point3D(toleranceBox[i].X, toleranceBox[i].Y, -1 * thickness));
                pointsTopFace.Add(new Point3D(toleranceBox[i].X, toleranceBox[i].Y, 0));
            }
            // The remaining vertices come from the rectangle walk and lie away from the joint,
            // where no node value applies, so they all take the largest thickness on that side; in
            // the example above that is -300.
            double maxThickness = slabToSlab.Path.Max(element => jointSide == ExpansionJointSide.Left ? element.ThicknessConcreteElementLeft : element.ThicknessConcreteElementRight);
            foreach (Point2d currentVertex in toleranceBox.Skip(slabToSlab.Path.Count))
            {
                pointsBottomFace.Add(new Point3D(currentVertex.X, currentVertex.Y, -1 * maxThickness));
                pointsTopFace.Add(new Point3D(currentVertex.X, currentVertex.Y, 0));
            }
            // The repeated first point closes each ring, and both lists stay the same length, one
            // top point for each bottom point.
            pointsBottomFace.Add(pointsBottomFace[0]); // close polyline
            pointsTopFace.Add(pointsTopFace[0]); // close polyline
            m = CreatePolyhedron(pointsTopFace, pointsBottomFace);
            // Print output uses a plain entity colour. Screen output applies a cubic-mapped
            // material chosen by side and transparency, and each Add...Material call comes before
            // the ApplyMaterial that uses its id.
            if (IsOptimizedForPrint)
            {
                m.Color = isTransparent ? SceneBuilder.ColorConcreteTransparent : SceneBuilder.ColorConcrete;
                m.ColorMethod = colorMethodType.byEntity;
            }
            else if (isTransparent)
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddTransparentLeftConcreteMaterial();
                    m.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddTransparentRightConcreteMaterial();
                    m.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }
            else
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddLeftConcreteMaterial();
                    m.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddRightConcreteMaterial();
                    m.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }
            m.Selectable = false;
            // Only the right slab is moved, so HeightOffset is the right slab's top measured from
            // the left slab's top at z 0.
            if (jointSide == ExpansionJointSide.Right)
            {
                m.Translate(0, 0, slabToSlabPosition.HeightOffset);
            }
            AddEntity(m);
        }

        /// <summary>
        /// Places a side's label at the pole of inaccessibility (the interior point farthest from
        /// the edges) of the straight-edged outline, so the text sits well inside the slab. Its
        /// height matches the slab top set in AddConcreteElement: 0 on the left, HeightOffset on
        /// the right.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddConcreteElementLabel(ExpansionJointSide jointSide, string labelText)
        {
            Point2d textPosition = PolylabelExtensions.FindPoleOfInaccessibility(GetToleranceBoxForSideForSlabToSlabJoint(jointSide, false), 1.0);
            Point3D position;
            if (jointSide == ExpansionJointSide.Left)
            {
                position = new Point3D(textPosition.X, textPosition.Y, 0);
            }
            else
            {
                position = new Point3D(textPosition.X, textPosition.Y, slabToSlabPosition.HeightOffset);
            }
            LeaderAndText text = new LeaderAndText(position, labelText, SceneBuilder.FontConcreteElementLabel, SceneBuilder.FontColorConcreteElementLabel, 0, 20);
            text.FillColor = SceneBuilder.FillColorConcreteElementLabel;
            AddLabel(text);
        }

        /// <summary>
        /// Builds one prism per joint section from the outline ring. For n path nodes the ring
        /// holds 2n points: right edge points 0..n-1 followed by left edge points n-1..0, so ring
        /// indices i and Count-i-1 both sit beside node i. With n = 3 the ring is
        /// [R0,R1,R2,L2,L1,L0], and section 0 uses indices 0, 1, 4 and 5, that is R0, R1, L1 and
        /// L0; the loop runs for i = 0 and 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddExpansionJointSections()
        {
            Polygon2d jointOutline = GetExpansionJointOutline();
            double heightOffset = slabToSlabPosition.HeightOffset;
            Mesh m;
            List<Point3D> pointsTopPart;
            List<Point3D> pointsBottomPart;
            ExpansionJoint slabToSlab = ((ProjectPosition) slabToSlabPosition).ExpansionJoint;
            for (int i = 0; i < jointOutline.Count / 2 - 1; i++)
            {
                // The joint top is the lower of the two slab tops, the left at 0 and the right at
                // HeightOffset: an offset of -50 gives -50, while +50 gives 0.
                double slabTop = heightOffset < 0.0 ? heightOffset : 0.0;

                pointsTopPart = new List<Point3D>();
                pointsTopPart.Add(new Point3D(jointOutline[i].X, jointOutline[i].Y, slabTop));
                pointsTopPart.Add(new Point3D(jointOutline[i + 1].X, jointOutline[i + 1].Y, slabTop));
                pointsTopPart.Add(new Point3D(jointOutline[jointOutline.Count - i - 2].X, jointOutline[jointOutline.Count - i - 2].Y, slabTop));
                pointsTopPart.Add(new Point3D(jointOutline[jointOutline.Count - i - 1].X, jointOutline[jointOutline.Count - i - 1].Y, slabTop));
                pointsTopPart.Add(new Point3D(jointOutline[i].X, jointOutline[i].Y, slabTop));

                // Corners beside node i take the start node's depth and corners beside node i+1
                // the end node's, so the bottom face can slope along the section. The 0.001 floor
                // keeps the bottom ring below the top ring even when a node reports zero or a
                // negative thickness.
                double startThickness = Math.Max(slabToSlab.Sections[i].StartNode.GetJointThickness(heightOffset), 0.001);
                double endThickness = Math.Max(slabToSlab.Sections[i].EndNode.GetJointThickness(heightOffset), 0.001);

                pointsBottomPart = new List<Point3D>();
                pointsBottomPart.Add(new Point3D(jointOutline[i].X, jointOutline[i].Y, slabTop - startThickness));
                pointsBottomPart.Add(new Point3D(jointOutline[i + 1].X, jointOutline[i + 1].Y, slabTop - endThickness));
                pointsBottomPart.Add(new Point3D(jointOutline[jointOutline.Count - i - 2].X, jointOutline[jointOutline.Count - i - 2].Y, slabTop - endThickness));
                pointsBottomPart.Add(new Point3D(jointOutline[jointOutline.Count - i - 1].X, jointOutline[jointOutline.Count - i - 1].Y, slabTop - startThickness));
                pointsBottomPart.Add(new Point3D(jointOutline[i].X, jointOutline[i].Y, slabTop - startThickness));

                m = CreatePolyhedron(pointsTopPart, pointsBottomPart);
                // Sections with a dowel connection get their own colour and are the only pickable
                // ones. The section is attached as EntityData so a picked mesh leads back to it.
                m.Color = slabToSlab.Sections[i].DowelConnection == null ? SceneBuilder.ColorExpansionJoint : SceneBuilder.ColorExpansionJointWithConnection;
                m.ColorMethod = colorMethodType.byEntity;
                m.EntityData = slabToSlab.Sections[i];
                m.Selectable = slabToSlab.Sections[i].DowelConnection != null;
                AddEntity(m);
            }
        }

        /// <summary>
        /// Returns a z shift to the same joint top used in AddExpansionJointSections,
        /// min(HeightOffset, 0); a positive offset leaves it at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Transformation GetExpansionJointPathNodeTransformation()
        {
            double heightOffset = slabToSlabPosition.HeightOffset < 0.0 ? slabToSlabPosition.HeightOffset : 0.0;
            return new Translation(0, 0, heightOffset);
        }

        /// <summary>
        /// Returns an axis-aligned rectangle around the joint in which the slabs are drawn. The
        /// joint's start fixes the side the joint leaves from and its end fixes the side it runs
        /// towards. Any side left unfixed lies UnboundedConcreteEdgeDistance beyond the bounding
        /// box of the path positions. The clockwise flag picks the winding, and both windings start
        /// at (minX, minY).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Polygon2d GetConcreteExtents(bool clockwise)
        {
            double minX = double.NaN, maxX = double.NaN, minY = double.NaN, maxY = double.NaN;
            ExpansionJoint slabToSlab = ((ProjectPosition) slabToSlabPosition).ExpansionJoint;
            ExpansionJointSection firstSection = slabToSlab.Sections.First();
            ExpansionJointSection lastSection = slabToSlab.Sections.Last();

            // the joint start limits the side it leaves from
            Vector2d direction = firstSection.EndNode.Position - firstSection.StartNode.Position;
            // Acos of the normalised X gives the angle to +X in 0..π whatever the sign of Y. An
            // angle from 45° to 135° means the first section runs more along Y than X, so the
            // start bounds a Y side; otherwise it bounds an X side. For example, direction (0,
            // -10) gives π/2 with Y < 0, so the joint enters from the top and maxY becomes the
            // start's Y.
            double angle = Math.Acos(direction.X / direction.Length);
            Point2d startPoint = firstSection.StartNode.Position;
            if (angle >= Math.PI / 4 && angle <= 3 * Math.PI / 4)
            {
                if (direction.Y < 0)
                {
                    maxY = startPoint.Y;
                }
                else
                {
                    minY = startPoint.Y;
                }
            }
            else
            {
                if (direction.X < 0)
                {
                    maxX = startPoint.X;
                }
                else
                {
                    minX = startPoint.X;
                }
            }

            // the joint end limits the side it leaves to
            direction = lastSection.EndNode.Position - lastSection.StartNode.Position;
            // Same test for the last section, with the sides swapped because the end is where the
            // joint leaves: a last section running towards +X makes the end's X the rectangle's
            // maxX.
            angle = Math.Acos(direction.X / direction.Length);
            Point2d endPoint = lastSection.EndNode.Position;
            if (angle >= Math.PI / 4 && angle <= 3 * Math.PI / 4)
            {
                if (direction.Y < 0)
                {
                    minY = endPoint.Y;
                }
                else
                {
                    maxY = endPoint.Y;
                }
            }
            else
            {
                if (direction.X < 0)
                {
                    minX = endPoint.X;
                }
                else
                {
                    maxX = endPoint.X;
                }
            }

            BoundingBox2d bbox = new BoundingBox2d(slabToSlab.Path.Select(element => element.Position));
            // NaN marks a side that neither end fixed. For a straight path from (0,0) to (5000,0),
            // minX is 0 and maxX is 5000, while both Y sides come from the bounding box plus or
            // minus the distance.
            if (double.IsNaN(minX))
            {
                minX = bbox.MinX - SceneBuilder.UnboundedConcreteEdgeDistance;
            }
            if (double.IsNaN(maxX))
            {
                maxX = bbox.MaxX + SceneBuilder.UnboundedConcreteEdgeDistance;
            }
            if (double.IsNaN(minY))
            {
                minY = bbox.MinY - SceneBuilder.UnboundedConcreteEdgeDistance;
            }
            if (double.IsNaN(maxY))
            {
                maxY = bbox.MaxY + SceneBuilder.UnboundedConcreteEdgeDistance;
            }

            Polygon2d tbox = new Polygon2d();
            // On a Y-up plane the first order runs clockwise and the second counterclockwise.
            if (clockwise)
            {
                tbox.Add(minX, minY);
                tbox.Add(minX, maxY);
                tbox.Add(maxX, maxY);
                tbox.Add(maxX, minY);
            }
            else
            {
                tbox.Add(minX, minY);
                tbox.Add(maxX, minY);
                tbox.Add(maxX, maxY);
                tbox.Add(minX, maxY);
            }
            return tbox;
        }

        /// <summary>
        /// Outlines one side's slab: first that side's joint edge points from start node to end
        /// node, then rectangle corners walked from the edge holding the end node round to the edge
        /// holding the start node. With wavyEdges the walked edges, except the end edge, become
        /// sine-wave paths; AddConcreteElement uses this version, while the label uses straight
        /// edges. Returns null when either path end lies on no rectangle edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Polygon2d GetToleranceBoxForSideForSlabToSlabJoint(ExpansionJointSide jointSide, bool wavyEdges)
        {
            Polygon2d toleranceBox = new Polygon2d();
            ExpansionJoint slabToSlab = ((ProjectPosition) slabToSlabPosition).ExpansionJoint;
            foreach (Point2d point in GetJointEdgePoints(jointSide))
            {
                toleranceBox.Add(point);
            }
            ExpansionJointPathNode startNode = slabToSlab.Path.First();
            ExpansionJointPathNode endNode = slabToSlab.Path.Last();

            // The winding flips with the side, so walking forward through the edges from the end
            // edge to the start edge goes round that side's part of the rectangle.
            List<Line2d> edges = GetConcreteExtents(jointSide == ExpansionJointSide.Right).GetEdges().ToList();
            foreach (Line2d edge in edges)
            {
                edge.Tolerance = 1e-06;
            }
            Line2d startEdge = edges.FirstOrDefault(edge => edge.IsPointOnLine(startNode.Position));
            Line2d endEdge = edges.FirstOrDefault(edge => edge.IsPointOnLine(endNode.Position));
            // Without both edges the ring cannot be closed, and AddConcreteElement then adds
            // nothing.
            if (startEdge == null || endEdge == null)
            {
                return null;
            }

            int index = edges.IndexOf(endEdge);
            bool closeAlongExtents;
            // When both ends lie on the same rectangle edge, the ring may close straight from the
            // end point back to the start point. Ccw on the last section's start, the end node and
            // the start node decides this: the left side walks the extents unless the result is 1,
            // the right side unless it is -1.
            if (!ReferenceEquals(startEdge, endEdge))
            {
                closeAlongExtents = true;
            }
            else
            {
                int orientation = Ccw(slabToSlab.Sections.Last().StartNode.Position, endNode.Position, startNode.Position);
                closeAlongExtents = jointSide == ExpansionJointSide.Left ? orientation != 1 : orientation != -1;
            }

            if (closeAlongExtents)
            {
                // walk along the extents from the joint end back to the joint start
                do
                {
                    if (wavyEdges && !ReferenceEquals(edges[index], endEdge))
                    {
                        // Skip(1) leaves out the wave's first point, since the edge's start is
                        // already in the ring as the previous edge's End. The third argument grows
                        // by one for each started 1000 units of edge length: an edge of 2500 gives
                        // 3.
                        foreach (Point2d point in GetSineWavePath(edges[index].Start, edges[index].End, (int) Math.Ceiling(edges[index].Length / 1000), 20, 10).Skip(1))
                        {
                            toleranceBox.Add(point);
                        }
                    }
                    else
                    {
                        toleranceBox.Add(edges[index].End);
                    }
                    index++;
                    if (index == edges.Count)
                    {
                        index = 0;
                    }
                }
                while (index != edges.IndexOf(startEdge));
            }
            return toleranceBox;
        }

        /// <summary>
        /// Offsets the path sideways by half the section width to get one edge of the joint, with
        /// the right side using negated offsets. It returns exactly one point per path node in path
        /// order, which AddConcreteElement relies on to pair outline vertices with node
        /// thicknesses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Point2d> GetJointEdgePoints(ExpansionJointSide jointSide)
        {
            List<Point2d> tmpVertices = new List<Point2d>();
            ExpansionJoint slabToSlab = ((ProjectPosition) slabToSlabPosition).ExpansionJoint;

            // get path middle line points
            for (int i = 1; i < slabToSlab.Path.Count - 1; i++)
            {
                // The incoming segment uses section i-1's width and the outgoing segment section
                // i's, so section k lies between nodes k and k+1. Intersecting both offset lines
                // gives a mitred corner, even where the two widths differ.
                Vector2d dir = Vector2d.Normalize(Vector2d.Perp(slabToSlab.Path[i].Position - slabToSlab.Path[i - 1].Position)) * 0.5 * slabToSlab.Sections[i - 1].Width;
                Vector2d dir2 = Vector2d.Normalize(Vector2d.Perp(slabToSlab.Path[i + 1].Position - slabToSlab.Path[i].Position)) * 0.5 * slabToSlab.Sections[i].Width;
                if (jointSide == ExpansionJointSide.Right)
                {
                    dir = -dir;
                    dir2 = -dir2;
                }
                Line2d line = new Line2d(slabToSlab.Path[i - 1].Position, slabToSlab.Path[i].Position);
                Line2d offsetLine = new Line2d(slabToSlab.Path[i].Position, slabToSlab.Path[i + 1].Position);
                Point2d intersection = LineOffsetHelpers.OffsetLine(line, dir).ProjectedLineIntersection(LineOffsetHelpers.OffsetLine(offsetLine, dir2));
                // Offset lines without an intersection, such as those of collinear segments, fall
                // back to offsetting the node along the incoming segment's normal.
                if (intersection.IsUndefined())
                {
                    tmpVertices.Add(PointOffsetHelpers.OffsetPoint(line.End, dir));
                }
                else
                {
                    tmpVertices.Add(intersection);
                }
            }

            // set path start point
            Line2d beginningPath = new Line2d(slabToSlab.Path[0].Position, slabToSlab.Path[1].Position);
            Vector2d initial = Vector2d.Normalize(Vector2d.Perp(beginningPath.DirectionVector)) * 0.5 * slabToSlab.Sections.First().Width;
            if (jointSide == ExpansionJointSide.Right)
            {
                initial = -initial;
            }
            // The end nodes have only one segment each, so they are offset perpendicular to it;
            // inserting at the front keeps the list in path order.
            tmpVertices.Insert(0, PointOffsetHelpers.OffsetPoint(beginningPath.Start, initial));

            // set path end point
            Line2d endPath = new Line2d(slabToSlab.Path[slabToSlab.Path.Count - 2].Position, slabToSlab.Path[slabToSlab.Path.Count - 1].Position);
            Vector2d final = Vector2d.Normalize(Vector2d.Perp(endPath.DirectionVector)) * 0.5 * slabToSlab.Sections.Last().Width;
            if (jointSide == ExpansionJointSide.Right)
            {
                final = -final;
            }
            tmpVertices.Add(PointOffsetHelpers.OffsetPoint(endPath.End, final));

            return tmpVertices;
        }

        /// <summary>
        /// Builds the closed outline of the whole joint for AddExpansionJointSections with the same
        /// offsets as GetJointEdgePoints, computing both sides in one pass and giving two points
        /// per path node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Polygon2d GetExpansionJointOutline()
        {
            List<Point2d> leftVertices = new List<Point2d>();
            List<Point2d> rightVertices = new List<Point2d>();
            ExpansionJoint slabToSlab = ((ProjectPosition) slabToSlabPosition).ExpansionJoint;

            // get path middle line points on both sides
            for (int i = 1; i < slabToSlab.Path.Count - 1; i++)
            {
                Vector2d dir = Vector2d.Normalize(Vector2d.Perp(slabToSlab.Path[i].Position - slabToSlab.Path[i - 1].Position)) * 0.5 * slabToSlab.Sections[i - 1].Width;
                Vector2d dir2 = Vector2d.Normalize(Vector2d.Perp(slabToSlab.Path[i + 1].Position - slabToSlab.Path[i].Position)) * 0.5 * slabToSlab.Sections[i].Width;
                Line2d line = new Line2d(slabToSlab.Path[i - 1].Position, slabToSlab.Path[i].Position);
                Line2d offsetLine = new Line2d(slabToSlab.Path[i].Position, slabToSlab.Path[i + 1].Position);

                Point2d intersection = LineOffsetHelpers.OffsetLine(line, dir).ProjectedLineIntersection(LineOffsetHelpers.OffsetLine(offsetLine, dir2));
                if (intersection.IsUndefined())
                {
                    leftVertices.Add(PointOffsetHelpers.OffsetPoint(line.End, dir));
                }
                else
                {
                    leftVertices.Add(intersection);
                }

                // The right edge uses the negated offsets, matching GetJointEdgePoints for the
                // right side.
                intersection = LineOffsetHelpers.OffsetLine(line, -dir).ProjectedLineIntersection(LineOffsetHelpers.OffsetLine(offsetLine, -dir2));
                if (intersection.IsUndefined())
                {
                    rightVertices.Add(PointOffsetHelpers.OffsetPoint(line.End, -dir));
                }
                else
                {
                    rightVertices.Add(intersection);
                }
            }

            // set path start points
            Line2d beginningPath = new Line2d(slabToSlab.Path[0].Position, slabToSlab.Path[1].Position);
            Vector2d initial = Vector2d.Normalize(Vector2d.Perp(beginningPath.DirectionVector)) * 0.5 * slabToSlab.Sections.First().Width;
            rightVertices.Insert(0, PointOffsetHelpers.OffsetPoint(beginningPath.Start, -initial));
            leftVertices.Insert(0, PointOffsetHelpers.OffsetPoint(beginningPath.Start, initial));

            // set path end points
            Line2d endPath = new Line2d(slabToSlab.Path[slabToSlab.Path.Count - 2].Position, slabToSlab.Path[slabToSlab.Path.Count - 1].Position);
            Vector2d final = Vector2d.Normalize(Vector2d.Perp(endPath.DirectionVector)) * 0.5 * slabToSlab.Sections.Last().Width;
            rightVertices.Add(PointOffsetHelpers.OffsetPoint(endPath.End, -final));
            leftVertices.Add(PointOffsetHelpers.OffsetPoint(endPath.End, final));

            // order the vertices around the outline
            Polygon2d outline = new Polygon2d();
            foreach (Point2d point in rightVertices)
            {
                outline.Add(point);
            }
            // Reversing the left edge makes the ring run out along the right edge to the joint end
            // and back along the left edge to the start, the order that AddExpansionJointSections
            // indexes into.
            leftVertices.Reverse();
            foreach (Point2d point in leftVertices)
            {
                outline.Add(point);
            }

            return outline;
        }
    }
}
