/*
 * Builds the Eyeshot scene for a section through an expansion joint between a slab and a wall. The
 * left side is drawn as a slab whose thickness comes from the section nodes, and the right side as
 * a wall sized by the position's wall height and thickness. The mesh, label and dimension
 * overrides add entities through the base builder's AddEntity and AddLabel. The two
 * dimension-offset fields are shared state: each call that draws a row or column of dimensions
 * pushes later ones further out, so call order decides which dimensions end up nearest the
 * concrete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using ElementShapes;
using TelvoZo.Fensanor.Entities;
using Plane = devDept.Geometry.Plane;

namespace TelvoZo.Fensanor.Visualization {
	public class SlabToWallJointSectionSceneBuilder : JointSectionSceneBuilder {
		/// <summary>
		/// When set, the wall is placed on the +Y side of the joint instead of -Y, and the Y
		/// offsets of dimensions and labels follow it.
		/// </summary>
		private bool isMirrored;

		/// <summary>
		/// Accumulated X shift for dimensions placed past the section end; it starts at 0 and grows
		/// by DimensionLineHeight + 10 per column, e.g. 0, 30, 60 with a line height of 20.
		/// </summary>
		private double horizontalDimensionOffset;

		private double lateralDimensionOffset;

		/// <summary>
		/// Accumulated Z shift for dimension rows; it starts at 0 and decreases by
		/// DimensionLineHeight + 10 per row, so each new row sits below the previous one.
		/// </summary>
		private double verticalDimensionOffset;

		private ExpansionJointSection section;

		private SlabToWallPosition position;

		public SlabToWallJointSectionSceneBuilder(SlabToWallPosition projectPosition, ExpansionJointSection expansionJointSection, bool isMirrored)
			: base(projectPosition, expansionJointSection, isMirrored) {
			this.position = projectPosition;
			this.section = expansionJointSection;
			this.isMirrored = isMirrored;
		}

		public override void AddConcreteDimensions(ExpansionJointSide jointSide) {
			// Dimensions are drawn at a face of the joint gap: +Width/2 for the slab, and -Width/2
			// for the wall unless mirrored, where the wall face is at +Width/2 as well.
			double offsetY = section.Width / 2d;
			if (!isMirrored && jointSide == ExpansionJointSide.Right) {
				offsetY = -offsetY;
			}

			if (jointSide == ExpansionJointSide.Left) {
				double thicknessStart = section.StartNode.ThicknessConcreteElementLeft;
				double thicknessEnd = section.EndNode.ThicknessConcreteElementLeft;

				// A quarter turn of the XY plane about X gives a vertical drawing plane whose
				// first axis is still X, so the length runs along X below the thicker slab end,
				// shifted by the current row offset.
				Plane lengthPlane = Plane.XY;
				lengthPlane.Rotate(Math.PI / 2d, Vector3D.AxisX, Point3D.Origin);
				LinearDim lengthDimension = new LinearDim(lengthPlane, new Point2D(0d, 0d), new Point2D(section.Length, 0d), new Point2D(0.5 * section.Length, -DimensionLineHeight), DimensionTextHeight);
				lengthDimension.Translate(0d, offsetY, -Math.Max(thicknessStart, thicknessEnd) + verticalDimensionOffset);
				lengthDimension.TextOverride = ConvertDimensionToString(section.Length);
				lengthDimension.Billboard = !IsOptimizedForPrint;
				lengthDimension.Color = SceneBuilder.ColorDimensionLine;
				lengthDimension.ColorMethod = colorMethodType.byEntity;
				lengthDimension.Selectable = false;
				AddEntity(lengthDimension);

				Plane startPlane = Plane.XY;
				startPlane.Rotate(Math.PI / 2d, Vector3D.AxisX, Point3D.Origin);
				startPlane.Rotate(-4.71238898038469, Vector3D.AxisY, Point3D.Origin);
				// When the dowel connection carries horizontal loads, the start text moves out by
				// a full load arrow length (base plus head) in addition to the usual line height.
				bool hasHorizontalLoads = section.DowelConnection != null && section.DowelConnection.Loads.Any(load => load is HorizontalLoad);
				Point2D startTextPosition = hasHorizontalLoads
					? new Point2D(0.5 * thicknessStart, -DimensionLineHeight - LoadArrowBaseLength - LoadArrowHeadLength)
					: new Point2D(0.5 * thicknessStart, -DimensionLineHeight);
				LinearDim startDimension = new LinearDim(startPlane, new Point2D(0d, 0d), new Point2D(thicknessStart, 0d), startTextPosition, DimensionTextHeight);
				startDimension.Translate(0d, offsetY, 0d);
				startDimension.TextOverride = ConvertDimensionToString(thicknessStart);
				startDimension.Billboard = !IsOptimizedForPrint;
				startDimension.Color = SceneBuilder.ColorDimensionLine;
				startDimension.ColorMethod = colorMethodType.byEntity;
				startDimension.Selectable = false;
				AddEntity(startDimension);

				Plane endPlane = Plane.XY;
				endPlane.Rotate(Math.PI / 2d, Vector3D.AxisX, Point3D.Origin);
				endPlane.Rotate(-Math.PI / 2d, Vector3D.AxisY, Point3D.Origin);
				LinearDim endDimension = new LinearDim(endPlane, new Point2D(0d, 0d), new Point2D(thicknessEnd, 0d), new Point2D(0.5 * thicknessEnd, -DimensionLineHeight), DimensionTextHeight);
				// The end thickness is drawn past the section end, shifted by the current column
				// offset, and is anchored at the slab depth -thicknessEnd.
				endDimension.Translate(section.Length + horizontalDimensionOffset, offsetY, -thicknessEnd);
				endDimension.TextOverride = ConvertDimensionToString(thicknessEnd);
				endDimension.Billboard = !IsOptimizedForPrint;
				endDimension.Color = SceneBuilder.ColorDimensionLine;
				endDimension.ColorMethod = colorMethodType.byEntity;
				endDimension.Selectable = false;
				AddEntity(endDimension);
			} else {
				// Reference Z for the wall side, used in the same form by the mesh, label and
				// spacing code; e.g. JointPosition 100 and MinConcreteThicknessLeft 200 give -200.
				double jointHeight = -position.JointPosition - 0.5 * section.MinConcreteThicknessLeft;

				Plane lengthPlane = Plane.XY;
				lengthPlane.Rotate(Math.PI / 2d, Vector3D.AxisX, Point3D.Origin);
				LinearDim lengthDimension = new LinearDim(lengthPlane, new Point2D(0d, 0d), new Point2D(section.Length, 0d), new Point2D(0.5 * section.Length, -DimensionLineHeight), DimensionTextHeight);
				lengthDimension.Translate(0d, offsetY, jointHeight + verticalDimensionOffset);
				lengthDimension.TextOverride = ConvertDimensionToString(section.Length);
				lengthDimension.Billboard = !IsOptimizedForPrint;
				lengthDimension.Color = SceneBuilder.ColorDimensionLine;
				lengthDimension.ColorMethod = colorMethodType.byEntity;
				lengthDimension.Selectable = false;
				AddEntity(lengthDimension);

				Plane heightPlane = Plane.XY;
				heightPlane.Rotate(-Math.PI / 2d, Vector3D.AxisY, Point3D.Origin);
				heightPlane.Rotate(Math.PI / 2d, Vector3D.AxisZ, Point3D.Origin);
				// Wall height is measured from jointHeight at the section end, shifted by the
				// current column offset.
				LinearDim heightDimension = new LinearDim(heightPlane, new Point2D(0d, 0d), new Point2D(position.WallHeight, 0d), new Point2D(0.5 * position.WallHeight, -DimensionLineHeight), DimensionTextHeight);
				heightDimension.Translate(section.Length + horizontalDimensionOffset, offsetY, jointHeight);
				heightDimension.TextOverride = ConvertDimensionToString(position.WallHeight);
				heightDimension.Billboard = !IsOptimizedForPrint;
				heightDimension.Color = SceneBuilder.ColorDimensionLine;
				heightDimension.ColorMethod = colorMethodType.byEntity;
				heightDimension.Selectable = false;
				AddEntity(heightDimension);

				Plane thicknessPlane = Plane.XY;
				thicknessPlane.Rotate(Math.PI / 2d, Vector3D.AxisX, Point3D.Origin);
				thicknessPlane.Rotate(Math.PI / 2d, Vector3D.AxisZ, Point3D.Origin);
				// The extra quarter turn about Z turns the plane's first axis onto Y, so this
				// dimension measures the wall thickness across the section at its end.
				LinearDim thicknessDimension = new LinearDim(thicknessPlane, new Point2D(0d, 0d), new Point2D(position.WallThickness, 0d), new Point2D(0.5 * position.WallThickness, -DimensionLineHeight), DimensionTextHeight);
				thicknessDimension.Translate(section.Length, offsetY, jointHeight + verticalDimensionOffset);
				thicknessDimension.TextOverride = ConvertDimensionToString(position.WallThickness);
				thicknessDimension.Billboard = !IsOptimizedForPrint;
				thicknessDimension.Color = SceneBuilder.ColorDimensionLine;
				thicknessDimension.ColorMethod = colorMethodType.byEntity;
				thicknessDimension.Selectable = false;
				AddEntity(thicknessDimension);
			}

			// Both offsets advance once per call whichever side was drawn, so a second call stacks
			// its dimensions outside those of the first.
			verticalDimensionOffset += -DimensionLineHeight - 10d;
			horizontalDimensionOffset += DimensionLineHeight + 10d;
		}

		public override void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent) {
			// The mesh is sized from the joint's first section rather than from this builder's
			// section field.
			ExpansionJointSection firstSection = position.ExpansionJoint.Sections.First();
			Mesh mesh;

			if (jointSide == ExpansionJointSide.Left) {
				ProfileMeshBuilder slabBuilder = new ProfileMeshBuilder();
				slabBuilder.SetWidth(firstSection.Length);
				slabBuilder.SetHeight(GetConcreteDepth(jointSide));
				slabBuilder.SetDepth(firstSection.StartNode.ThicknessConcreteElementLeft);
				slabBuilder.SetHasCutout(false);
				slabBuilder.SetIsOpen(false);
				slabBuilder.SetHasFillet(false);
				slabBuilder.SetIsCapped(true);
				mesh = (Mesh) slabBuilder.BuildMesh();
				// Shifts the slab by half of each extent and by Width/2 in Y, so it sits beside
				// the +Y face of the joint gap and below Z 0, matching the dimensions drawn at
				// -thickness.
				mesh.Translate(slabBuilder.GetWidth() / 2d, slabBuilder.GetHeight() / 2d + firstSection.Width / 2d, -slabBuilder.GetDepth() / 2d);
			} else {
				ProfileMeshBuilder wallBuilder = new ProfileMeshBuilder();
				wallBuilder.SetWidth(firstSection.Length);
				wallBuilder.SetHeight(position.WallThickness);
				wallBuilder.SetDepth(position.WallHeight);
				wallBuilder.SetHasCutout(false);
				wallBuilder.SetIsOpen(false);
				wallBuilder.SetHasFillet(false);
				wallBuilder.SetIsCapped(false);
				mesh = (Mesh) wallBuilder.BuildMesh();
				// The wall goes beside the -Y face of the gap and is raised by half its height
				// above the joint reference Z used by the dimensions.
				mesh.Translate(wallBuilder.GetWidth() / 2d, -wallBuilder.GetHeight() / 2d - firstSection.Width / 2d, wallBuilder.GetDepth() / 2d - position.JointPosition - 0.5 * firstSection.MinConcreteThicknessLeft);
				if (isMirrored) {
					// A half turn about a vertical axis through the middle of the length keeps the
					// X range and moves the wall to the +Y side.
					mesh.Rotate(Math.PI, Vector3D.AxisZ, new Point3D(wallBuilder.GetWidth() / 2d, 0d, 0d));
				}
			}

			// Print output uses flat entity colours; on screen, the matching material is
			// registered first and then applied by id with cubic mapping.
			if (IsOptimizedForPrint) {
				mesh.Color = isTransparent ? SceneBuilder.ColorConcreteTransparent : SceneBuilder.ColorConcrete;
				mesh.ColorMethod = colorMethodType.byEntity;
			} else if (isTransparent) {
				if (jointSide == ExpansionJointSide.Left) {
					AddTransparentLeftConcreteMaterial();
					mesh.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1d, 1d);
				} else {
					AddTransparentRightConcreteMaterial();
					mesh.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1d, 1d);
				}
			} else {
				if (jointSide == ExpansionJointSide.Left) {
					AddLeftConcreteMaterial();
					mesh.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cubic, 1d, 1d);
				} else {
					AddRightConcreteMaterial();
					mesh.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cubic, 1d, 1d);
				}
			}

			mesh.Selectable = false;
			AddEntity(mesh);
		}

		public override void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText) {
			Point3D labelPosition;
			if (jointSide == ExpansionJointSide.Left) {
				labelPosition = new Point3D(section.Length / 2d, SceneBuilder.UnboundedConcreteEdgeDistance / 2d, 0d);
			} else {
				// The wall label sits at mid-length, at half the wall thickness on the wall's
				// side, and at WallHeight above the joint reference Z.
				labelPosition = new Point3D(section.Length / 2d, (isMirrored ? 1 : -1) * position.WallThickness / 2d, position.WallHeight - position.JointPosition - 0.5 * section.MinConcreteThicknessLeft);
			}

			LeaderAndText label = new LeaderAndText(labelPosition, labelText, SceneBuilder.FontConcreteElementLabel, SceneBuilder.FontColorConcreteElementLabel, 0, 20);
			label.FillColor = SceneBuilder.FillColorConcreteElementLabel;
			AddLabel(label);
		}

		public override void AddDowelElementSpacings(ExpansionJointSide jointSide, bool includeVerticalLoadDowels, bool includeHorizontalLoadDowels) {
			// Without a selected element result no spacing dimensions are drawn and neither offset
			// advances.
			IElementResult elementResult = GetSelectedElementResult(position, section);
			if (elementResult == null) {
				return;
			}

			IList<double> positionsX = GetDistinctElementPositionsX(elementResult, includeVerticalLoadDowels, includeHorizontalLoadDowels);
			// Appending the section length closes the chain, because spacings are differences
			// between consecutive positions starting from 0; e.g. positions 100 and 300 with
			// length 500 give spacings 100, 200 and 200.
			positionsX.Add(section.Length);

			IList<double> positionsY = GetDistinctElementPositionsY(elementResult, includeVerticalLoadDowels, includeHorizontalLoadDowels);
			if (jointSide == ExpansionJointSide.Left) {
				positionsY.Add(Math.Max(section.StartNode.ThicknessConcreteElementLeft, section.EndNode.ThicknessConcreteElementLeft));
			} else {
				// On the wall side each position is raised by WallHeight plus the joint reference
				// Z (e.g. 1000 - 200 = 800), and the chain is then closed at WallHeight.
				for (int i = 0; i < positionsY.Count; i++) {
					positionsY[i] = positionsY[i] + position.WallHeight - position.JointPosition - 0.5 * section.MinConcreteThicknessLeft;
				}
				positionsY.Add(position.WallHeight);
			}

			double offsetY = section.Width / 2d;
			if (!isMirrored && jointSide == ExpansionJointSide.Right) {
				offsetY = -offsetY;
			}

			// Each X spacing starts at the previous position on the current row; the row offset
			// advances once after the whole chain.
			double previous = 0d;
			Plane plane = Plane.XY;
			plane.Rotate(Math.PI / 2d, Vector3D.AxisX, Point3D.Origin);
			foreach (double positionX in positionsX) {
				double spacing = positionX - previous;
				LinearDim dimension = new LinearDim(plane, new Point2D(0d, 0d), new Point2D(spacing, 0d), new Point2D(0.5 * spacing, -DimensionLineHeight), DimensionTextHeight);
				if (jointSide == ExpansionJointSide.Left) {
					dimension.Translate(previous, offsetY, -Math.Max(section.StartNode.ThicknessConcreteElementLeft, section.EndNode.ThicknessConcreteElementLeft) + verticalDimensionOffset);
				} else {
					dimension.Translate(previous, offsetY, -position.JointPosition - section.MinConcreteThicknessLeft / 2d + verticalDimensionOffset);
				}
				dimension.TextOverride = ConvertDimensionToString(spacing);
				dimension.Billboard = !IsOptimizedForPrint;
				dimension.Color = SceneBuilder.ColorDimensionLine;
				dimension.ColorMethod = colorMethodType.byEntity;
				AddEntity(dimension);
				previous = positionX;
			}
			verticalDimensionOffset += -DimensionLineHeight - 10d;

			previous = 0d;
			plane = Plane.XY;
			plane.Rotate(Math.PI / 2d, Vector3D.AxisX, Point3D.Origin);
			plane.Rotate(-Math.PI / 2d, Vector3D.AxisY, Point3D.Origin);
			foreach (double positionY in positionsY) {
				double spacing = positionY - previous;
				LinearDim dimension = new LinearDim(plane, new Point2D(0d, 0d), new Point2D(spacing, 0d), new Point2D(0.5 * spacing, -DimensionLineHeight), DimensionTextHeight);
				if (jointSide == ExpansionJointSide.Left) {
					// The Z of -previous - spacing equals -positionY, so each slab spacing is
					// anchored at the negated position of its end.
					dimension.Translate(section.Length + horizontalDimensionOffset, offsetY, -previous - spacing);
				} else {
					// The anchor is WallHeight + jointHeight - positionY, so the appended
					// WallHeight entry lands at jointHeight and the shifted dowel positions return
					// to their negated original values.
					dimension.Translate(section.Length + horizontalDimensionOffset, offsetY, position.WallHeight - position.JointPosition - 0.5 * section.MinConcreteThicknessLeft - previous - spacing);
				}
				dimension.TextOverride = ConvertDimensionToString(spacing);
				dimension.Billboard = !IsOptimizedForPrint;
				dimension.Color = SceneBuilder.ColorDimensionLine;
				dimension.ColorMethod = colorMethodType.byEntity;
				dimension.Selectable = false;
				AddEntity(dimension);
				previous = positionY;
			}
			horizontalDimensionOffset += DimensionLineHeight + 10d;
		}

		public override void AddExpansionJointDimensions() {
			// Dimensions the joint gap across Y from +Width/2 to -Width/2 at the joint reference Z
			// on the current row, without advancing either offset.
			Plane plane = Plane.XY;
			plane.Rotate(Math.PI / 2d, Vector3D.AxisX, Point3D.Origin);
			plane.Rotate(-Math.PI / 2d, Vector3D.AxisZ, Point3D.Origin);
			Point2D firstPoint = new Point2D(section.Width / 2d, 0d);
			Point2D secondPoint = new Point2D(-section.Width / 2d, 0d);
			Point2D textPosition = new Point2D(0.5 * section.Width, -DimensionLineHeight);
			LinearDim dimension = new LinearDim(plane, firstPoint, secondPoint, textPosition, DimensionTextHeight);
			dimension.Translate(0d, 0d, -position.JointPosition - section.MinConcreteThicknessLeft / 2d + verticalDimensionOffset);
			dimension.TextOverride = ConvertDimensionToString(section.Width);
			dimension.Billboard = !IsOptimizedForPrint;
			dimension.Color = SceneBuilder.ColorDimensionLine;
			dimension.ColorMethod = colorMethodType.byEntity;
			dimension.Selectable = false;
			AddEntity(dimension);
		}
	}
}
