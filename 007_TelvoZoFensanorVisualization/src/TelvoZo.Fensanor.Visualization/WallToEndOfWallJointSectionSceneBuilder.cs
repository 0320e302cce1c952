/*
 * Builds the Eyeshot scene for a wall-to-end-of-wall joint section. It draws one concrete block
 * per joint side with a wavy far edge, applies materials or a print colour, and adds labels and
 * chained linear dimensions for length, thicknesses, joint width, horizontal offset, minimum joint
 * thickness and dowel spacings. Concrete is modelled in a local frame with the length along X and
 * the depth along Y, then rotated so the length runs along world Z and the thickness along world
 * X. The fields x and yRight are running offsets that each dimension method advances after
 * drawing, so the order of calls decides which row of dimensions lands further out. The right side
 * of a non-stub is placed at negative Y and shifted by the position's HorizontalOffset; stubs keep
 * both sides on the positive-Y placement.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using TelvoZo.Fensanor.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Visualization
{
    /// <summary>
    /// Scene builder for wall to end of wall joint sections
    /// </summary>
    public class WallToEndOfWallJointSectionSceneBuilder : JointSectionSceneBuilder
    {
        /// <summary>
        /// Horizontal dimension offset
        /// </summary>
        private double x;

        /// <summary>
        /// Height of upper dimension line for left side
        /// </summary>
        private double yLeft;

        /// <summary>
        /// Height of upper dimension lines
        /// </summary>
        private double yRight;

        /// <summary>
        /// True, if element is stub shaped
        /// </summary>
        private bool isStub;

        /// <summary>
        /// Expansion joint section
        /// </summary>
        private ExpansionJointSection expansionJointSection;

        /// <summary>
        /// Wall to end of wall position
        /// </summary>
        private WallToEndOfWallPosition position;

        /// <summary>
        /// Keeps its own references to the position, section and stub flag for the overrides below;
        /// the base constructor receives the same three values.
        /// </summary>
        public WallToEndOfWallJointSectionSceneBuilder(WallToEndOfWallPosition projectPosition, ExpansionJointSection expansionJointSection, bool isStub)
            : base(projectPosition, expansionJointSection, isStub)
        {
            this.position = projectPosition;
            this.expansionJointSection = expansionJointSection;
            this.isStub = isStub;
        }

        /// <summary>
        /// Adds concrete dimensions for given expansion joint side.
        /// </summary>
        /// <param name="jointSide">Side of the expansion joint section to add dimensions for.</param>
        public override void AddConcreteDimensions(ExpansionJointSide jointSide)
        {
            // Start and end node thicknesses can differ, so the element may taper and each end
            // gets its own thickness dimension.
            double startThickness = jointSide == ExpansionJointSide.Left
                ? expansionJointSection.StartNode.ThicknessConcreteElementLeft
                : expansionJointSection.StartNode.ThicknessConcreteElementRight;

            double endThickness = jointSide == ExpansionJointSide.Left
                ? expansionJointSection.EndNode.ThicknessConcreteElementLeft
                : expansionJointSection.EndNode.ThicknessConcreteElementRight;

            double length = expansionJointSection.Length;

            // Dimensions sit on the joint face, half the joint width from the centre line: at +Y
            // for the left side and for stubs, and at -Y for the right side of a non-stub.
            double offset = expansionJointSection.Width / 2;

            if (!isStub && jointSide == ExpansionJointSide.Right)
                offset = -offset;

            LinearDim linearDim;

            // Add length dimension
            {
                // Rotating XY by -90° about Y and then 90° about Z maps plane X to world Z and
                // plane Y to world -X. The dimension therefore runs along the section length, and
                // the negative offset-line height puts its line on the +X side.
                Plane plane = Plane.XY;
                plane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                Point2D start = new Point2D(0, 0);
                Point2D end = new Point2D(length, 0);
                Point2D offsetLine = new Point2D(0.5 * length, -DimensionLineHeight);

                linearDim = new LinearDim(plane, start, end, offsetLine, DimensionTextHeight);

                // Pushes the length dimension past the thicker end along X, plus the accumulated
                // row offset x; for example, start 200, end 250 and x 0 place it at X 250.
                linearDim.Translate(Math.Max(startThickness, endThickness) + this.x, offset, 0);

                // The shown text comes from ConvertDimensionToString rather than from the measured
                // value, so the caller's converter decides the format.
                linearDim.TextOverride = ConvertDimensionToString.Invoke(length);

                // Outside print mode the dimension turns to face the camera; for print it stays in
                // its plane.
                linearDim.Billboard = IsOptimizedForPrint == false;

                linearDim.Color = SceneBuilder.ColorDimensionLine;
                // With byEntity, the Color set above is the one used for drawing.
                linearDim.ColorMethod = colorMethodType.byEntity;

                linearDim.Selectable = false;

                AddEntity(linearDim);
            }

            // Add concrete element thickness dimension at the start
            {
                Plane plane = Plane.XY;
                // Rotating XY by 90° about X maps plane Y to world Z, so the thickness is measured
                // along world X, the direction the concrete thickness takes after its rotation.
                plane.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);

                Point2D start = new Point2D(0, 0);
                Point2D end = new Point2D(startThickness, 0);
                Point2D offsetLine = new Point2D(0.5 * startThickness, -DimensionLineHeight);

                linearDim = new LinearDim(plane, start, end, offsetLine, DimensionTextHeight);

                // Sits at Z = -yRight, behind the start face by the current vertical row offset;
                // the negative offset-line height moves it further before the start.
                linearDim.Translate(0, offset, -this.yRight);

                linearDim.TextOverride = ConvertDimensionToString.Invoke(startThickness);

                linearDim.Billboard = IsOptimizedForPrint == false;

                linearDim.Color = SceneBuilder.ColorDimensionLine;
                linearDim.ColorMethod = colorMethodType.byEntity;

                linearDim.Selectable = false;

                AddEntity(linearDim);
            }

            // Add concrete element thickness dimension at the end
            {
                Plane plane = Plane.XY;
                plane.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);

                Point2D start = new Point2D(0, 0);
                Point2D end = new Point2D(endThickness, 0);
                // A positive offset-line height puts this line beyond the end face, mirroring the
                // start dimension.
                Point2D offsetLine = new Point2D(0.5 * endThickness, DimensionLineHeight);

                linearDim = new LinearDim(plane, start, end, offsetLine, DimensionTextHeight);

                // Z = length is the end face of the section.
                linearDim.Translate(0, offset, length);

                linearDim.TextOverride = ConvertDimensionToString.Invoke(endThickness);

                linearDim.Billboard = IsOptimizedForPrint == false;

                linearDim.Color = SceneBuilder.ColorDimensionLine;
                linearDim.ColorMethod = colorMethodType.byEntity;

                linearDim.Selectable = false;

                AddEntity(linearDim);
            }

            // Advances the horizontal row offset so the next set of dimensions along the length
            // sits DimensionLineHeight + 10 further out in X.
            this.x += DimensionLineHeight + 10d;
        }

        /// <summary>
        /// Adds concrete element of the expansion joint section with respect to given expansion joint side
        /// </summary>
        /// <param name="jointSide">Side of the expansion joint section to be displayed, left or right</param>
        /// <param name="isTransparent"></param>
        public override void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent)
        {
            // top and bottom are closed outlines with the same points in the same order, top at Z
            // 0 and bottom at the concrete thickness; CreatePolyhedron joins them into one solid.
            List<Point3D> top = new List<Point3D>();
            List<Point3D> bottom = new List<Point3D>();

            #region Concrete element polyhedron

            // Concrete element polyhedron
            {
                // This depth is the element's extent in Y away from the joint, not its thickness.
                double concreteElementDepth = GetConcreteDepth(jointSide);

                if (jointSide == ExpansionJointSide.Right && !isStub)
                {
                    // Negating sends the right element of a non-stub to negative Y, onto the other
                    // side of the joint.
                    concreteElementDepth *= -1;
                }

                // The wave runs back from (Length, depth) to (0, depth) and forms the far edge,
                // with one wave per started 500 of length; for example, a length of 1200 gives
                // ceil(2.4) = 3 waves.
                IList<Point2d> wavePath = GetSineWavePath(new Point2d(expansionJointSection.Length, concreteElementDepth), new Point2d(0, concreteElementDepth), System.Convert.ToInt32(System.Math.Ceiling(expansionJointSection.Length / 500.0)),20, 10);

                // Outline order: the joint edge from X 0 to Length at Y 0, then the wave back
                // towards X 0.
                top.Add(new Point3D(0, 0, 0));

                top.Add(new Point3D(expansionJointSection.Length, 0, 0));

                top.AddRange(wavePath.Select(a => new Point3D(a.X, a.Y, 0)));

                // Add start cap
                top.Add(top[0]);

                double startDepth = jointSide == ExpansionJointSide.Left
                    ? expansionJointSection.StartNode.ThicknessConcreteElementLeft
                    : expansionJointSection.StartNode.ThicknessConcreteElementRight;

                double endDepth = jointSide == ExpansionJointSide.Left
                    ? expansionJointSection.EndNode.ThicknessConcreteElementLeft
                    : expansionJointSection.EndNode.ThicknessConcreteElementRight;

                // The bottom corners sit at the node thicknesses, so the underside slopes linearly
                // from start to end.
                bottom.Add(new Point3D(0, 0, -startDepth));

                bottom.Add(new Point3D(expansionJointSection.Length, 0, -endDepth));

                // slope is the change of Z per unit of X. With start 200, end 300 and Length 1000
                // it is -0.1, so a wave point at X 500 gets Z -250 and X 1000 reaches -300 =
                // -endDepth.
                double slope = -(endDepth - startDepth) / expansionJointSection.Length;

                // Wave points reuse the top X and Y and take Z from the sloped line, so every top
                // vertex has a matching bottom vertex.
                bottom.AddRange(wavePath.Select(a =>
                    new Point3D(a.X, a.Y, -startDepth + slope * a.X)));

                // Add start cap
                bottom.Add(bottom[0]);
            }

            #endregion

            #region Add expansion joint part

            {
                Mesh polyhedron = CreatePolyhedron(top, bottom);

                polyhedron.Selectable = false;

                // Print mode overrides both the transparency flag and the side materials with one
                // flat transparent concrete colour.
                if (IsOptimizedForPrint)
                {
                    polyhedron.Color = SceneBuilder.ColorConcreteTransparent;
                    polyhedron.ColorMethod = colorMethodType.byEntity;
                }
                else if (isTransparent)
                {
                    // Each side first adds its material and then applies it by id with cubic
                    // texture mapping; the left and right sides use separate material ids.
                    if (jointSide == ExpansionJointSide.Left) {
                        AddTransparentLeftConcreteMaterial();
                        polyhedron.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                    } else
                    {
                        AddTransparentRightConcreteMaterial();
                        polyhedron.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                    }
                }
                else if (jointSide == ExpansionJointSide.Left) {
                    this.AddLeftConcreteMaterial();
                    polyhedron.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                } else
                {
                    AddRightConcreteMaterial();
                    polyhedron.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }

                // Left and stub elements move to +Width/2 in Y. The right element of a non-stub
                // moves to -Width/2 and by HorizontalOffset along local Z, which the rotation
                // below turns into world X = -HorizontalOffset.
                if (isStub || jointSide == ExpansionJointSide.Left)
                {
                    polyhedron.Translate(0, expansionJointSection.Width / 2d, 0);
                }
                else
                {
                    polyhedron.Translate(0, -expansionJointSection.Width / 2d, this.position.HorizontalOffset);
                }

                // Rotating -90° about Y maps local (x, y, z) to world (-z, y, x). The length goes
                // to world Z, and the negative local Z of the underside becomes positive world X
                // thickness.
                polyhedron.Rotate(-Math.PI / 2, Vector3D.AxisY);

                AddEntity(polyhedron);
            }
            #endregion
        }

        /// <summary>
        /// Adds the concrete joint part label to the concrete element part for the given expansion join side.
        /// </summary>
        /// <param name="jointSide">Side of the expansion joint section to add concrete element label for.</param>
        /// <param name="labelText">Label text.</param>
        public override void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText)
        {
            Point3D position;

            // The label points half the unbounded edge distance into the element on its side, at
            // mid-length; for the right side of a non-stub it also moves to X = -HorizontalOffset
            // to follow the shifted block.
            if (isStub || jointSide == ExpansionJointSide.Left)
            {
                position = new Point3D(0, SceneBuilder.UnboundedConcreteEdgeDistance / 2d, expansionJointSection.Length / 2d);
            }
            else
            {
                position = new Point3D(-this.position.HorizontalOffset, -SceneBuilder.UnboundedConcreteEdgeDistance / 2d, expansionJointSection.Length / 2d);
            }

            // Add concrete element label
            LeaderAndText label = new LeaderAndText(position,
                labelText,
                SceneBuilder.FontConcreteElementLabel,
                SceneBuilder.FontColorConcreteElementLabel,
                -20,
                0);

            label.FillColor = SceneBuilder.FillColorConcreteElementLabel;

            AddLabel(label);
        }

        /// <summary>
        /// Adds dowel element spacing dimensions in x and y direction for the selected load dowel element types.
        /// </summary>
        /// <param name="jointSide">Expansion joint side.</param>
        /// <param name="includeVerticalLoadDowels">True to include vertical load dowels otherwise False.</param>
        /// <param name="includeHorizontalLoadDowels">True to include horizontal load dowels otherwise False.</param>
        public override void AddDowelElementSpacings(ExpansionJointSide jointSide, bool includeVerticalLoadDowels, bool includeHorizontalLoadDowels)
        {
            // Without a selected element result nothing is drawn, and x and yRight keep their
            // values.
            IElementResult elementResult = GetSelectedElementResult(this.position, expansionJointSection);
            
            if (elementResult == null)
                return;

            IList<double> positionsX = GetDistinctElementPositionsX(elementResult, includeVerticalLoadDowels, includeHorizontalLoadDowels);
            // Appending Length lets the last chained dimension run from the final dowel to the end
            // face.
            positionsX.Add(expansionJointSection.Length);

            IList<double> positionsY = GetDistinctElementPositionsY(elementResult, includeVerticalLoadDowels, includeHorizontalLoadDowels);

            if (jointSide == ExpansionJointSide.Left)
            {
                // The depth chain on the left closes at the maximum left concrete thickness.
                positionsY.Add(expansionJointSection.MaxConcreteThicknessLeft);
            }
            else
            {
                // Mirror positions for the right side
                for (int i = 0; i < positionsY.Count; i++) {
                    // Each value becomes MaxConcreteThicknessRight - y - HorizontalOffset,
                    // measured from the opposite face; for example, max 300, y 100 and offset 20
                    // give 180. GetDowelElementBlockTransformation uses the same offset expression
                    // for right stub blocks.
                    double mirrorOffset = -expansionJointSection.MaxConcreteThicknessRight + 2d * positionsY[i] + this.position.HorizontalOffset;

                    positionsY[i] = positionsY[i] - mirrorOffset;
                }

                positionsY.Add(expansionJointSection.MaxConcreteThicknessRight);
            }

            // Same side placement as in AddConcreteDimensions.
            double offset = expansionJointSection.Width / 2d;

            if (!isStub && jointSide == ExpansionJointSide.Right)
                offset = -offset;

            // Same plane as the length dimension, so each spacing runs along world Z.
            Plane plane = Plane.XY;
            plane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

            // offsetX holds the previous point of the chain; each dimension spans from it to the
            // current position.
            double offsetX = 0;

            foreach (var current in positionsX)
            {
                double distance = current - offsetX;

                // Gaps below 0.001 are skipped without moving offsetX, which drops zero-length
                // dimensions such as a dowel at 0 or a position already equal to Length.
                if (distance < 0.001)
                    continue;

                Point2D start = new Point2D(0, 0);
                Point2D end = new Point2D(distance, 0);
                Point2D offsetLine = new Point2D(0.5 * distance, -DimensionLineHeight);

                LinearDim linearDim = new LinearDim(plane, start, end, offsetLine, DimensionTextHeight);

                if (jointSide == ExpansionJointSide.Left)
                {
                    // Placed beyond the side's maximum thickness plus x, starting at the gap's Z;
                    // for example, positions 250 and 750 with Length 1000 give dimensions 250, 500
                    // and 250 at Z 0, 250 and 750.
                    linearDim.Translate(expansionJointSection.MaxConcreteThicknessLeft + this.x, offset, offsetX);
                }
                else
                {
                    linearDim.Translate(expansionJointSection.MaxConcreteThicknessRight + this.x, offset, offsetX);
                }

                linearDim.TextOverride = ConvertDimensionToString.Invoke(distance);

                linearDim.Billboard = IsOptimizedForPrint == false;

                linearDim.Color = SceneBuilder.ColorDimensionLine;
                linearDim.ColorMethod = colorMethodType.byEntity;

                AddEntity(linearDim);

                offsetX = current;
            }


            // Moves the next horizontal dimension row outward.
            this.x += DimensionLineHeight + 10d;

            #region Vertical depth direction

            // Dowel element spacings in vertical depth

            Plane plane2 = Plane.XY;

            // plane2 maps plane X to world X, so the depth spacings run along the thickness
            // direction.
            plane2.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);

            double offsetY = 0;

            // This loop has no small-gap check, so every value, including a repeated one, produces
            // a dimension.
            foreach (var current in positionsY)
            {
                double distance = current - offsetY;

                Point2D start = new Point2D(0, 0);
                Point2D end = new Point2D(distance, 0);
                Point2D offsetLine = new Point2D(0.5 * distance, -DimensionLineHeight);

                LinearDim linearDim = new LinearDim(plane2, start, end, offsetLine, DimensionTextHeight);

                // Each dimension spans X offsetY to current at Z = yRight.
                linearDim.Translate(offsetY, offset, this.yRight);

                linearDim.TextOverride = ConvertDimensionToString.Invoke(distance);

                linearDim.Billboard = IsOptimizedForPrint == false;
                linearDim.Color = SceneBuilder.ColorDimensionLine;
                linearDim.ColorMethod = colorMethodType.byEntity;

                linearDim.Selectable = false;

                AddEntity(linearDim);

                offsetY = current;
            }

            // Moves the next vertical dimension row further along Z.
            this.yRight += DimensionLineHeight + 10d;
            
            #endregion
        }


        /// <summary>
        /// Adds expansion joint dimensions.
        /// </summary>
        public override void AddExpansionJointDimensions()
        {
            // HorizontalOffset shifts the right element to world X = -HorizontalOffset, so its
            // sign decides which face lies further out in X.
            double stemWidth = this.position.HorizontalOffset;

            LinearDim linearDim;

            // Add joint width dimension
            {
                Plane plane = Plane.XY;
                // Rotating 90° about Z maps plane X to world Y, so the dimension crosses the joint
                // from +Width/2 to -Width/2.
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                Point2D start = new Point2D(expansionJointSection.Width / 2d, 0);
                Point2D end = new Point2D(-expansionJointSection.Width / 2d, 0);
                Point2D offsetLine = new Point2D(0.5 * expansionJointSection.Width, -DimensionLineHeight);

                linearDim = new LinearDim(plane, start, end, offsetLine, DimensionTextHeight);

                // Placed past the thicker start thickness plus x. A negative offset moves the
                // right element further out in +X, so its magnitude is added; for example,
                // thicknesses 200 and 250 with offset -40 and x 0 give X 290.
                linearDim.Translate(
                    Math.Max(expansionJointSection.StartNode.ThicknessConcreteElementLeft,
                        expansionJointSection.StartNode.ThicknessConcreteElementRight) +
                    Math.Abs(Math.Min(stemWidth, 0)) + this.x, 0, 0);

                linearDim.TextOverride = ConvertDimensionToString.Invoke(expansionJointSection.Width);

                linearDim.Billboard = IsOptimizedForPrint == false;

                linearDim.Color = SceneBuilder.ColorDimensionLine;

                linearDim.ColorMethod = colorMethodType.byEntity;

                linearDim.Selectable = false;

                AddEntity(linearDim);
            }

            // Add horizontal offset dimension
            if (stemWidth != 0)
            {
                // Drawn only for a non-zero offset, in the world XY plane.
                Plane plane = Plane.XY;

                // The span runs between 0 and the offset, whatever its sign.
                Point2D start1 = new Point2D(Math.Max(stemWidth, 0), 0);
                Point2D end1 = new Point2D(Math.Min(stemWidth, 0), 0);
                Point2D offsetLine = new Point2D(-Math.Abs(stemWidth), -DimensionLineHeight);

                linearDim = new LinearDim(plane, start1, end1, offsetLine, DimensionTextHeight);

                // Translating by -offset puts the span between the two faces: offset 30 gives X
                // -30 to 0, and offset -30 gives X 0 to 30. The Y shift places it beyond the
                // unbounded edge distance by one text height.
                linearDim.Translate(-stemWidth, -SceneBuilder.UnboundedConcreteEdgeDistance - DimensionTextHeight, 0);

                // The text shows the magnitude only; the sign affects just the placement.
                linearDim.TextOverride = ConvertDimensionToString.Invoke(Math.Abs(stemWidth));
              
                linearDim.Billboard = IsOptimizedForPrint == false;

                linearDim.Color = SceneBuilder.ColorDimensionLine;

                linearDim.ColorMethod = colorMethodType.byEntity;

                linearDim.Selectable = false;

                AddEntity(linearDim);
            }

            // Add minimum joint thickness dimension
            {
                // The section computes this value for the current horizontal offset.
                double minimumJointThickness = expansionJointSection.GetMinimumJointThickness(stemWidth);

                Plane plane = Plane.XY;

                Point2D start = new Point2D(0, 0);
                Point2D end = new Point2D(minimumJointThickness, 0);
                Point2D offsetLine = new Point2D(0.5 * minimumJointThickness, -DimensionLineHeight);

                linearDim = new LinearDim(plane, start, end, offsetLine, DimensionTextHeight);

                // Starts at the face that lies further out: X = |offset| when the offset is
                // negative, otherwise X 0.
                linearDim.Translate(
                    stemWidth < 0 ? -stemWidth : 0, -SceneBuilder.UnboundedConcreteEdgeDistance - DimensionTextHeight, 0);

                linearDim.TextOverride = ConvertDimensionToString.Invoke(minimumJointThickness);

                linearDim.Billboard = IsOptimizedForPrint == false;

                linearDim.Color = SceneBuilder.ColorDimensionLine;

                linearDim.ColorMethod = colorMethodType.byEntity;

                linearDim.Selectable = false;

                AddEntity(linearDim);
            }
        }

        /// <summary>
        /// Empty override, so no horizontal load dowels are drawn for this section; the horizontal
        /// load reinforcement and label overrides below are empty as well.
        /// </summary>
        public override void AddHorizontalLoadDowelElements(ExpansionJointSide jointSide)
        {
        }

        /// <summary>
        /// Adds the horizontal load dowel reinforcements.
        /// </summary>
        /// <param name="jointSide">Side of the expansion joint section.</param>
        /// <param name="reinforcementResultType">Reinforcement result type.</param>
        public override void AddHorizontalLoadReinforcement(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType)
        {
        }

        /// <summary>
        /// Adds edge tank reinforcement labels for the horizontal. 
        /// </summary>
        public override void AddHorizontalLoadReinforcementLabels(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType)
        {
        }

        /// <summary>
        /// Only the right side of a stub changes: the base transformation is multiplied by a Y
        /// translation of -MaxConcreteThicknessRight + 2·y + HorizontalOffset. For example, max
        /// 300, y 100 and offset 0 give -100; all other cases return the base transformation
        /// unchanged.
        /// </summary>
        protected override Transformation GetDowelElementBlockTransformation(ExpansionJointSide jointSide, ElementPosition elementPosition)
        {
            Transformation blockTransformation = base.GetDowelElementBlockTransformation(jointSide, elementPosition);

            if (jointSide == ExpansionJointSide.Right && isStub)
            {
                double offset = -expansionJointSection.MaxConcreteThicknessRight + 2 * elementPosition.Y + this.position.HorizontalOffset;
                blockTransformation = blockTransformation * new Translation(0, offset, 0);
            }

            return blockTransformation;
        }
    }
}
