/*
 * Builds the Eyeshot scene for a slab-to-slab expansion joint section: two concrete slab meshes on
 * either side of the joint gap, their labels, and linear dimensions for section length, slab
 * thicknesses, dowel spacings, joint width, height offset and minimum joint thickness. The left
 * slab is placed at +Width/2 in Y, and the right slab is mirrored to -Width/2 and moved in Z by
 * the position's HeightOffset. The dimension methods share the DimensionX and DimensionYBot
 * fields. Each call that draws a dimension row or column moves these fields outward afterwards, so
 * the order of the calls decides which chain lies closest to the concrete. Entities and labels
 * reach the scene through the base class's AddEntity and AddLabel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using Point2d = torronia.Toolkit.Geometry.Point2d;

namespace TelvoZo.Fensanor.Visualization
{
    /// <summary>
    /// A visual scene builder that represents a slab to slab expansion joint section on a plane.
    /// </summary>
    public class SlabToSlabJointSectionSceneBuilder : JointSectionSceneBuilder
    {
        /// <summary>
        /// Constant false, so every branch that tests it takes the same path: the right side is
        /// mirrored to negative Y and offset by HeightOffset.
        /// </summary>
        private bool IsKiep => false;

        /// <summary>
        /// Running offsets for stacking dimensions. DimensionX pushes vertical chains further past
        /// x = Length, and DimensionYBot (kept zero or negative) pushes horizontal chains further
        /// below the slab. Both start at zero for each builder instance.
        /// </summary>
        private double DimensionX = 0.0, DimensionYTop = 0.0, DimensionYBot = 0.0;
        private ExpansionJointSection ExpansionJointSection;
        private SlabToSlabPosition SlabToSlabPosition;

        public SlabToSlabJointSectionSceneBuilder(SlabToSlabPosition projectPosition, ExpansionJointSection expansionJointSection, bool isRotatedDowelElement)
            : base(projectPosition, expansionJointSection, isRotatedDowelElement)
        {
            // Kept as the derived types so the overrides can read HeightOffset and the node
            // thicknesses. The base constructor also receives both objects.
            this.SlabToSlabPosition = projectPosition;
            this.ExpansionJointSection = expansionJointSection;
        }

        /// <summary>
        /// Adds a concrete element dimensions.
        /// </summary>
        /// <param name="jointSide">The type side of the joint.</param>
        public override void AddConcreteDimensions(ExpansionJointSide jointSide)
        {
            // Thickness of the chosen side's slab at the start node (x = 0) and at the end node (x
            // = Length).
            var startThickness = jointSide == ExpansionJointSide.Left
                ? ExpansionJointSection.StartNode.ThicknessConcreteElementLeft
                : ExpansionJointSection.StartNode.ThicknessConcreteElementRight;
            var endThickness = jointSide == ExpansionJointSide.Left
                ? ExpansionJointSection.EndNode.ThicknessConcreteElementLeft
                : ExpansionJointSection.EndNode.ThicknessConcreteElementRight;

            var Y = ExpansionJointSection.Width / 2;
            // The right side is drawn on the mirrored face at -Width/2, so its dimensions lie
            // beside the right slab.
            if (!IsKiep && jointSide == ExpansionJointSide.Right)
            {
                Y = -Y;
            }

            // Dimension Line
            var p = Plane.XY;
            // Rotating XY by 90° about X gives a vertical plane, so the dimension's 2D x runs
            // along the section length and its 2D y runs along world Z.
            p.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);
            var x = new LinearDim(p, new Point2D(0, 0), new Point2D(ExpansionJointSection.Length, 0),
                new Point2D(.5 * ExpansionJointSection.Length, -DimensionLineHeight), DimensionTextHeight);
            // The dimension is lowered below the deeper end of the slab and then by the
            // accumulated DimensionYBot, so it clears the concrete and any earlier rows.
            x.Translate(0, Y, -Math.Max(startThickness, endThickness) + DimensionYBot);
            x.TextOverride = ConvertDimensionToString(ExpansionJointSection.Length);
            x.Billboard = !IsOptimizedForPrint;
            x.Color = ColorDimensionLine;
            x.ColorMethod = colorMethodType.byLayer;
            x.Selectable = false;
            AddEntity(x);

            #region Start Thickness Dimension

            p = Plane.XY;
            p.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);
            // The extra rotation about Y turns the dimension to run along the depth at x = 0, from
            // the top surface downward by startThickness.
            p.Rotate(-3 * Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            x = new LinearDim(p, new Point2D(0, 0),
                new Point2D(startThickness, 0),
                new Point2D(.5 * startThickness, -DimensionLineHeight), DimensionTextHeight);
            x.Translate(0, Y, 0);
            x.TextOverride = ConvertDimensionToString(startThickness);
            x.Billboard = !IsOptimizedForPrint;
            x.Color = ColorDimensionLine;
            x.ColorMethod = colorMethodType.byLayer;
            x.Selectable = false;
            AddEntity(x);

            #endregion

            #region End Thickness Dimension

            p = Plane.XY;
            p.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);
            // The opposite rotation about Y makes this dimension run upward. It is therefore
            // anchored at z = -endThickness and spans to the top surface.
            p.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            x = new LinearDim(p, new Point2D(0, 0),
                new Point2D(endThickness, 0),
                new Point2D(.5 * endThickness, -DimensionLineHeight), DimensionTextHeight);
            // The dimension sits past the slab end by the accumulated DimensionX, so repeated
            // calls do not overlap.
            x.Translate(ExpansionJointSection.Length + DimensionX, Y, -endThickness);
            x.TextOverride = ConvertDimensionToString(endThickness);
            x.Billboard = !IsOptimizedForPrint;
            x.Color = ColorDimensionLine;
            x.ColorMethod = colorMethodType.byLayer;
            x.Selectable = false;
            AddEntity(x);

            #endregion

            // Both offsets grow by DimensionLineHeight + 10. For example, with a line height of
            // 50, the next chain is placed 60 units further out in X and 60 units lower in Z.
            DimensionX += DimensionLineHeight + 10;
            DimensionYBot += -DimensionLineHeight - 10;
        }

        /// <summary>
        /// Adds an element part.
        /// </summary>
        /// <param name="jointSide">The type side of the joint.</param>
        /// <param name="isTransparent">Indicates if the concrete is shown transparent.</param>
        public override void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent)
        {
            // depthLeftTop holds the start-node thickness and depthLeftBot the end-node thickness
            // of the chosen side, whatever their names say.
            double depthLeftTop = jointSide == ExpansionJointSide.Left
                ? ExpansionJointSection.StartNode.ThicknessConcreteElementLeft
                : ExpansionJointSection.StartNode.ThicknessConcreteElementRight;
            double depthLeftBot = jointSide == ExpansionJointSide.Left
                ? ExpansionJointSection.EndNode.ThicknessConcreteElementLeft
                : ExpansionJointSection.EndNode.ThicknessConcreteElementRight;

            var concreteDepth = GetConcreteDepth(jointSide);
            // Negating the depth makes the right slab extend toward -Y, away from the joint.
            if (jointSide == ExpansionJointSide.Right && !IsKiep)
            {
                concreteDepth *= -1;
            }

            var M = new List<Point3D>();
            var N = new List<Point3D>();

            // The far edge of the slab is a sine-wave path at y = concreteDepth, running from x =
            // Length back to 0. Its third argument is one per started 500 units of length, so
            // Length 1200 gives ceil(2.4) = 3.
            var x = GetSineWavePath(new Point2d(ExpansionJointSection.Length, concreteDepth),
                new Point2d(0, concreteDepth), (int) Math.Ceiling(ExpansionJointSection.Length / 500), 20, 10);

            // N is the top outline at z = 0: the joint edge along y = 0 from 0 to Length, then the
            // wave back toward 0. Repeating the first point closes it.
            N.Add(new Point3D(0, 0, 0));
            N.Add(new Point3D(ExpansionJointSection.Length, 0, 0));
            N.AddRange(x.Select(a => new Point3D(a.X, a.Y, 0)));
            N.Add(N[0]);

            // M repeats N point for point on the underside, with z interpolated linearly between
            // the two thicknesses. For example, start 200, end 300 and Length 1000 give a slope of
            // -0.1, so at x = 500 the z is -200 - 50 = -250.
            var slope = -1d * (depthLeftBot - depthLeftTop) / ExpansionJointSection.Length;
            M.Add(new Point3D(0, 0, -1d * depthLeftTop));
            M.Add(new Point3D(ExpansionJointSection.Length, 0, -1d * depthLeftBot));
            M.AddRange(x.Select(a => new Point3D(a.X, a.Y, -1d * depthLeftTop + slope * a.X)));
            M.Add(M[0]);

            var msh = CreatePolyhedron(N, M);
            msh.Selectable = false;

            // Print mode bypasses materials and uses the flat transparent concrete color by layer.
            if (IsOptimizedForPrint)
            {
                msh.Color = SceneBuilder.ColorConcreteTransparent;
                msh.ColorMethod = colorMethodType.byLayer;
            }
            else if (isTransparent)
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    // The material is added before ApplyMaterial so that its id is available to
                    // the mesh.
                    AddTransparentLeftConcreteMaterial();
                    msh.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddTransparentRightConcreteMaterial();
                    msh.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }
            else
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    AddLeftConcreteMaterial();
                    msh.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
                else
                {
                    AddRightConcreteMaterial();
                    msh.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                }
            }

            // The mesh is built with its joint edge on y = 0 and is only moved into place here:
            // the left slab to +Width/2, the right slab to -Width/2 and by HeightOffset in Z.
            if (IsKiep || jointSide == ExpansionJointSide.Left)
            {
                msh.Translate(0, ExpansionJointSection.Width / 2, 0);
            }
            else
            {
                msh.Translate(0, -ExpansionJointSection.Width / 2, 0);
                msh.Translate(0, 0, SlabToSlabPosition.HeightOffset);
            }

            AddEntity(msh);
        }

        /// <summary>
        /// Adds an element part label.
        /// </summary>
        /// <param name="jointSide">The type side of the joint.</param>
        /// <param name="labelText">The label text.</param>
        public override void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText)
        {
            // Each label is anchored mid-length, half the unbounded edge distance into its slab.
            // The right label is mirrored in Y and raised to HeightOffset, so it sits on that
            // slab's shifted top surface.
            Point3D p;
            if (IsKiep)
            {
                p = new Point3D(ExpansionJointSection.Length / 2,
                    SceneBuilder.UnboundedConcreteEdgeDistance / 2, 0);
            }
            else if (jointSide == ExpansionJointSide.Left)
            {
                p = new Point3D(ExpansionJointSection.Length / 2,
                    SceneBuilder.UnboundedConcreteEdgeDistance / 2, 0);
            }
            else
            {
                p = new Point3D(ExpansionJointSection.Length / 2,
                    -SceneBuilder.UnboundedConcreteEdgeDistance / 2, SlabToSlabPosition.HeightOffset);
            }

            var l = new devDept.Eyeshot.Labels.LeaderAndText(p, labelText, SceneBuilder.FontConcreteElementLabel,
                SceneBuilder.FontColorConcreteElementLabel, 0, 20);
            l.FillColor = SceneBuilder.FillColorConcreteElementLabel;
            AddLabel(l);
        }

        /// <summary>
        /// Add dowel element spacings.
        /// </summary>
        /// <param name="jointSide">The type side of the joint.</param>
        /// <param name="includeVerticalLoadDowels">Indicates if vertical load dowels should be included.</param>
        /// <param name="includeHorizontalLoadDowels">Indicates if horizontal load dowels should be included.</param>
        public override void AddDowelElementSpacings(ExpansionJointSide jointSide, bool includeVerticalLoadDowels,
            bool includeHorizontalLoadDowels)
        {
            var x = 0.0;
            var Y = ExpansionJointSection.Width / 2;
            // A tiny nudge to the text position of the vertical dimensions. Its sign flips after
            // each dimension.
            var frltOffset = 0.001;
            Plane p;

            var elementResult = GetSelectedElementResult(SlabToSlabPosition, ExpansionJointSection);
            // Without a selected element result, nothing is drawn and DimensionX and DimensionYBot
            // stay unchanged.
            if (elementResult == null)
            {
                return;
            }

            var dowelPositionsX =
                GetDistinctElementPositionsX(elementResult, includeVerticalLoadDowels, includeHorizontalLoadDowels);
            // Appending Length makes the last spacing run from the final dowel to the section end.
            dowelPositionsX.Add(ExpansionJointSection.Length);

            // These are dowel depths below the top surface. On the right side they are shifted by
            // HeightOffset. The larger of the two node thicknesses is then appended, so the chain
            // closes at the slab bottom.
            var dowelPositions =
                GetDistinctElementPositionsY(elementResult, includeVerticalLoadDowels, includeHorizontalLoadDowels);

            if (jointSide == ExpansionJointSide.Left)
            {
                dowelPositions.Add(Math.Max(ExpansionJointSection.StartNode.ThicknessConcreteElementLeft,
                    ExpansionJointSection.EndNode.ThicknessConcreteElementLeft));
            }
            else
            {
                for (var i = 0; i < dowelPositions.Count; i++)
                {
                    dowelPositions[i] += SlabToSlabPosition.HeightOffset;
                }

                dowelPositions.Add(Math.Max(ExpansionJointSection.StartNode.ThicknessConcreteElementRight,
                    ExpansionJointSection.EndNode.ThicknessConcreteElementRight));
            }

            if (!IsKiep && jointSide == ExpansionJointSide.Right)
            {
                Y = -Y;
            }

            #region DY

            x = 0;
            p = Plane.XY;
            p.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);

            // Each dimension spans from the previous position to the current one, with the first
            // starting at 0. For example, X positions [150, 450] with Length 600 give 150, 300 and
            // 150. The segments are positive only when the positions come back in ascending order.
            foreach (var dowelPosition in dowelPositionsX)
            {
                var xsDiff = dowelPosition - x;
                var xs = new LinearDim(p, new Point2D(0, 0), new Point2D(xsDiff, 0),
                    new Point2D(.5 * xsDiff, -DimensionLineHeight), DimensionTextHeight);
                if (jointSide == ExpansionJointSide.Left)
                {
                    xs.Translate(x, Y,
                        -Math.Max(ExpansionJointSection.StartNode.ThicknessConcreteElementLeft,
                            ExpansionJointSection.EndNode.ThicknessConcreteElementLeft) + DimensionYBot);
                }
                else
                {
                    xs.Translate(x, Y,
                        -Math.Max(ExpansionJointSection.StartNode.ThicknessConcreteElementRight,
                            ExpansionJointSection.EndNode.ThicknessConcreteElementRight) + DimensionYBot);
                }

                xs.TextOverride = ConvertDimensionToString(xsDiff);
                xs.Billboard = !IsOptimizedForPrint;
                xs.Color = ColorDimensionLine;
                xs.ColorMethod = colorMethodType.byLayer;
                xs.Selectable = false;
                AddEntity(xs);
                x = dowelPosition;
            }

            // The next horizontal row is pushed one step further down.
            DimensionYBot += -DimensionLineHeight - 10;

            #endregion

            #region DX

            x = 0;
            p = Plane.XY;
            p.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);
            p.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);

            // The vertical chain works the same way. For example, depths [80, 200] with thickness
            // 300 give 80, 120 and 100. Each dimension is anchored at z = -dowelPosition and runs
            // upward by xsDiff.
            foreach (var dowelPosition in dowelPositions)
            {
                var xsDiff = dowelPosition - x;
                var xs = new LinearDim(p, new Point2D(0, 0), new Point2D(xsDiff, 0),
                    new Point2D(.5 * xsDiff + frltOffset, -DimensionLineHeight), DimensionTextHeight);
                if (jointSide == ExpansionJointSide.Left || IsKiep)
                {
                    xs.Translate(ExpansionJointSection.Length + DimensionX, Y, -x - xsDiff);
                }
                else
                {
                    // On the right side, HeightOffset is added to the anchor as well.
                    xs.Translate(ExpansionJointSection.Length + DimensionX, Y,
                        -x - xsDiff + SlabToSlabPosition.HeightOffset);
                }

                xs.TextOverride = ConvertDimensionToString(xsDiff);
                xs.Billboard = !IsOptimizedForPrint;
                xs.Color = ColorDimensionLine;
                xs.ColorMethod = colorMethodType.byLayer;
                xs.Selectable = false;
                AddEntity(xs);
                x = dowelPosition;

                frltOffset = -1 * frltOffset;
            }

            // After the column is drawn, the next vertical chain is pushed further out past the
            // section end.
            DimensionX += DimensionLineHeight + 10;

            #endregion
        }

        /// <summary>
        /// Adds a element depth dimensions to the scene based on the concrete depth.
        /// </summary>
        public override void AddExpansionJointDimensions()
        {
            LinearDim x;
            Plane p;
            // The sign of the height offset decides both the placement of these dimensions and
            // whether a height offset dimension is drawn at all.
            var heightOffset = SlabToSlabPosition.HeightOffset;

            #region DX

            // Joint Width Dimension
            p = Plane.XY;
            p.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);
            // The extra rotation about Z makes the dimension run across Y, spanning the joint gap
            // from +Width/2 to -Width/2.
            p.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            x = new LinearDim(p, new Point2D(ExpansionJointSection.Width / 2, 0),
                new Point2D(-ExpansionJointSection.Width / 2, 0),
                new Point2D(.5 * ExpansionJointSection.Width, -DimensionLineHeight), DimensionTextHeight);
            // The width dimension is placed below the deeper of the two start-node thicknesses. A
            // negative HeightOffset lowers it further (offset -40 moves it down 40), and
            // DimensionYBot adds the stacked rows.
            x.Translate(0, 0,
                -Math.Max(ExpansionJointSection.StartNode.ThicknessConcreteElementLeft,
                    ExpansionJointSection.StartNode.ThicknessConcreteElementRight) + Math.Min(heightOffset, 0) +
                DimensionYBot);
            x.TextOverride = ConvertDimensionToString(ExpansionJointSection.Width);
            x.Billboard = !IsOptimizedForPrint;
            x.Color = ColorDimensionLine;
            x.ColorMethod = colorMethodType.byLayer;
            x.Selectable = false;
            AddEntity(x);

            #endregion

            #region Height Offset Dimension

            // A dimension is drawn only when the two slabs are actually offset. A zero offset
            // would give a zero-length dimension.
            if (heightOffset != 0)
            {
                p = Plane.XY;
                p.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);
                p.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
                p.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                // The Max/Min pair always spans from 0 to the offset, whatever its sign. For
                // example, an offset of -40 gives the endpoints 0 and -40, and the text shows 40
                // through Math.Abs.
                x = new LinearDim(p,
                    new Point2D(Math.Max(heightOffset, 0), 0),
                    new Point2D(Math.Min(heightOffset, 0), 0),
                    new Point2D(Math.Abs(Math.Max(heightOffset, 0)), -DimensionLineHeight),
                    DimensionTextHeight);
                // The dimension is placed outside the right slab's label position, one text height
                // beyond UnboundedConcreteEdgeDistance in -Y.
                x.Translate(0, -SceneBuilder.UnboundedConcreteEdgeDistance - DimensionTextHeight, 0);
                x.TextOverride = ConvertDimensionToString(Math.Abs(heightOffset));
                x.Billboard = !IsOptimizedForPrint;
                x.Color = ColorDimensionLine;
                x.ColorMethod = colorMethodType.byLayer;
                x.Selectable = false;
                AddEntity(x);
            }

            #endregion

            #region Minimum Joint Thickness Dimension

            p = Plane.XY;
            p.Rotate(Math.PI / 2, Vector3D.AxisX, Point3D.Origin);
            p.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            p.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // The joint thickness reported for this offset is measured downward from z = 0. When
            // the offset is negative, the dimension is shifted down by it, so it starts at the
            // lower slab's top.
            x = new LinearDim(p, new Point2D(0, 0),
                new Point2D(-ExpansionJointSection.GetMinimumJointThickness(heightOffset), 0),
                new Point2D(.5 * -ExpansionJointSection.GetMinimumJointThickness(heightOffset), -DimensionLineHeight),
                DimensionTextHeight);
            x.Translate(0, -SceneBuilder.UnboundedConcreteEdgeDistance - DimensionTextHeight,
                heightOffset < 0 ? heightOffset : 0);
            x.TextOverride = ConvertDimensionToString(ExpansionJointSection.GetMinimumJointThickness(heightOffset));
            x.Billboard = !IsOptimizedForPrint;
            x.Color = ColorDimensionLine;
            x.ColorMethod = colorMethodType.byLayer;
            x.Selectable = false;
            AddEntity(x);

            #endregion
        }

        /// <summary>
        /// Gets the dowel element block transformation.
        /// </summary>
        /// <param name="jointSide">The type side of the joint.</param>
        /// <param name="elementPosition">The element position.</param>
        /// <returns>Returns a <see cref="Transformation"/> for the dowal element blocks in this <see cref="SlabToSlabJointSectionSceneBuilder"/>.</returns>
        protected override Transformation GetDowelElementBlockTransformation(ExpansionJointSide jointSide,
            ElementPosition elementPosition)
        {
            Transformation t;
            t = base.GetDowelElementBlockTransformation(jointSide, elementPosition);

            // Because IsKiep is false, the base transformation is returned as is. The HeightOffset
            // correction for the right side is reached only when IsKiep is true.
            if (!IsKiep) return t;

            if (jointSide == ExpansionJointSide.Right)
            {
                t = t * new Translation(0, 0, -SlabToSlabPosition.HeightOffset);
            }

            return t;
        }
    }
}
