/*
 * Builds the transient, unselectable preview geometry and text hints shown while a user places or
 * edits expansion-joint path nodes, element positions, boundary polylines, dowel connections and
 * loads, and adds them to the scene through the base class's AddEntity, AddLabel and AddBlock.
 * Nearly every preview is tinted by a validity flag, translucent green when valid and translucent
 * red when not. The shared fields position, zMax and thicknessElementHorizontalOffset supply the
 * project settings and vertical extents that all the builders read. For joint installations most
 * 3D previews are turned -90° about the Y axis so they line up with the rest of the scene.
 * GetPlanarPolygon turns the joint path and section widths into a ground-view outline, and
 * AddConnectionPrototype cuts one section's quad out of it; GetLoadStackOffset sets the height of
 * each load block from its stack index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using GeometryOffsetExtensions;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;
using PointOffsetExtensions;
using Line = devDept.Eyeshot.Entities.Line;
using Region = devDept.Eyeshot.Entities.Region;

namespace TelvoZo.Fensanor.Visualization
{
    /// <summary>
    /// Builds prototypes and hints for the interactive editing of an expansion joint
    /// </summary>
    public class ActionSceneBuilder : SceneBuilder
    {
        #region fields
        /// <summary>
        /// Alpha 200 of 255 makes the preview colours partly transparent, so the model under a
        /// prototype stays visible; every builder below picks between the valid and invalid pair
        /// from its flag.
        /// </summary>
        protected static readonly Color ColorValidPrototype = Color.FromArgb(200, Color.LightGreen);
        protected static readonly Color ColorInvalidPrototype = Color.FromArgb(200, Color.Red);
        protected static readonly Color ColorValidPrototypeSolid = Color.LightGreen;
        protected static readonly Color ColorInvalidPrototypeSolid = Color.Red;

        /// <summary>
        /// Project state read for the expansion joint, the load type, the dowel system type and the
        /// installation type; the builders do not check it for null.
        /// </summary>
        ProjectPosition position;
        /// <summary>
        /// Top height for boundary markers, hint labels, angle wedges and the vertical faces of the
        /// path prototype.
        /// </summary>
        private double zMax;
        /// <summary>
        /// Its negation is the bottom edge of the vertical faces that
        /// AddExpansionJointPathPrototype draws.
        /// </summary>
        private double thicknessElementHorizontalOffset;
        #endregion

        /// <summary>
        /// Divides by 1000 and prints three decimals, so 1250 becomes "1.250 m"; callers can swap
        /// in another formatter before they build hints.
        /// </summary>
        public Func<double, string> ConvertLengthToString { get; set; } = l => string.Format("{0:F3} m", l / 1.0e3);

        #region prototyping
        /// <summary>
        /// Sets the Expansion Joint Path Node prototype
        /// </summary>
        /// <param name="nodePosition"></param>
        public void AddExpansionJointPathNodePrototype(Point2d nodePosition, bool isValidPrototype)
        {
            #region Add new entity
            // Joint marker at the node position on the z = 0 plane, sized like a normal path node.
            var prototype = new Joint(nodePosition.X, nodePosition.Y,
                0,
                ExpansionJointPathNodeRadius,
                2);
            #endregion
            #region Set entity-attributes
            prototype.Color = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
            prototype.ColorMethod = colorMethodType.byEntity;
            prototype.Selectable = false;
            // Joint installations show the scene turned a quarter turn about Y, so each preview
            // gets the same rotation to stay aligned with the geometry it previews.
            if (IsJointInstallation())
            {
                prototype.Rotate(-Math.PI * 0.5, Vector3D.AxisY);
            }
            #endregion

            #region Add to scene
            AddEntity(prototype);
            #endregion
        }

        /// <summary>
        /// Same as the point overload, but it takes the position from an existing path node.
        /// </summary>
        public void AddExpansionJointPathNodePrototype(ExpansionJointPathNode pathNode, bool isValidPrototype)
        {
            #region Calculate properties
            var positionOffset = pathNode.Position;
            #endregion
            #region Add new entity
            var prototype = new Joint(positionOffset.X, positionOffset.Y,
                0,
                ExpansionJointPathNodeRadius,
                2);
            #endregion
            #region Set entity-attributes
            prototype.Color = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
            prototype.ColorMethod = colorMethodType.byEntity;
            prototype.Selectable = false;
            if (IsJointInstallation())
            {
                prototype.Rotate(-Math.PI * 0.5, Vector3D.AxisY); // The joint symbol is better visible this way
            }
            #endregion

            #region Add to scene
            AddEntity(prototype);
            #endregion
        }

        /// <summary>
        /// Highlight for a node under the cursor: twice the normal radius and the base class's
        /// path-node colour, with no validity tint.
        /// </summary>
        public void AddExpansionJointPathNodeHot(ExpansionJointPathNode pathNode)
        {
            #region Add new entity
            var prototype = new Joint(pathNode.Position.X, pathNode.Position.Y,
                0,
                ExpansionJointPathNodeRadius * 2,
                2);
            #endregion
            #region Set entity-attributes
            prototype.Color = ColorPathNode;
            prototype.ColorMethod = colorMethodType.byEntity;
            prototype.Selectable = false;
            if (IsJointInstallation())
            {
                prototype.Rotate(-Math.PI * 0.5, Vector3D.AxisY); // The joint symbol is better visible this way
            }
            #endregion

            #region Add to scene
            AddEntity(prototype);
            #endregion
        }

        /// <summary>
        /// Draws two yellow arrows at an element position, one pointing toward the section's end
        /// node and one toward its start node.
        /// </summary>
        public void AddElementPositionMoveMarkers(Point3d position, ExpansionJointSection jointSection)
        {
            // The arrows point along the joint section in both directions
            var directionVectors = new Vector2d[2];
            // Unit direction from the start node to the end node; the second arrow uses its
            // negation.
            directionVectors[0] = Vector2d.Normalize(jointSection.EndNode.Position - jointSection.StartNode.Position);
            directionVectors[1] = -1d * directionVectors[0];

            foreach (var vector in directionVectors)
            {
                // Each arrow begins 20 units from the position along its own direction, so the two
                // arrows point away from each other and leave a gap in the middle; Z is negated
                // the same way as in AddElementPositionPrototype.
                var arrow = Mesh.CreateArrow(
                    new Point3D(position.X + 20d * vector.X, position.Y + 20d * vector.Y, -position.Z),
                    new Vector3D(vector.X, vector.Y, 0d),
                    30d,
                    100d,
                    50d,
                    120d,
                    20,
                    Mesh.natureType.ColorSmooth,
                    Mesh.edgeStyleType.Sharp);
                arrow.Color = Color.Yellow;
                arrow.ColorMethod = colorMethodType.byEntity;
                arrow.Selectable = false;
                if (IsJointInstallation())
                {
                    arrow.Rotate(-Math.PI * 0.5, Vector3D.AxisY);
                }

                AddEntity(arrow);
            }
        }

        /// <summary>
        /// Element positions store depth with the opposite sign of scene Z, so the marker is placed
        /// at -Z.
        /// </summary>
        public void AddElementPositionPrototype(Point3d elementPosition, bool isValidPrototype)
        {
            var prototype = new Joint(elementPosition.X, elementPosition.Y,
                - elementPosition.Z,
                ExpansionJointPathNodeRadius,
                2);
            prototype.Color = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
            prototype.ColorMethod = colorMethodType.byEntity;
            prototype.Selectable = false;
            if (IsJointInstallation())
            {
                prototype.Rotate(-Math.PI * 0.5, Vector3D.AxisY); // The joint symbol is better visible this way
            }

            AddEntity(prototype);
        }
        #endregion

        #region prototyping cross-sections
        /// <summary>
        /// Adds vertical markers at the boundary points and connecting lines between them
        /// </summary>
        /// <param name="boundaryPoints"></param>
        public void AddBoundaryMarkers(Point3d[] boundaryPoints, bool isValidPrototype)
        {
            // A single point or an empty array draws nothing, because the markers only make sense
            // as part of a polyline.
            if (boundaryPoints.Length < 2) return;

            #region Add visual markers for the points of the polyline
            // The markers are just some simple lines at the y-z-plane at xHole = xBoundary
            for (int o = 0; o < boundaryPoints.Length; o++)
            {
                // Vertical line from the point's negated Z up to zMax; for a point with Z = 200 it
                // runs from -200 to zMax.
                var marker = new Line(
                    new Point3D(boundaryPoints[o].X, boundaryPoints[o].Y, -1d * boundaryPoints[o].Z),
                    new Point3D(boundaryPoints[o].X, boundaryPoints[o].Y, zMax));
                marker.Color = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
                marker.ColorMethod = colorMethodType.byEntity;
                marker.LineWeight = 3f;
                marker.LineWeightMethod = colorMethodType.byEntity;
                if (IsJointInstallation())
                {
                    marker.Rotate(-Math.PI * 0.5, Vector3D.AxisY);
                }

                AddEntity(marker);
            }
            #endregion

            #region Add connecting lines at z-max
            // n points give n - 1 connecting lines, drawn at zMax so they join the tops of the
            // vertical markers.
            for (int o = 1; o < boundaryPoints.Length; o++)
            {
                var isolinePrototype = new Line(
                    new Point3D(boundaryPoints[o - 1].X, boundaryPoints[o - 1].Y, zMax),
                    new Point3D(boundaryPoints[o].X, boundaryPoints[o].Y, zMax));

                isolinePrototype.Color = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
                isolinePrototype.ColorMethod = colorMethodType.byEntity;
                isolinePrototype.LineWeight = 3f;
                isolinePrototype.LineWeightMethod = colorMethodType.byEntity;
                if (IsJointInstallation())
                {
                    isolinePrototype.Rotate(-Math.PI * 0.5, Vector3D.AxisY);
                }

                AddEntity(isolinePrototype);
            }
            #endregion
        }

        /// <summary>
        /// Labels each boundary segment with its length, formatted by ConvertLengthToString.
        /// </summary>
        public void AddBoundaryHints(Point3d[] boundaryPoints, bool isValidPrototype)
        {
            if (boundaryPoints.Length < 2) return;

            #region Add hints for segment lengths
            for (int i = 1; i < boundaryPoints.Length; i++)
            {
                // The difference includes Z, so the printed length is the 3D length, while the
                // label sits on the XY midpoint.
                var segmentVector = boundaryPoints[i] - boundaryPoints[i - 1];
                // Zero-length segments from repeated points get no label; the check is written so
                // that a NaN length is skipped too.
                if (!(segmentVector.LengthSquared > 0)) continue;

                // Midpoint at zMax: points (0,0,0) and (2000,0,0) put the label at (1000, 0, zMax)
                // with the text "2.000 m".
                var textPosition = new Point3D(
                    boundaryPoints[i - 1].X + 0.5 * segmentVector.X,
                    boundaryPoints[i - 1].Y + 0.5 * segmentVector.Y,
                    zMax);
                if (IsJointInstallation())
                {
                    // A label is not an entity, so the point itself is rotated to match the
                    // joint-installation rotation applied to the markers.
                    textPosition.TransformBy(new Rotation(-Math.PI * 0.5, Vector3D.AxisY));
                }
                var label = new TextOnly(textPosition,
                    ConvertLengthToString(segmentVector.Length),
                    new Font("Arial", 9f), Color.Black);
                label.FillColor = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
                label.Alignment = ContentAlignment.MiddleCenter;
                AddLabel(label);
            }
            #endregion
        }

        /// <summary>
        /// For every inner vertex of a 2D path, draws a wedge between the two adjacent segments and
        /// labels it with the angle in degrees.
        /// </summary>
        public void AddAngleHints(Point2d[] path, bool isValidPrototype)
        {
            if (path.Length < 3) return;

            #region Add visual markers and hints for all inner angles
            for (int i = 1; i < path.Length - 1; i++)
            {
                // The wedge radius is 20 % of the shorter adjacent segment, so it never reaches a
                // neighbouring vertex: segments of 1000 and 500 give a radius of 100.
                var length = 0.2 * Math.Min(Point2d.Distance(path[i - 1], path[i]), Point2d.Distance(path[i], path[i + 1]));
                // Radii under 0.1 come from almost coincident points; those vertices are skipped
                // so that no tiny or undefined wedge is built.
                if (length < 0.1) continue;

                // Both vectors point away from the vertex toward the neighbours and have the wedge
                // radius: for (0,0), (1000,0), (1000,500) they are (-100,0) and (0,100) at vertex
                // (1000,0).
                var rightSegmentVector = Vector2d.Normalize(path[i - 1] - path[i]) * length;
                var leftSegmentVector = Vector2d.Normalize(path[i + 1] - path[i]) * length;
                // Swapping when the angle comes out negative keeps the arc and the printed value
                // on the same side and makes the label non-negative.
                if (Vector2d.Angle(rightSegmentVector, leftSegmentVector) < 0)
                {
                    var temp = rightSegmentVector;
                    rightSegmentVector = leftSegmentVector;
                    leftSegmentVector = temp;
                }

                var pathStart = path[i];

                // Closed pie shape: a line from the vertex out along one vector, an arc about the
                // vertex between the two tips, and a line back to the vertex.
                var marker = new Region(
                    new CompositeCurve(
                        new Line(pathStart.X, pathStart.Y, pathStart.X + rightSegmentVector.X, pathStart.Y + rightSegmentVector.Y),
                        new Arc(Plane.XY, new Point2D(pathStart.X, pathStart.Y), new Point2D(pathStart.X + rightSegmentVector.X, pathStart.Y + rightSegmentVector.Y),
                            new Point2D(pathStart.X + leftSegmentVector.X, pathStart.Y + leftSegmentVector.Y)),
                        new Line(pathStart.X + leftSegmentVector.X, pathStart.Y + leftSegmentVector.Y, pathStart.X, pathStart.Y)));

                marker.Color = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
                marker.ColorMethod = colorMethodType.byEntity;
                marker.Selectable = false;
                marker.LineWeight = 3f;
                marker.LineWeightMethod = colorMethodType.byEntity;
                // The region is built in the XY plane at z = 0 and then lifted to zMax to sit with
                // the other hints.
                marker.Translate(0, 0, zMax);

                AddEntity(marker);

                // The label sits halfway along the wedge radius in the bisecting direction, inside
                // the marked angle.
                var bisectingVector = GetBisectingVector(path[i - 1], path[i], path[i + 1]);
                var label = new TextOnly(
                    path[i].X + bisectingVector.X * length * 0.5,
                    path[i].Y + bisectingVector.Y * length * 0.5,
                    zMax,
                    $"{Vector2d.Angle(rightSegmentVector, leftSegmentVector) * 180 / Math.PI:F2}°",
                    new Font("Arial", 9f),
                    Color.Black);
                label.FillColor = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
                label.Alignment = ContentAlignment.MiddleCenter;
                AddLabel(label);
            }
            #endregion
        }

        /// <summary>
        /// Labels each segment of a 2D path with its length at the segment's midpoint, at zMax.
        /// </summary>
        public void AddLengthHints(Point2d[] path, bool isValidPrototype)
        {
            if (path.Length < 2) return;

            #region Add hints for segment lengths
            for (int i = 1; i < path.Length; i++)
            {
                var segmentVector = path[i] - path[i - 1];
                // A zero-length segment, or one whose length is NaN, gets no label.
                if (!(segmentVector.LengthSquared > 0)) continue;

                var label = new TextOnly(
                    path[i - 1].X + 0.5 * segmentVector.X,
                    path[i - 1].Y + 0.5 * segmentVector.Y,
                    zMax,
                    ConvertLengthToString(segmentVector.Length),
                    new Font("Arial", 9f),
                    Color.Black);
                label.FillColor = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
                label.Alignment = ContentAlignment.MiddleCenter;
                AddLabel(label);
            }
            #endregion
        }

        /// <summary>
        /// Draws one vertical translucent face for each segment of the joint path, from zMax down
        /// to -thicknessElementHorizontalOffset.
        /// </summary>
        public void AddExpansionJointPathPrototype(IEnumerable<Point2d> jointPath, bool isValidPrototype)
        {
            if (!jointPath.Any()) return;

            var start = jointPath.First();
            // A path with a single point draws nothing, because there is no second point to pair
            // with.
            foreach (var end in jointPath.Skip(1))
            {
                // Skip points that coincide with the previous one
                if (Point2d.Distance(end, start) < 0.001)
                {
                    // start is not advanced here, so later points are measured against the last
                    // point actually used, and the segment bridges the skipped duplicates.
                    continue;
                }

                // Closed loop of five points: top edge, one vertical side, bottom edge, the other
                // vertical side, then the first point again.
                var path = new List<Point3D>();
                path.Add(new Point3D(start.X, start.Y, zMax)); // upper limit
                path.Add(new Point3D(end.X, end.Y, zMax)); // upper limit
                path.Add(new Point3D(end.X, end.Y, -1.0 * thicknessElementHorizontalOffset)); // lower limit
                path.Add(new Point3D(start.X, start.Y, -1.0 * thicknessElementHorizontalOffset)); // lower limit
                path.Add(new Point3D(start.X, start.Y, zMax)); // closing point
                // The loop's winding depends on which way the segment runs, so it is reversed when
                // clockwise to give CreatePlanar the same orientation for every segment.
                if (devDept.Geometry.Utility.IsOrientedClockwise(path))
                {
                    path.Reverse();
                }

                var plane = Mesh.CreatePlanar(path, Mesh.natureType.Smooth);
                plane.Color = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
                plane.ColorMethod = colorMethodType.byEntity;
                plane.Selectable = false;
                AddEntity(plane);

                #region return last end as new start for loop
                start = end;
                #endregion
            }
        }

        /// <summary>
        /// Builds a solid that covers one joint section in ground view, with its depth taken from
        /// the node thicknesses, and attaches the section as entity data.
        /// </summary>
        public void AddConnectionPrototype(ExpansionJointSection jointSection, bool isValid)
        {
            var joint = position.ExpansionJoint;

            // Transform the joint to its polygon representation (ground view)
            var jointPathPolygon = GetPlanarPolygon(joint);
            // The vertical offset is fixed at 0 here, so zTop is 0 and the thickness queries use
            // offset 0.
            var jointVerticalOffset = 0.0;
            // Get the joint section we want the connection to be visualized for
            var numberOfJointSection = position.ExpansionJoint.IndexOfJointSection(jointSection);

            // A section that does not belong to the current joint is not drawn.
            if (numberOfJointSection < 0) return;

            var zTop = jointVerticalOffset < 0 ? jointVerticalOffset : 0.0;

            // The polygon lists the left points for path nodes 0 to n-1, then the right points
            // backwards, so section k uses indices k and k+1 on the left and count-k-1 and
            // count-k-2 for its right points.
            var vertexStart = jointPathPolygon[numberOfJointSection];
            var vertexNext = jointPathPolygon[numberOfJointSection + 1];
            // Example with 3 nodes and 6 polygon vertices: section 1 uses 1 and 2 on the left,
            // with index 3 as the right point of node 2 and index 4 as the right point of node 1.
            var vertexOppositeNext = jointPathPolygon[jointPathPolygon.Count - numberOfJointSection - 2];
            var vertexOppositeStart = jointPathPolygon[jointPathPolygon.Count - numberOfJointSection - 1];

            #region create upper loop
            var upperLoop = new List<Point3D>();
            upperLoop.Add(new Point3D(vertexStart.X, vertexStart.Y, zTop));
            upperLoop.Add(new Point3D(vertexNext.X, vertexNext.Y, zTop));
            upperLoop.Add(new Point3D(vertexOppositeNext.X, vertexOppositeNext.Y, zTop));
            upperLoop.Add(new Point3D(vertexOppositeStart.X, vertexOppositeStart.Y, zTop));
            upperLoop.Add(new Point3D(vertexStart.X, vertexStart.Y, zTop));
            #endregion

            var item = joint.Sections[numberOfJointSection];
            // Thicknesses are held at 0.001 or more, so the lower loop never coincides with the
            // upper loop and the solid keeps some volume.
            var thicknessStart = Math.Max(item.StartNode.GetJointThickness(jointVerticalOffset), 0.001);
            var thicknessEnd = Math.Max(item.EndNode.GetJointThickness(jointVerticalOffset), 0.001);

            #region create lower loop
            var lowerLoop = new List<Point3D>();
            lowerLoop.Add(new Point3D(vertexStart.X, vertexStart.Y, zTop - thicknessStart));
            lowerLoop.Add(new Point3D(vertexNext.X, vertexNext.Y, zTop - thicknessEnd));
            lowerLoop.Add(new Point3D(vertexOppositeNext.X, vertexOppositeNext.Y, zTop - thicknessEnd));
            lowerLoop.Add(new Point3D(vertexOppositeStart.X, vertexOppositeStart.Y, zTop - thicknessStart));
            lowerLoop.Add(new Point3D(vertexStart.X, vertexStart.Y, zTop - thicknessStart));
            #endregion

            #region create the mesh
            // Both loops share their vertex order, so the polyhedron joins matching corners; the
            // bottom slopes when the start and end thicknesses differ.
            var meshEntity = CreatePolyhedron(upperLoop, lowerLoop);
            meshEntity.Color = isValid ? ColorValidPrototype : ColorInvalidPrototype;
            meshEntity.ColorMethod = colorMethodType.byEntity;
            meshEntity.EntityData = item;
            // Only sections that already have a dowel connection can be picked, and a pick can
            // reach the section through EntityData.
            meshEntity.Selectable = item.DowelConnection != null;

            AddEntity(meshEntity);
            #endregion
        }
        #endregion

        #region prototyping loads
        /// <summary>
        /// Previews a point load as a block reference that is placed along the section and lifted
        /// to its slot in the load stack.
        /// </summary>
        public void AddPointLoadPrototype(PointLoad load, ExpansionJointSection jointSection, bool isValidPrototype)
        {
            var sectionStart = jointSection.StartNode.Position;
            var sectionVector = jointSection.EndNode.Position - jointSection.StartNode.Position;
            // Section heading from the X axis: acos gives 0 to π, and a negative Y flips the sign,
            // so (0,-5) gives -π/2; the result matches an atan2 of the vector.
            var angleZ = Math.Acos(sectionVector.X / sectionVector.Length);
            if (Math.Sign(sectionVector.Y) < 0)
            {
                angleZ = -1.0 * angleZ;
            }

            var typeTitle = "PointLoadPrototype";

            // Each call builds a block under the same fixed name, and the prototype colour is then
            // written onto each entity in it.
            Block loadBlock = CreatePointLoadBlock(typeTitle, load, position.LoadType, false);
            foreach (var entity in loadBlock.Entities)
            {
                entity.Color = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
            }

            // In block-local terms X is the load's position along the section and Y is the fixed
            // edge distance from the joint.
            var blockPrototype = new BlockReference(new Point3D(load.Position, LoadJointEdgeDistance, 0.0), typeTitle, 0.0);
            blockPrototype.Selectable = false;
            // Rotation about the origin must come before the translation; after the translation
            // the rotation would swing the block around the world origin instead of the section
            // start.
            blockPrototype.Rotate(angleZ, Vector3D.AxisZ);
            blockPrototype.Translate(sectionStart.X, sectionStart.Y, GetLoadStackOffset(load, jointSection));

            // The reference names the block by typeTitle, so the block definition is added along
            // with the reference.
            AddBlock(loadBlock);
            AddEntity(blockPrototype);
        }

        /// <summary>
        /// Previews a horizontal load; for joint installations it is mirrored so that it is drawn
        /// from the section's end back toward its start.
        /// </summary>
        public void AddHorizontalLoadPrototype(HorizontalLoad load, ExpansionJointSection jointSection, bool isValidPrototype)
        {
            var sectionStart = jointSection.StartNode.Position;
            var sectionVector = jointSection.EndNode.Position - jointSection.StartNode.Position;
            var angleZ = Math.Acos(sectionVector.X / sectionVector.Length);
            if (Math.Sign(sectionVector.Y) < 0)
            {
                angleZ = -1.0 * angleZ;
            }

            var typeTitle = "HorizontalLoadPrototype";

            Block loadBlock = CreateHorizontalLoadBlock(typeTitle, load, position.LoadType);
            foreach (var entity in loadBlock.Entities)
            {
                entity.Color = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
            }

            // horizontal load
            var horizontalLoadOffsetZ = IsJointInstallation()
                ? Math.Max(jointSection.StartNode.ThicknessConcreteElementLeft, jointSection.EndNode.ThicknessConcreteElementLeft) / 2.0
                : 100.0;
            // The block's Z origin is half the larger left concrete thickness of the two nodes for
            // joint installations, so thicknesses 200 and 300 give 150; for other installation
            // types it is a fixed 100.
            var blockPrototype = new BlockReference(new Point3D(0, 0, horizontalLoadOffsetZ), typeTitle, 0.0);
            blockPrototype.Selectable = false;
            if (IsJointInstallation())
            {
                // A half turn about Y maps (x, 0, h) to (-x, 0, -h); shifting by the section
                // length then moves the block's origin to (L, 0, -h), the section end below the
                // surface, before the usual heading rotation and translation and the final
                // joint-installation quarter turn.
                blockPrototype.Rotate(Math.PI, Vector3D.AxisY);
                blockPrototype.Translate(jointSection.Length, 0.0, 0.0);
                blockPrototype.Rotate(angleZ, Vector3D.AxisZ);
                blockPrototype.Translate(sectionStart.X, sectionStart.Y, 0.0);
                blockPrototype.Rotate(-Math.PI * 0.5, Vector3D.AxisY);
            }
            else
            {
                blockPrototype.Rotate(angleZ, Vector3D.AxisZ);
                blockPrototype.Translate(sectionStart.X, sectionStart.Y, 0.0);
            }

            AddBlock(loadBlock);
            AddEntity(blockPrototype);
        }

        /// <summary>
        /// Previews a line load whose block starts at the load's first waypoint; the load must have
        /// at least one waypoint.
        /// </summary>
        public void AddLineLoadPrototype(LineLoad load, ExpansionJointSection jointSection, bool isValidPrototype)
        {
            var sectionStart = jointSection.StartNode.Position;
            var sectionVector = jointSection.EndNode.Position - jointSection.StartNode.Position;
            var angleZ = Math.Acos(sectionVector.X / sectionVector.Length);
            if (Math.Sign(sectionVector.Y) < 0)
            {
                angleZ = -1.0 * angleZ;
            }

            var typeTitle = "LineLoadPrototype";

            Block loadBlock = CreateLineLoadBlock(typeTitle, load, position.LoadType, false);
            foreach (var entity in loadBlock.Entities)
            {
                entity.Color = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
            }

            // Same local layout as the point load: X along the section, Y at the edge distance,
            // then heading rotation, translation to the section start and lift to the stack
            // offset.
            var blockPrototype = new BlockReference(new Point3D(load.Waypoints.First().Position, LoadJointEdgeDistance, 0.0), typeTitle, 0.0);
            blockPrototype.Selectable = false;
            blockPrototype.Rotate(angleZ, Vector3D.AxisZ);
            blockPrototype.Translate(sectionStart.X, sectionStart.Y, GetLoadStackOffset(load, jointSection));

            AddBlock(loadBlock);
            AddEntity(blockPrototype);
        }

        /// <summary>
        /// Previews a uniform line load; its block reference starts at the load's start position
        /// along the section.
        /// </summary>
        public void AddUniformLineLoadPrototype(UniformLineLoad load, ExpansionJointSection jointSection, bool isValidPrototype)
        {
            var sectionStart = jointSection.StartNode.Position;
            var sectionVector = jointSection.EndNode.Position - jointSection.StartNode.Position;
            var angleZ = Math.Acos(sectionVector.X / sectionVector.Length);
            if (Math.Sign(sectionVector.Y) < 0)
            {
                angleZ = -1.0 * angleZ;
            }

            var typeTitle = "UniformLineLoadPrototype";

            Block loadBlock = CreateUniformLineLoadBlock(typeTitle, load, position.LoadType, false);
            foreach (var entity in loadBlock.Entities)
            {
                entity.Color = isValidPrototype ? ColorValidPrototype : ColorInvalidPrototype;
            }

            var blockPrototype = new BlockReference(new Point3D(load.StartPosition, LoadJointEdgeDistance, 0.0), typeTitle, 0.0);
            blockPrototype.Selectable = false;
            blockPrototype.Rotate(angleZ, Vector3D.AxisZ);
            blockPrototype.Translate(sectionStart.X, sectionStart.Y, GetLoadStackOffset(load, jointSection));

            AddBlock(loadBlock);
            AddEntity(blockPrototype);
        }
        #endregion

        #region utilities
        /// <summary>
        /// Extract a planar representation (ground view) of a joint
        /// </summary>
        /// <param name="joint"></param>
        /// <returns></returns>
        Polygon2d GetPlanarPolygon(ExpansionJoint joint)
        {
            // Reconstruct the polygon (ground view)
            var left = new List<Point2d>();
            // The loop covers only the inner nodes, so a two-node path adds no points here and
            // gets only the end caps below; the path needs at least two nodes and one section
            // fewer than nodes.
            var right = new List<Point2d>();
            for (var i = 1; i < joint.Path.Count - 1; ++i)
            {
                // Each inner node is offset by half the width of the section before it and half
                // the width of the section after it, so the outline follows width changes at the
                // node.
                var previousOffset = Vector2d.Normalize(Vector2d.Perp(joint.Path[i].Position - joint.Path[i - 1].Position)) * 0.5 * joint.Sections[i - 1].Width;
                var nextOffset = Vector2d.Normalize(Vector2d.Perp(joint.Path[i + 1].Position - joint.Path[i].Position)) * 0.5 * joint.Sections[i].Width;
                var previousLine = new Line2d(joint.Path[i - 1].Position, joint.Path[i].Position);
                var nextLine = new Line2d(joint.Path[i].Position, joint.Path[i + 1].Position);

                // Offset both segments and cut them; parallel segments fall back to the offset end point
                var intersection = LineOffsetHelpers.OffsetLine(previousLine, previousOffset)
                    .ProjectedLineIntersection(LineOffsetHelpers.OffsetLine(nextLine, nextOffset));
                // The offset lines are intersected as infinite lines, which gives the corner of
                // the outline on the outer or inner side of a bend.
                if (!intersection.IsUndefined())
                {
                    right.Add(intersection);
                }
                else
                {
                    // A straight run such as (0,0), (1000,0), (2000,0) with width 200 takes this
                    // branch and gives (1000,0) moved 100 to one side; the left branch below gives
                    // the point 100 to the other side.
                    right.Add(PointOffsetHelpers.OffsetPoint(previousLine.End, previousOffset));
                }

                intersection = LineOffsetHelpers.OffsetLine(previousLine, -previousOffset)
                    .ProjectedLineIntersection(LineOffsetHelpers.OffsetLine(nextLine, -nextOffset));
                if (!intersection.IsUndefined())
                {
                    left.Add(intersection);
                }
                else
                {
                    left.Add(PointOffsetHelpers.OffsetPoint(previousLine.End, -previousOffset));
                }
            }

            // start segment
            var startLine = new Line2d(joint.Path[0].Position, joint.Path[1].Position);
            // The first path point is offset by half the first section's width on both sides and
            // inserted at the front, so each side list ends up with one point per path node.
            var endOffset = Vector2d.Normalize(Vector2d.Perp(startLine.DirectionVector)) * 0.5 * joint.Sections.First().Width;
            left.Insert(0, PointOffsetHelpers.OffsetPoint(startLine.Start, -endOffset));
            right.Insert(0, PointOffsetHelpers.OffsetPoint(startLine.Start, endOffset));

            // end segment
            var endLine = new Line2d(joint.Path[joint.Path.Count - 2].Position, joint.Path[joint.Path.Count - 1].Position);
            // The last path point gets the last section's half width and is appended, which gives
            // both lists n points.
            endOffset = Vector2d.Normalize(Vector2d.Perp(endLine.DirectionVector)) * 0.5 * joint.Sections.Last().Width;
            left.Add(PointOffsetHelpers.OffsetPoint(endLine.End, -endOffset));
            right.Add(PointOffsetHelpers.OffsetPoint(endLine.End, endOffset));

            // Left points run forward and right points run backward, so walking the polygon goes
            // around the outline once without crossing itself.
            var result = new Polygon2d();
            foreach (var item in left)
            {
                result.Add(item);
            }
            right.Reverse();
            foreach (var item in right)
            {
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Calculates the vertical offset of a load depending on its position in the load stack
        /// </summary>
        /// <param name="load"></param>
        /// <param name="jointSection"></param>
        /// <returns></returns>
        double GetLoadStackOffset(Load load, ExpansionJointSection jointSection)
        {
            // The J2 combination dowel joint needs a taller stack slot, but only when the load
            // type is not adjustable, because the adjustable branch is checked first.
            var isJ2JointSystem = position.DowelSystemType == DowelSystemType.J2CombinationDowelJoint;

            // One slot is one arrow base plus one arrow head; with base 100, head 50 and spacing
            // 10 this is 150.
            double offsetTotal = LoadArrowBaseLength + LoadArrowHeadLength;
            if (position.LoadType == LoadType.AdjustableLoad)
            {
                // With the sample values an adjustable load makes the slot 2·150 + 10 = 310, and
                // 350 after the four extra spacings below.
                offsetTotal = 2 * offsetTotal + LoadArrowStackSpacing;
            }
            else if (isJ2JointSystem)
            {
                // With the sample values the J2 case gives 150 + 100 + 100 + 10 = 360, and 400
                // after the extra spacings.
                offsetTotal = offsetTotal + LoadArrowBaseLength + 2 * LoadArrowHeadLength + LoadArrowStackSpacing;
            }
            // Four more spacings go into every slot so that stacked arrows do not touch.
            offsetTotal += 4 * LoadArrowStackSpacing;

            // The stack index of the load within the section's dowel connection scales the slot
            // height, so index 0 sits on the base level and index 2 with a 350 slot sits 700
            // higher.
            return GetLoadStackIndex(load, (DowelConnection)jointSection.DowelConnection) * offsetTotal;
        }

        /// <summary>
        /// Symmetrical and asymmetrical joints both count; for these, the previews get the quarter
        /// turn about Y.
        /// </summary>
        bool IsJointInstallation()
        {
            return position.InstallationType == InstallationType.SymmetricalJoint ||
                   position.InstallationType == InstallationType.AsymmetricalJoint;
        }
        #endregion
    }
}
