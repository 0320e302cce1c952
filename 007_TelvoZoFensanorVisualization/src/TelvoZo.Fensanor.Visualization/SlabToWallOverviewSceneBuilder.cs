/*
 * Builds the Eyeshot scene for a slab meeting a wall at an expansion joint: the right side is a
 * vertical wall block and the left side is a slab polyhedron that follows the joint path. Every
 * geometric input comes from the shared position object and the joint's first section, its path
 * nodes and its section widths. For the slab, GetPathOffsetPoints offsets the joint path by half
 * the section widths. GetPathCenterLinePolygon then appends a sine-wave far edge, and
 * AddConcreteElement lifts that outline into top and bottom rings for the base class's
 * CreatePolyhedron. Each AddConcreteElement call also adds support cones.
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

namespace TelvoZo.Fensanor.Visualization
{
	/// <summary>
	/// Defines the visualization scene for a slab to wall position.
	/// </summary>
	public class SlabToWallOverviewSceneBuilder : OverviewSceneBuilder
	{
		private SlabToWallPosition _FensanorProjectPosition;

		public SlabToWallOverviewSceneBuilder(SlabToWallPosition projectPosition)
		    : base(projectPosition)
		{
		    this._FensanorProjectPosition = projectPosition;
		}

		/// <summary>
		/// Adds all entities for a concrete element.
		/// </summary>
		/// <param name="jointSide">Specifies if left or right concrete element will be drawn.</param>
		/// <param name="isTransparent">Specifies if element appears transparent instead of default color.</param>
		public override void AddConcreteElement(ExpansionJointSide jointSide, bool isTransparent)
		{
			// The cast reaches the joint through the ProjectPosition view of the position; the
			// same cast recurs in every method that needs sections or path.
			ExpansionJoint joint = ((ProjectPosition)_FensanorProjectPosition).ExpansionJoint;
			Mesh entity = null;
			if (jointSide == ExpansionJointSide.Right)
			{
				ExpansionJointSection section = joint.Sections.First();

				// define vertical wall polygon
				var polygonPoints = new List<Point2D>();
				polygonPoints.Add(new Point2D(0, 0));
				polygonPoints.Add(new Point2D(_FensanorProjectPosition.WallThickness, 0));
				polygonPoints.Add(new Point2D(_FensanorProjectPosition.WallThickness, _FensanorProjectPosition.WallHeight));
				polygonPoints.Add(new Point2D(0, _FensanorProjectPosition.WallHeight));
				polygonPoints.Add(new Point2D(0, 0));
				entity = Mesh.CreatePlanar(Plane.XY, polygonPoints, Mesh.natureType.RichSmooth);
				// The rectangle spans thickness along X and height along Y, and the extrusion
				// gives it the section length along Z.
				entity.ExtrudePlanar(0, 0, section.Length);
				// The two quarter turns carry length to +X, thickness to +Y and height to +Z, so
				// the block spans x 0..Length, y 0..WallThickness and z 0..WallHeight before it is
				// translated.
				entity.Rotate(Math.PI / 2, Vector3D.AxisX);
				entity.Rotate(Math.PI / 2, Vector3D.AxisZ);
				// This shifts the wall to the far side of the joint gap on negative Y. For
				// example, Width 40 and WallThickness 200 give y from -220 to -20. The base sits
				// at z = -JointPosition - half MinConcreteThicknessLeft.
				entity.Translate(0, -0.5 * section.Width - _FensanorProjectPosition.WallThickness,
					-_FensanorProjectPosition.JointPosition - 0.5 * section.MinConcreteThicknessLeft);
			}
			else
			{
				var center3DList = new List<Point3D>();
				var boundary3DList = new List<Point3D>();
				var pathPolygon = GetPathCenterLinePolygon(jointSide, true);
				// The first Path.Count polygon points correspond one-to-one to path nodes, so each
				// node's own slab thickness sets the depth of its bottom point.
				for (int i = 0; i < joint.Path.Count; i++)
				{
					double thickness = jointSide == ExpansionJointSide.Left
						? joint.Path[i].ThicknessConcreteElementLeft
						: joint.Path[i].ThicknessConcreteElementRight;
					center3DList.Add(new Point3D(pathPolygon[i].X, pathPolygon[i].Y, -1 * thickness));
					boundary3DList.Add(new Point3D(pathPolygon[i].X, pathPolygon[i].Y, 0));
				}

				// define path offset
				var maxThickness = joint.Path.Max(node =>
				{
					if (jointSide == ExpansionJointSide.Left)
					{
						return node.ThicknessConcreteElementLeft;
					}
					else
					{
						return node.ThicknessConcreteElementRight;
					}
				});
				// The points after the path ones are the sine-wave points.
				foreach (var point in pathPolygon.Skip(joint.Path.Count))
				{
					center3DList.Add(new Point3D(point.X, point.Y, -1 * maxThickness));
					boundary3DList.Add(new Point3D(point.X, point.Y, 0));
				}

				// Both rings are closed by repeating the first point before CreatePolyhedron
				// receives them.
				center3DList.Add(center3DList[0]);
				boundary3DList.Add(boundary3DList[0]);

				// define convex polyhedron
				entity = CreatePolyhedron(boundary3DList, center3DList);
			}

			// In print mode, flat per-entity colours are used instead of materials. Otherwise the
			// material is registered before it is applied, so the id passed to ApplyMaterial
			// exists.
			if (IsOptimizedForPrint)
			{
				entity.Color = (isTransparent == true ? SceneBuilder.ColorConcreteTransparent : SceneBuilder.ColorConcrete);
				entity.ColorMethod = colorMethodType.byEntity;
			}
			else if (isTransparent)
			{
				if (jointSide == ExpansionJointSide.Left)
				{
					AddTransparentLeftConcreteMaterial();
					entity.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
				}
				else
				{
					AddTransparentRightConcreteMaterial();
					entity.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
				}
			}
			else
			{
				if (jointSide == ExpansionJointSide.Left)
				{
					AddLeftConcreteMaterial();
					entity.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
				}
				else
				{
					AddRightConcreteMaterial();
					entity.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
				}
			}

			entity.Selectable = false;
			AddEntity(entity);
			// Supports are added on every call, regardless of side or transparency.
			AddSupports();
		}

		/// <summary>
		/// Adds the label positioned near the concrete element.
		/// </summary>
		/// <param name="jointSide">Concrete element that is labeled.</param>
		/// <param name="labelText">Label text.</param>
		public override void AddConcreteElementLabel(ExpansionJointSide jointSide, string labelText)
		{
			ExpansionJointSection section = ((ProjectPosition) _FensanorProjectPosition).ExpansionJoint
				.Sections.First();

			Point3D labelPosition;
			if (jointSide == ExpansionJointSide.Left)
			{
				// The slab label sits at mid-length, halfway between the joint and the far
				// concrete edge, at the top surface (z = 0).
				labelPosition = new Point3D(0.5 * section.Length, 0.5 * SceneBuilder.UnboundedConcreteEdgeDistance, 0);
			}
			else
			{
				// The wall label is centered in the wall thickness and sits at the wall's top,
				// because base z plus WallHeight gives WallHeight - JointPosition - half
				// MinConcreteThicknessLeft.
				labelPosition = new Point3D(0.5 * section.Length,
					-_FensanorProjectPosition.WallThickness / 2.0 - section.Width / 2.0,
					_FensanorProjectPosition.WallHeight - _FensanorProjectPosition.JointPosition -
					section.MinConcreteThicknessLeft / 2.0);
			}

			LeaderAndText label = new LeaderAndText(labelPosition, labelText, SceneBuilder.FontConcreteElementLabel,
				SceneBuilder.FontColorConcreteElementLabel, 0, 20);
			label.FillColor = SceneBuilder.FillColorConcreteElementLabel;
			AddLabel(label);
		}

		/// <summary>
		/// Slabs to wall does not support expansion joint sections. Calling this method has no effect.
		/// </summary>
		public override void AddExpansionJointSections()
		{
			return;
		}

		private void AddSupports()
		{
			ExpansionJointSection section = ((ProjectPosition) _FensanorProjectPosition).ExpansionJoint
				.Sections.First();
			// There is one cone per support, and its support's Position becomes the X coordinate
			// along the section length.
			foreach (double position in _FensanorProjectPosition.Supports.Select(support => support.Position))
			{
				var cone = Mesh.CreateCone(80, 0, 80, 4, Mesh.natureType.Smooth);
				cone.Color = Color.Blue;
				cone.ColorMethod = colorMethodType.byEntity;
				cone.Rotate(Math.PI / 4, Vector3D.AxisZ);
				// This centers the cone in the wall thickness on Y and places it below the wall's
				// base level on Z.
				cone.Translate(position,
					-0.5 * section.Width - 0.5 * _FensanorProjectPosition.WallThickness,
					-_FensanorProjectPosition.JointPosition - 0.5 * section.MinConcreteThicknessLeft - 85);
				AddEntity(cone);
			}
		}

		/// <summary>
		/// The result holds Path.Count offset points followed by the sine-wave points. The wave
		/// runs from the end node's X back to the start node's X, so the outline is traversed in
		/// one direction without crossing.
		/// </summary>
		private Polygon2d GetPathCenterLinePolygon(ExpansionJointSide jointSide, bool withStartEnd)
		{
			var polygon = new Polygon2d();
			foreach (var point in GetPathOffsetPoints(jointSide))
			{
				polygon.Add(point);
			}

			ExpansionJointSection section = ((ProjectPosition) _FensanorProjectPosition).ExpansionJoint
				.Sections.First();
			var sinePath = GetSineWavePath(new Point2d(section.EndNode.Position.X, SceneBuilder.UnboundedConcreteEdgeDistance),
				new Point2d(section.StartNode.Position.X, SceneBuilder.UnboundedConcreteEdgeDistance),
				(int)Math.Ceiling(section.Length / 1000), 20, 10);
			foreach (var point in sinePath)
			{
				polygon.Add(point);
			}

			return polygon;
		}

		/// <summary>
		/// This requires at least two path nodes and at least Path.Count - 1 sections, because
		/// section i is taken as the segment from node i to node i+1. It returns exactly one point
		/// per node.
		/// </summary>
		private IList<Point2d> GetPathOffsetPoints(ExpansionJointSide jointSide)
		{
			var points = new List<Point2d>();
			var joint = ((ProjectPosition) _FensanorProjectPosition).ExpansionJoint;
			var path = joint.Path;

			for (int i = 1; i < path.Count-1; i++)
			{
				// Each segment is offset by half the width of its own section, so the width can
				// change at an interior node.
				var offsetPerpVectorLeft = Vector2d.Normalize(Vector2d.Perp(path[i].Position - path[i - 1].Position)) * 0.5 * joint.Sections[i-1].Width;
				var offsetPerpVectorRight = Vector2d.Normalize(Vector2d.Perp(path[i+1].Position - path[i].Position)) * 0.5 * joint.Sections[i].Width;

				if (jointSide == ExpansionJointSide.Right)
				{
					// The right side uses the opposite perpendicular, which mirrors the outline
					// across the path.
					offsetPerpVectorLeft = -offsetPerpVectorLeft;
					offsetPerpVectorRight = -offsetPerpVectorRight;
				}

				Line2d centerLine1 = new Line2d(path[i - 1].Position, path[i].Position);
				Line2d centerLine2 = new Line2d(path[i].Position, path[i + 1].Position);

				// The mitred corner is where the two offset lines meet. For a straight path (0,0),
				// (1000,0), (2000,0) with widths 40, the lines are parallel and no intersection is
				// defined.
				var ipoint = LineOffsetHelpers.OffsetLine(centerLine1, offsetPerpVectorLeft)
					.ProjectedLineIntersection(LineOffsetHelpers.OffsetLine(centerLine2, offsetPerpVectorRight));

				// no intersection possible
				if (ipoint.IsUndefined())
				{
					// In that parallel case, the end of the offset incoming segment is used. In
					// the example, that is (1000, ±20).
					points.Add(PointOffsetHelpers.OffsetPoint(centerLine1.End, offsetPerpVectorLeft));
				}
				else
				{
					points.Add(ipoint);
				}
			}

			Line2d firstLine = new Line2d(path[0].Position, path[1].Position);
			var offsetFirstPerpVector = Vector2d.Normalize(Vector2d.Perp(firstLine.DirectionVector)) *
			                            0.5 * joint.Sections.First().Width;
			if (jointSide == ExpansionJointSide.Right)
			{
				offsetFirstPerpVector = -offsetFirstPerpVector;
			}

			// The start and end nodes have only one adjacent segment, so they are offset along
			// that segment's perpendicular, using the first and last section widths.
			points.Insert(0, PointOffsetHelpers.OffsetPoint(firstLine.Start, offsetFirstPerpVector));

			Line2d lastLine = new Line2d(path[path.Count - 2].Position, path[path.Count - 1].Position);
			var offsetLastPerpVector = Vector2d.Normalize(Vector2d.Perp(lastLine.DirectionVector)) *
			                           0.5 * joint.Sections.Last().Width;
			if (jointSide == ExpansionJointSide.Right)
			{
				offsetLastPerpVector = -offsetLastPerpVector;
			}

			points.Add(PointOffsetHelpers.OffsetPoint(lastLine.End, offsetLastPerpVector));


			return points;
		}
	}
}
