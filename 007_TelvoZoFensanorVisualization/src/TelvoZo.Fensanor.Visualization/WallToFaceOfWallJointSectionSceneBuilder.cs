/*
 * Builds the Eyeshot entities for a cross-section where an expansion joint meets the face of a
 * wall. The left side is the concrete element and the right side is the wall, each with its own
 * linear dimensions, labels and dowel spacings. The base builder gets the same position, section
 * and side flag, and this class overrides its drawing steps for this layout. The right side sits
 * on the +Y side of the joint when _isWallRight is true; otherwise it is mirrored to −Y and
 * shifted along X by the joint position. The dimension methods share two running offsets that grow
 * by DimensionLineHeight + 10 after each row, so the order of calls decides how far out each row
 * is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using torronia.Toolkit.Geometry;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Visualization
{
    public class WallToFaceOfWallJointSectionSceneBuilder : JointSectionSceneBuilder
    {
        /// <summary>
        /// Running X offset for rows measured along the section length. AddConcreteDimensions and
        /// AddDowelElementSpacings add to it after each row, so later rows sit further out instead
        /// of overlapping. It is never reset in this class.
        /// </summary>
        double _concreteDimensionLowerLayerHeight;
        double _concreteDimensionUpperLayerHeight;
        /// <summary>
        /// Running Z offset for rows measured across the thickness. The thickness and wall-length
        /// rows use it negatively and the dowel spacing rows use it positively; it grows after each
        /// row.
        /// </summary>
        double _concreteSpacingsDimensionUpperLayerHeight;
        /// <summary>
        /// True when the wall lies on the +Y side of the joint; false mirrors all right-side
        /// geometry and dimensions to the −Y side.
        /// </summary>
        bool _isWallRight;
        ExpansionJointSection _expansionJointSection;
        WallToFaceOfWallPosition _wallToFaceOfWall;

        /// <summary>
        /// Keeps the typed position for its wall fields (WallThickness, WallLength, JointPosition);
        /// the same three arguments also go to the base builder.
        /// </summary>
        public WallToFaceOfWallJointSectionSceneBuilder(WallToFaceOfWallPosition projectPosition, ExpansionJointSection expansionJointSection, bool isWallRight)
            : base(projectPosition, expansionJointSection, isWallRight)
        {
            _wallToFaceOfWall = projectPosition;
            _expansionJointSection = expansionJointSection;
            _isWallRight = isWallRight;
        }

        public override void AddConcreteDimensions(ExpansionJointSide jointSide)
        {
            double dimMeasureStart;
            double dimMeasureEnd;
            double dimOffsetY;
            Plane dimPlane;
            Point2D dimStartOffset;
            Point2D dimEndOffset;
            Point2D dimMidPointOffset;
            LinearDim currentDim;

            if (jointSide == ExpansionJointSide.Left)
            {
                // The left side dimensions the concrete element's thickness at both nodes, which
                // may differ; the right side uses the constant wall thickness for both ends.
                dimMeasureStart = _expansionJointSection.StartNode.ThicknessConcreteElementLeft;
                dimMeasureEnd = _expansionJointSection.EndNode.ThicknessConcreteElementLeft;
            }
            else
            {
                dimMeasureStart = _wallToFaceOfWall.WallThickness;
                dimMeasureEnd = _wallToFaceOfWall.WallThickness;
            }

            // Dimensions sit on the joint face, half the joint width from the centre. For example,
            // Width 20 gives 10, or −10 when the wall is on the left and the right side is being
            // drawn.
            dimOffsetY = _expansionJointSection.Width / 2;

            if (!_isWallRight && jointSide == ExpansionJointSide.Right)
            {
                dimOffsetY = -dimOffsetY;
            }

            //Length of the section
            dimPlane = Plane.XY;
            // After these two turns the plane's X axis runs along world Z (the section length) and
            // its Y axis along world −X, so the negative mid-point offset pushes the text towards
            // +X.
            dimPlane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            dimPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

            dimStartOffset = new Point2D(0.0, 0.0);
            dimEndOffset = new Point2D(_expansionJointSection.Length, 0.0);
            dimMidPointOffset = new Point2D(0.5 * _expansionJointSection.Length, -DimensionLineHeight);

            currentDim = new LinearDim(dimPlane, dimStartOffset, dimEndOffset, dimMidPointOffset, DimensionTextHeight);

            if (jointSide == ExpansionJointSide.Left)
            {
                // The row is pushed past the thicker end so it clears the sloped element;
                // thicknesses 200 and 300 with a layer offset of 0 put it at X 300.
                currentDim.Translate(Math.Max(dimMeasureStart, dimMeasureEnd) + _concreteDimensionLowerLayerHeight, dimOffsetY, 0.0);
            }
            else if (_isWallRight)
            {
                // With the wall on the right, the row sits beyond the wall's far end along X.
                currentDim.Translate(_wallToFaceOfWall.WallLength + _concreteDimensionLowerLayerHeight, dimOffsetY, 0.0);
            }
            else
            {
                // The mirrored wall is shifted by −JointPosition + 0.5·MinConcreteThicknessLeft,
                // so its far end lies at WallLength − JointPosition +
                // 0.5·MinConcreteThicknessLeft; 3000, 1000 and 200 give 2100 before the layer
                // offset.
                currentDim.Translate(_wallToFaceOfWall.WallLength - _wallToFaceOfWall.JointPosition + 0.5 * _expansionJointSection.MinConcreteThicknessLeft + _concreteDimensionLowerLayerHeight, dimOffsetY, 0.0);
            }

            // The text comes from the model value through ConvertDimensionToString rather than
            // from the measured entity.
            currentDim.TextOverride = ConvertDimensionToString(_expansionJointSection.Length);
            currentDim.Color = ColorDimensionLine;
            currentDim.ColorMethod = colorMethodType.byEntity;
            currentDim.Selectable = false;
            AddEntity(currentDim);

            //Thickness at start
            dimPlane = Plane.XY;
            // Turning XY about X keeps the measuring direction on world X (the concrete depth) and
            // lifts the offset direction to world Z. The extra turn about Z for the right side
            // swings the measuring direction to world Y, where the wall thickness lies.
            dimPlane.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);

            if (jointSide == ExpansionJointSide.Right)
            {
                dimPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            }

            dimStartOffset = new Point2D(0.0, 0.0);
            dimEndOffset = new Point2D(dimMeasureStart, 0.0);
            dimMidPointOffset = new Point2D(0.5 * dimMeasureStart, -DimensionLineHeight);

            currentDim = new LinearDim(dimPlane, dimStartOffset, dimEndOffset, dimMidPointOffset, DimensionTextHeight);

            if (jointSide == ExpansionJointSide.Left)
            {
                // Placed at the section start (Z 0) and moved down by the current upper-layer
                // offset, so it stays outside earlier across-thickness rows.
                currentDim.Translate(0.0, dimOffsetY, -_concreteSpacingsDimensionUpperLayerHeight);
            }
            else if (_isWallRight)
            {
                currentDim.Translate(0.0, dimOffsetY, 0.0);
            }
            else
            {
                // Uses the same X shift as the mirrored wall mesh, so the dimension starts at that
                // wall's edge.
                currentDim.Translate(_wallToFaceOfWall.WallLength - _wallToFaceOfWall.JointPosition + 0.5 * _expansionJointSection.MinConcreteThicknessLeft, dimOffsetY, 0.0);
            }

            currentDim.TextOverride = ConvertDimensionToString(dimMeasureStart);
            // Billboarded text turns to face the viewer; in print mode it stays fixed in its
            // plane.
            currentDim.Billboard = !IsOptimizedForPrint;
            currentDim.Color = ColorDimensionLine;
            currentDim.ColorMethod = colorMethodType.byEntity;
            currentDim.Selectable = false;
            AddEntity(currentDim);

            //Thickness at end
            dimPlane = Plane.XY;
            dimPlane.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);

            if (jointSide == ExpansionJointSide.Right)
            {
                dimPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            }

            dimStartOffset = new Point2D(0.0, 0.0);
            dimEndOffset = new Point2D(dimMeasureEnd, 0.0);
            // The end dimension puts its text on the positive side, opposite the start dimension,
            // and is moved to Z = Length, the end of the section.
            dimMidPointOffset = new Point2D(0.5 * dimMeasureEnd, DimensionLineHeight);

            currentDim = new LinearDim(dimPlane, dimStartOffset, dimEndOffset, dimMidPointOffset, DimensionTextHeight);

            if (jointSide == ExpansionJointSide.Left)
            {
                currentDim.Translate(0.0, dimOffsetY, _expansionJointSection.Length);
            }
            else if (_isWallRight)
            {
                currentDim.Translate(0.0, dimOffsetY, _expansionJointSection.Length);
            }
            else
            {
                currentDim.Translate(_wallToFaceOfWall.WallLength - _wallToFaceOfWall.JointPosition + 0.5 * _expansionJointSection.MinConcreteThicknessLeft, dimOffsetY, _expansionJointSection.Length);
            }

            currentDim.TextOverride = ConvertDimensionToString(dimMeasureEnd);
            currentDim.Billboard = !IsOptimizedForPrint;
            currentDim.Color = ColorDimensionLine;
            currentDim.ColorMethod = colorMethodType.byEntity;
            currentDim.Selectable = false;
            AddEntity(currentDim);

            // Advances the along-length row once for the length and both thickness dimensions,
            // ready for the next caller.
            _concreteDimensionLowerLayerHeight += DimensionLineHeight + 10;

            // Only the wall side gets a wall-length dimension. It is measured along world X on the
            // row below the section start, after which the upper-layer offset grows.
            if (jointSide == ExpansionJointSide.Right)
            {
                //Wall length
                dimPlane = Plane.XY;
                dimPlane.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);

                dimStartOffset = new Point2D(0.0, 0.0);
                dimEndOffset = new Point2D(_wallToFaceOfWall.WallLength, 0.0);
                dimMidPointOffset = new Point2D(0.5 * _wallToFaceOfWall.WallLength, -DimensionLineHeight);

                currentDim = new LinearDim(dimPlane, dimStartOffset, dimEndOffset, dimMidPointOffset, DimensionTextHeight);

                if (_isWallRight)
                {
                    currentDim.Translate(0.0, dimOffsetY, -_concreteSpacingsDimensionUpperLayerHeight);
                }
                else
                {
                    // Starts at the shifted wall origin; JointPosition 1000 and
                    // MinConcreteThicknessLeft 200 start it at X −900.
                    currentDim.Translate(-_wallToFaceOfWall.JointPosition + 0.5 * _expansionJointSection.MinConcreteThicknessLeft, dimOffsetY, -_concreteSpacingsDimensionUpperLayerHeight);
                }

                currentDim.TextOverride = ConvertDimensionToString(_wallToFaceOfWall.WallLength);
                currentDim.Billboard = !IsOptimizedForPrint;
                currentDim.Color = ColorDimensionLine;
                currentDim.ColorMethod = colorMethodType.byEntity;
                currentDim.Selectable = false;
                AddEntity(currentDim);

                _concreteSpacingsDimensionUpperLayerHeight += DimensionLineHeight + 10;
            }
        }

        public override void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent)
        {
            Mesh block = null;

            if (jointSide == ExpansionJointSide.Right)
            {
                //Wall
                List<Point2D> wallPath = new List<Point2D>();
                // Closed rectangle in XY, with X as the wall thickness and Y as the section
                // length; repeating the first point closes the outline.
                wallPath.Add(new Point2D(0, 0));
                wallPath.Add(new Point2D(_wallToFaceOfWall.WallThickness, 0));
                wallPath.Add(new Point2D(_wallToFaceOfWall.WallThickness, _expansionJointSection.Length));
                wallPath.Add(new Point2D(0, _expansionJointSection.Length));
                wallPath.Add(new Point2D(0, 0));

                block = Mesh.CreatePlanar(Plane.XY, wallPath, Mesh.natureType.RichSmooth);
                // Extrudes along Z by WallLength. The two rotations then send path X to world Y,
                // path Y to world Z and the extrusion to world X, so the wall spans X
                // 0..WallLength, Y 0..WallThickness and Z 0..Length before translation.
                block.ExtrudePlanar(0, 0, _wallToFaceOfWall.WallLength);
                block.Rotate(Math.PI / 2, Vector3D.AxisX);
                block.Rotate(Math.PI / 2, Vector3D.AxisZ);

                if (_isWallRight)
                {
                    // Moves the wall so it starts at the joint face, spanning Y from Width/2 to
                    // Width/2 + WallThickness.
                    block.Translate(0, 0.5 * _expansionJointSection.Width, 0);
                }
                else
                {
                    // Mirrored to span Y from −Width/2 − WallThickness to −Width/2, and shifted
                    // along X by −JointPosition + 0.5·MinConcreteThicknessLeft, the same shift the
                    // dimensions and labels use.
                    block.Translate(-_wallToFaceOfWall.JointPosition + 0.5 * _expansionJointSection.MinConcreteThicknessLeft, -0.5 * _expansionJointSection.Width - _wallToFaceOfWall.WallThickness, 0);
                }
            }
            else
            {
                List<Point3D> lowerPoints = new List<Point3D>();
                List<Point3D> upperPoints = new List<Point3D>();
                // The element's far edge, away from the joint face, is drawn as a sine-wave break
                // line at this depth.
                double sineWaveAmplitude = GetConcreteDepth(jointSide);

                // The path runs from x = Length back to 0, so it continues the outline after the
                // two joint-face corners without crossing. The third argument is Length/500
                // rounded up, so 1200 gives 3.
                IList<Point2d> pathPoints = GetSineWavePath(
                    new Point2d(_expansionJointSection.Length, sineWaveAmplitude),
                    new Point2d(0, sineWaveAmplitude),
                    (int)Math.Ceiling(_expansionJointSection.Length / 500),
                    20.0,
                    10);

                upperPoints.Add(new Point3D(0, 0, 0));
                upperPoints.Add(new Point3D(_expansionJointSection.Length, 0, 0));
                upperPoints.AddRange(pathPoints.Select(item => new Point3D(item.X, item.Y, 0)));
                // Repeating the first point closes the top outline; the bottom outline below is
                // built with the same count and order of points.
                upperPoints.Add(upperPoints[0]);

                // Reads the element thickness at each node for the side being drawn.
                double startThickness = jointSide == ExpansionJointSide.Left ? _expansionJointSection.StartNode.ThicknessConcreteElementLeft : _expansionJointSection.StartNode.ThicknessConcreteElementRight;
                double endThickness;

                if (jointSide == ExpansionJointSide.Left)
                {
                    endThickness = _expansionJointSection.EndNode.ThicknessConcreteElementLeft;
                }
                else
                {
                    endThickness = _expansionJointSection.EndNode.ThicknessConcreteElementRight;
                }

                lowerPoints.Add(new Point3D(0, 0, -1 * startThickness));
                lowerPoints.Add(new Point3D(_expansionJointSection.Length, 0, -1 * endThickness));

                // The bottom face runs linearly from −startThickness at x 0 to −endThickness at x
                // Length. With 200, 300 and Length 1000 the slope is −0.1, giving z −250 at x 500.
                // The slope depends on Length being non-zero.
                double slope = -1 * (endThickness - startThickness) / _expansionJointSection.Length;

                lowerPoints.AddRange(pathPoints.Select(item => new Point3D(item.X, item.Y, -1 * startThickness + slope * item.X)));
                lowerPoints.Add(lowerPoints[0]);

                block = CreatePolyhedron(upperPoints, lowerPoints);
                // First moves the outline to the joint face at Y Width/2. The −90° turn about Y
                // then sends depth (negative Z) to +X and length to world Z, matching the
                // dimension planes.
                block.Translate(0, _expansionJointSection.Width / 2, 0);
                block.Rotate(-Math.PI / 2, Vector3D.AxisY);
            }

            block.Selectable = false;

            // Print mode uses a flat transparent colour and ignores isTransparent. Otherwise a
            // material for the side is registered first and then applied by its id with cubic
            // mapping.
            if (IsOptimizedForPrint)
            {
                block.Color = ColorConcreteTransparent;
                block.ColorMethod = colorMethodType.byEntity;
            }
            else if (isTransparent)
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddTransparentLeftConcreteMaterial();
                    block.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddTransparentRightConcreteMaterial();
                    block.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }
            else
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddLeftConcreteMaterial();
                    block.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddRightConcreteMaterial();
                    block.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }

            AddEntity(block);
        }

        public override void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText)
        {
            Point3D concreteElementPartLabelPosition;

            if (jointSide == ExpansionJointSide.Left)
            {
                // The left label sits at mid-length, halfway out to the unbounded edge distance.
                concreteElementPartLabelPosition = new Point3D(0.0, 0.5 * UnboundedConcreteEdgeDistance, 0.5 * _expansionJointSection.Length);
            }
            else
            {
                if (_isWallRight)
                {
                    concreteElementPartLabelPosition = new Point3D(0.0, 0.5 * _wallToFaceOfWall.WallThickness, 0.5 * _expansionJointSection.Length);
                }
                else
                {
                    // With the wall on the left, the label moves into the mirrored wall using the
                    // same X shift as the wall mesh.
                    concreteElementPartLabelPosition = new Point3D(-_wallToFaceOfWall.JointPosition + 0.5 * _expansionJointSection.MinConcreteThicknessLeft, -0.5 * _wallToFaceOfWall.WallThickness, 0.5 * _expansionJointSection.Length);
                }
            }
            
            LeaderAndText concreteElementPartLabel = new LeaderAndText(concreteElementPartLabelPosition, labelText, FontConcreteElementLabel, FontColorConcreteElementLabel, -20, 0);
            concreteElementPartLabel.FillColor = FillColorConcreteElementLabel;

            AddLabel(concreteElementPartLabel);
        }

        public override void AddDowelElementSpacings(ExpansionJointSide jointSide, bool includeVerticalLoadDowels, bool includeHorizontalLoadDowels)
        {
            // With no selected element result there is nothing to dimension, so the method returns
            // without adding entities or advancing either layer offset.
            IElementResult elementResult = GetSelectedElementResult(_wallToFaceOfWall, _expansionJointSection);

            if (elementResult == null)
            {
                return;
            }

            IList<double> xValueData = GetDistinctElementPositionsX(elementResult, includeVerticalLoadDowels, includeHorizontalLoadDowels);
            // Appending Length closes the list, so the last gap up to the section end is also
            // dimensioned.
            xValueData.Add(_expansionJointSection.Length);

            IList<double> distinctElementPositionsY = GetDistinctElementPositionsY(elementResult, includeVerticalLoadDowels, includeHorizontalLoadDowels);

            if (jointSide == ExpansionJointSide.Left)
            {
                // On the left, the thickest point of the element closes the across-thickness row.
                distinctElementPositionsY.Add(_expansionJointSection.MaxConcreteThicknessLeft);
            }
            else
            {
                int iterationIndex = 0;

                while (iterationIndex < distinctElementPositionsY.Count)
                {
                    // Right-side positions are moved into wall coordinates by WallLength −
                    // JointPosition − 0.5·MinConcreteThicknessLeft; with 3000, 1000 and 200, a
                    // position of 50 becomes 1950. WallLength then closes the row.
                    distinctElementPositionsY[iterationIndex] = distinctElementPositionsY[iterationIndex] + _wallToFaceOfWall.WallLength - _wallToFaceOfWall.JointPosition - 0.5 * _expansionJointSection.MinConcreteThicknessLeft;
                    iterationIndex += 1;
                }

                distinctElementPositionsY.Add(_wallToFaceOfWall.WallLength);
            }

            double dimOffsetY = _expansionJointSection.Width / 2;

            if (!_isWallRight && jointSide == ExpansionJointSide.Right)
            {
                dimOffsetY = -dimOffsetY;
            }

            //Spacings along the section
            double startPosition = 0.0;

            Plane measurementPlane = Plane.XY;
            measurementPlane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            measurementPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

            foreach (double value in xValueData)
            {
                // Each dimension spans from the previous kept position. Gaps under 0.001, such as
                // repeated positions or a first position at 0, are skipped without moving
                // startPosition. Positions 0, 150, 600 with Length 1000 give spacings of 150, 450
                // and 400.
                double xDist = value - startPosition;

                if (xDist < 0.001)
                {
                    continue;
                }

                Point2D startOffset = new Point2D(0, 0);
                Point2D endOffset = new Point2D(xDist, 0);
                Point2D midPointOffset = new Point2D(0.5 * xDist, -DimensionLineHeight);
                LinearDim elementSpacingDim = new LinearDim(measurementPlane, startOffset, endOffset, midPointOffset, DimensionTextHeight);

                if (jointSide == ExpansionJointSide.Left)
                {
                    // This row starts past MaxConcreteThicknessLeft at the already advanced
                    // lower-layer offset, so it lies outside the section-length row, and begins at
                    // Z = startPosition.
                    elementSpacingDim.Translate(_expansionJointSection.MaxConcreteThicknessLeft + _concreteDimensionLowerLayerHeight, dimOffsetY, startPosition);
                }
                else
                {
                    if (_isWallRight)
                    {
                        elementSpacingDim.Translate(_wallToFaceOfWall.WallLength + _concreteDimensionLowerLayerHeight, dimOffsetY, startPosition);
                    }
                    else
                    {
                        elementSpacingDim.Translate(_wallToFaceOfWall.WallLength - _wallToFaceOfWall.JointPosition + 0.5 * _expansionJointSection.MaxConcreteThicknessRight + _concreteDimensionLowerLayerHeight, dimOffsetY, startPosition);
                    }
                }
                
                elementSpacingDim.TextOverride = ConvertDimensionToString(xDist);
                elementSpacingDim.Billboard = !IsOptimizedForPrint;
                elementSpacingDim.Color = ColorDimensionLine;
                elementSpacingDim.ColorMethod = colorMethodType.byEntity;
                AddEntity(elementSpacingDim);

                startPosition = value;
            }

            // Pushes the next along-length row further out.
            _concreteDimensionLowerLayerHeight += DimensionLineHeight + 10;

            //Spacings across the thickness
            startPosition = 0.0;

            measurementPlane = Plane.XY;
            // The measuring axis here is world X. Each position yields one dimension, because this
            // loop has no minimum-gap check like the one above.
            measurementPlane.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);

            foreach (double distinctElementPosition in distinctElementPositionsY)
            {
                double yDist = distinctElementPosition - startPosition;

                Point2D startOffset = new Point2D(0, 0);
                Point2D endOffset = new Point2D(yDist, 0);
                Point2D midPointOffset = new Point2D(0.5 * yDist, -DimensionLineHeight);
                LinearDim elementHeightDimension = new LinearDim(measurementPlane, startOffset, endOffset, midPointOffset, DimensionTextHeight);

                if (jointSide == ExpansionJointSide.Left || _isWallRight)
                {
                    elementHeightDimension.Translate(startPosition, dimOffsetY, _concreteSpacingsDimensionUpperLayerHeight);
                }
                else
                {
                    // Shifted by −JointPosition + 0.5·MinConcreteThicknessLeft to line up with the
                    // mirrored wall.
                    elementHeightDimension.Translate(startPosition - _wallToFaceOfWall.JointPosition + 0.5 * _expansionJointSection.MinConcreteThicknessLeft, dimOffsetY, _concreteSpacingsDimensionUpperLayerHeight);
                }

                elementHeightDimension.TextOverride = ConvertDimensionToString(yDist);
                elementHeightDimension.Billboard = !IsOptimizedForPrint;
                elementHeightDimension.Color = ColorDimensionLine;
                elementHeightDimension.ColorMethod = colorMethodType.byEntity;
                elementHeightDimension.Selectable = false;
                AddEntity(elementHeightDimension);

                startPosition = distinctElementPosition;
            }

            // Pushes the next across-thickness row further out.
            _concreteSpacingsDimensionUpperLayerHeight += DimensionLineHeight + 10;
        }

        public override void AddExpansionJointDimensions()
        {
            LinearDim expansionJointDim;

            //Width of the section
            Plane dimPlane = Plane.XY;
            // Turning XY about Z makes the measuring axis world Y, so the dimension spans the
            // joint gap from +Width/2 to −Width/2.
            dimPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point2D dimStartOffset = new Point2D(_expansionJointSection.Width / 2, 0.0);
            Point2D dimEndOffset = new Point2D(-_expansionJointSection.Width / 2, 0.0);
            Point2D dimMidPointOffset = new Point2D(0.5 * _expansionJointSection.Width, -DimensionLineHeight);

            expansionJointDim = new LinearDim(dimPlane, dimStartOffset, dimEndOffset, dimMidPointOffset, DimensionTextHeight);
            // Placed just beyond the left element's start thickness on the current lower layer;
            // this method does not advance either layer offset.
            expansionJointDim.Translate(_expansionJointSection.StartNode.ThicknessConcreteElementLeft + _concreteDimensionLowerLayerHeight, 0.0, 0.0);
            expansionJointDim.TextOverride = ConvertDimensionToString(_expansionJointSection.Width);
            expansionJointDim.Billboard = !IsOptimizedForPrint;
            expansionJointDim.Color = ColorDimensionLine;
            expansionJointDim.ColorMethod = colorMethodType.byEntity;
            expansionJointDim.Selectable = false;
            AddEntity(expansionJointDim);

            //Joint thickness
            dimPlane = Plane.XY;
            dimStartOffset = new Point2D(0.0, 0.0);
            // Uses the section's minimum joint thickness, called with argument 0.0, measured along
            // world X from the origin. It is set off in Y by UnboundedConcreteEdgeDistance plus
            // one text height.
            dimEndOffset = new Point2D(_expansionJointSection.GetMinimumJointThickness(0.0), 0.0);
            dimMidPointOffset = new Point2D(0.5 * _expansionJointSection.GetMinimumJointThickness(0.0), DimensionLineHeight);

            expansionJointDim = new LinearDim(dimPlane, dimStartOffset, dimEndOffset, dimMidPointOffset, DimensionTextHeight);
            expansionJointDim.Translate(0.0, UnboundedConcreteEdgeDistance + DimensionTextHeight, 0.0);
            expansionJointDim.TextOverride = ConvertDimensionToString(_expansionJointSection.GetMinimumJointThickness(0.0));
            expansionJointDim.Billboard = !IsOptimizedForPrint;
            expansionJointDim.Color = ColorDimensionLine;
            expansionJointDim.ColorMethod = colorMethodType.byEntity;
            expansionJointDim.Selectable = false;
            AddEntity(expansionJointDim);
        }

        public override void AddHorizontalLoadDowelElements(ExpansionJointSide jointSide)
        {
            // No horizontal-load dowels, reinforcement or labels are drawn by this builder; these
            // overrides return without adding anything.
            return;
        }

        public override void AddHorizontalLoadReinforcement(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType)
        {
            return;
        }

        public override void AddHorizontalLoadReinforcementLabels(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType)
        {
            return;
        }

        protected override Transformation GetDowelElementBlockTransformation(ExpansionJointSide jointSide, ElementPosition elementPosition)
        {
            // Starts from the base placement of the dowel block.
            Transformation transformationMatrix = base.GetDowelElementBlockTransformation(jointSide, elementPosition);

            if (jointSide == ExpansionJointSide.Right)
            {
                if (_isWallRight)
                {
                    // Only for the right side with the wall on +Y, a Y translation of −WallLength
                    // + JointPosition + 0.5·MinConcreteThicknessLeft is composed onto it; 3000,
                    // 1000 and 200 give −1900. With the wall on the left, the base transform is
                    // returned unchanged.
                    transformationMatrix = transformationMatrix * new Translation(0.0, -_wallToFaceOfWall.WallLength + _wallToFaceOfWall.JointPosition + 0.5 * _expansionJointSection.MinConcreteThicknessLeft, 0.0);
                }
            }

            return transformationMatrix;
        }
    }
}
