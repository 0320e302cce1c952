/*
 * Builds the 3D overview scene for a wall meeting the face of another wall, using the base
 * builder's AddEntity and AddLabel. AddConcreteElement makes the right side as an extruded box
 * sized by the wall's thickness and length. It makes any other side as a polyhedron traced from
 * the joint path, offset by half the section width and closed by a wavy band. It then colours or
 * textures the mesh and adds the support markers. Geometry is read from the first section only, so
 * the joint needs at least one section or First() throws.
 */
using TelvoZo.Fensanor.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using System.Drawing;
using devDept.Geometry;
using devDept.Eyeshot.Labels;
using torronia.Toolkit.Geometry;
using PointOffsetExtensions;

namespace TelvoZo.Fensanor.Visualization
{
    /// <summary>
    /// Represents a 3D scene
    /// </summary>
    public class WallToFaceOfWallOverviewSceneBuilder : OverviewSceneBuilder
    {
        /// <summary>
        /// Same object handed to the base, kept with its concrete type so wall thickness, wall
        /// length, joint position and supports can be read.
        /// </summary>
        private WallToFaceOfWallPosition _position;

        public WallToFaceOfWallOverviewSceneBuilder(WallToFaceOfWallPosition projectPosition)
            : base(projectPosition)
        {
            this._position = projectPosition;
        }

        /// <summary>
        /// Adds a concrete element to the 3D model
        /// </summary>
        /// <param name="jointSide">The side of the joint that the element should be added to</param>
        /// <param name="isTransparent">Whether the element is drawn transparent</param>
        public override void AddConcreteElement(ExpansionJointSide jointSide, bool isTransparent)
        {
            var expansionJoint = _position.ExpansionJoint;
            Mesh box = null;

            if (jointSide == ExpansionJointSide.Right)
            {
                // A closed rectangle of WallThickness by section length, five points with the
                // origin repeated, is drawn in XY.
                var section = expansionJoint.Sections.First();
                var plane = new List<Point2D>();
                plane.Add(new Point2D(0, 0));
                plane.Add(new Point2D(_position.WallThickness, 0));
                plane.Add(new Point2D(_position.WallThickness, section.Length));
                plane.Add(new Point2D(0, section.Length));
                plane.Add(new Point2D(0, 0));
                box = Mesh.CreatePlanar(Plane.XY, plane, Mesh.natureType.RichSmooth);
                // Extrusion along Z gives the wall its length.
                box.ExtrudePlanar(0, 0, _position.WallLength);
                // The two quarter turns map a point (x, y, z) to (z, x, y): wall length runs along
                // X, thickness along Y and section length along Z.
                box.Rotate(Math.PI / 2.0, Vector3D.AxisX);
                box.Rotate(Math.PI / 2.0, Vector3D.AxisZ);
                // The shift makes the box span y from -0.5*Width - WallThickness to -0.5*Width, so
                // its face meets the joint's side.
                box.Translate(
                    -_position.JointPosition + 0.5 * section.MinConcreteThicknessLeft,
                    -0.5 * section.Width - _position.WallThickness,
                    0);
            }
            else
            {
                var bottomGeometry = new List<Point3D>();
                var meshGeometry = new List<Point3D>();
                // The first Path.Count points pair with Path entries one to one; the rest are the
                // ending points.
                var jointPath = GetJointPath(jointSide, true);

                //add the geometry of the path of the wall element
                for (var i = 0; i < expansionJoint.Path.Count; i++)
                {
                    var thickness = jointSide == ExpansionJointSide.Left
                        ? expansionJoint.Path[i].ThicknessConcreteElementLeft
                        : expansionJoint.Path[i].ThicknessConcreteElementRight;
                    // Top outline at z = 0, bottom at z = -thickness, so thickness can vary along
                    // the path.
                    bottomGeometry.Add(new Point3D(jointPath[i].X, jointPath[i].Y, -1 * thickness));
                    meshGeometry.Add(new Point3D(jointPath[i].X, jointPath[i].Y, 0));
                }

                //find the maximum height of the wall element
                var maxHeight = jointSide == ExpansionJointSide.Left
                    ? expansionJoint.Path.Max(p => p.ThicknessConcreteElementLeft)
                    : expansionJoint.Path.Max(p => p.ThicknessConcreteElementRight);

                //create the endings of the wall element
                foreach (var item in jointPath.Skip(expansionJoint.Path.Count))
                {
                    bottomGeometry.Add(new Point3D(item.X, item.Y, -1 * maxHeight));
                    meshGeometry.Add(new Point3D(item.X, item.Y, 0));
                }
                // Both outlines are closed by repeating their first point.
                bottomGeometry.Add(bottomGeometry[0]);
                meshGeometry.Add(meshGeometry[0]);

                box = CreatePolyhedron(meshGeometry, bottomGeometry);
                // A -90 degree turn about Y maps (x, y, z) to (-z, y, x): the top sits at x = 0
                // and a thickness t reaches x = t.
                box.Rotate(-Math.PI / 2.0, Vector3D.AxisY);
            }

            // Print mode uses a flat entity colour; otherwise the matching material is registered
            // before ApplyMaterial refers to its id.
            if (IsOptimizedForPrint)
            {
                box.Color = isTransparent
                    ? SceneBuilder.ColorConcreteTransparent
                    : SceneBuilder.ColorConcrete;
                box.ColorMethod = colorMethodType.byEntity;
            }
            else if (isTransparent)
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddTransparentLeftConcreteMaterial();
                    box.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cylindrical, 1.0, 1.0);
                }
                else
                {
                    AddTransparentRightConcreteMaterial();
                    box.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cylindrical, 1.0, 1.0);
                }
            }
            else
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddLeftConcreteMaterial();
                    box.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cylindrical, 1.0, 1.0);
                }
                else
                {
                    AddRightConcreteMaterial();
                    box.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cylindrical, 1.0, 1.0);
                }
            }
            box.Selectable = false;
            AddEntity(box);
            // Supports are added on every call, so each concrete element added brings its own set
            // of markers.
            AddSupports();
        }

        /// <summary>
        /// Adds supports to the scene
        /// </summary>
        private void AddSupports()
        {
            // Each support becomes a blue four-slice cone turned 45 degrees about Z. Its x uses
            // the same shift as the right box, and it sits at z = -85, below the joint.
            var configuration = _position.ExpansionJoint.Sections.First();
            foreach (var position in _position.Supports.Select(s => s.Position))
            {
                Mesh box = Mesh.CreateCone(80, 0, 80, 4, Mesh.natureType.Smooth);

                box.Color = Color.Blue;
                box.ColorMethod = colorMethodType.byEntity;
                box.Rotate(Math.PI / 4.0, Vector3D.AxisZ);
                // The y places the marker half of the right minimum concrete thickness beyond the
                // section's half width.
                box.Translate(position - _position.JointPosition + 0.5 * configuration.MinConcreteThicknessLeft, -0.5 * configuration.Width - 0.5 * configuration.MinConcreteThicknessRight, -85);
                AddEntity(box);
            }
        }

        /// <summary>
        /// Adds a label to a concrete element.
        /// </summary>
        public override void AddConcreteElementLabel(ExpansionJointSide jointSide, string labelText)
        {
            // Both labels sit at mid section length. The left one is half the unbounded edge
            // distance to the side; the right one is at -0.5*WallThickness across and on the right
            // box's x shift.
            var configuration = _position.ExpansionJoint.Sections.First();
            Point3D pos;
            if (jointSide == ExpansionJointSide.Left)
            {
                pos = new Point3D(
                    0,
                    0.5 * SceneBuilder.UnboundedConcreteEdgeDistance,
                    0.5 * configuration.Length);
            }
            else
            {
                pos = new Point3D(
                    -_position.JointPosition + 0.5 * configuration.MinConcreteThicknessLeft,
                    -0.5 * _position.WallThickness,
                    0.5 * configuration.Length);
            }

            var label = new LeaderAndText(
                    pos,
                    labelText,
                    SceneBuilder.FontConcreteElementLabel,
                    SceneBuilder.FontColorConcreteElementLabel,
                    -20,
                    0);
            label.FillColor = SceneBuilder.FillColorConcreteElementLabel;
            AddLabel(label);
        }

        /// <summary>
        /// No sections are drawn for this position.
        /// </summary>
        public override void AddExpansionJointSections()
        {
        }

        /// <summary>
        /// No horizontal load dowels are drawn for this position.
        /// </summary>
        public override void AddHorizontalLoadDowelElements(ExpansionJointSide jointSide)
        {
        }

        /// <summary>
        /// Returns the offset path followed by its ending. Both end points are pushed
        /// UnboundedConcreteEdgeDistance outward along the first section's normal and visited end
        /// first, so the polygon closes back toward its start. Callers rely on the offset path
        /// coming first.
        /// </summary>
        private Polygon2d GetJointPath(ExpansionJointSide jointSide, bool withWavyEnding)
        {
            var path2d = new Polygon2d();
            var expansionJoint = _position.ExpansionJoint;
            var boundingBox = GetSignalingWallBoundingBox(jointSide);
            foreach (var item in boundingBox)
                path2d.Add(item);

            var section = expansionJoint.Sections.First();
            var sectionVector = section.EndNode.Position - section.StartNode.Position;
            var orthogonalVector = jointSide == ExpansionJointSide.Left
                ? Vector2d.Normalize(Vector2d.Perp(sectionVector))
                : Vector2d.Normalize(-Vector2d.Perp(sectionVector));
            var endVector = PointOffsetHelpers.OffsetPoint(boundingBox.Last(), SceneBuilder.UnboundedConcreteEdgeDistance * orthogonalVector);
            var startVector = PointOffsetHelpers.OffsetPoint(boundingBox.First(), SceneBuilder.UnboundedConcreteEdgeDistance * orthogonalVector);

            if (withWavyEnding)
            {
                // One wave per started 1000 units of ending length, e.g. a 2500-long ending gets
                // ceil(2.5) = 3 waves.
                foreach (var item in GetSineWavePath(endVector, startVector, (int)Math.Ceiling((startVector - endVector).Length / 1000), 20, 10))
                    path2d.Add(item);
            }
            else
            {
                path2d.Add(endVector);
                path2d.Add(startVector);
            }
            return path2d;
        }

        /// <summary>
        /// Offsets every path point by half the first section's width along that section's normal.
        /// Left uses Perp of the section direction and the other side its negation, so the two
        /// sides lie on opposite faces.
        /// </summary>
        private IList<Point2d> GetSignalingWallBoundingBox(ExpansionJointSide jointSide)
        {
            var boundingBox = new List<Point2d>();
            var expansionJoint = _position.ExpansionJoint;
            var wallThickness = expansionJoint.Sections.First().Width;
            ExpansionJointSection section = expansionJoint.Sections.First();
            var sectionVector = section.EndNode.Position - section.StartNode.Position;
            var wallNormalVector = jointSide == ExpansionJointSide.Left
                ? Vector2d.Normalize(Vector2d.Perp(sectionVector))
                : Vector2d.Normalize(-Vector2d.Perp(sectionVector));
            for (var index = 0; index < expansionJoint.Path.Count; index++)
                boundingBox.Add(PointOffsetHelpers.OffsetPoint(expansionJoint.Path[index].Position, 0.5 * wallThickness * wallNormalVector));
            return boundingBox;
        }
    }
}
