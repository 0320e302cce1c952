/*
 * Builds the 3D scene for an expansion-joint section where a slab meets a girder. It creates the
 * concrete solids on each side, their leader labels, and linear dimensions for the concrete
 * length, the thicknesses and the dowel spacings. The left side is a slab block lying beyond +Y of
 * half the joint width. The right side is a profile unioned with a girder box on the −Y side; it
 * is then either turned 180° about Z onto the +Y side for crossed supports or raised by
 * HeightOffset. The fields offsetX and offsetZ carry over between dimension calls, so the order in
 * which the dimension methods run decides which row of dimensions sits closest to the concrete.
 */
using System;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using devDept.Graphics;
using ElementShapes;
using TelvoZo.Fensanor.Entities;
using g = devDept.Geometry;

namespace TelvoZo.Fensanor.Visualization
{
    /// <summary>
    /// Keeps the position, section and crossed-supports flag in private fields, because every
    /// override below reads them to place geometry and dimensions.
    /// </summary>
    public class SlabToGirderJointSectionSceneBuilder : JointSectionSceneBuilder
    {
        /// <summary>
        /// When true, the right-side solid is rotated onto +Y, so dimensions for both sides use the
        /// +Y face.
        /// </summary>
        private bool isCrossedSupports;
        /// <summary>
        /// Moves each new column of vertical dimensions further past the section end along +X. It
        /// grows only in AddDowelElementSpacings, but AddConcreteDimensions also reads it for the
        /// end thickness.
        /// </summary>
        private double offsetX = 0;
        private double offsetY = 0;
        /// <summary>
        /// Moves each new row of horizontal dimensions further down in Z. It starts at 0 and falls
        /// by DimensionLineHeight + 10 after each row, so with DimensionLineHeight 30 it goes 0,
        /// −40, −80.
        /// </summary>
        private double offsetZ = 0;
        private ExpansionJointSection section;
        private SlabToGirderPosition position;

        public SlabToGirderJointSectionSceneBuilder(SlabToGirderPosition projectPosition, ExpansionJointSection expansionJointSection, bool isCrossedSupports)
            : base(projectPosition, expansionJointSection, isCrossedSupports)
        {
            this.position = projectPosition;
            this.section = expansionJointSection;
            this.isCrossedSupports = isCrossedSupports;
        }

        public override void AddConcreteDimensions(ExpansionJointSide jointSide)
        {
            var startNode = (ExpansionJointPathNode)section.StartNode;
            var endNode = (ExpansionJointPathNode)section.EndNode;
            // Each side of the joint has its own concrete thickness at the start node and at the
            // end node.
            double thicknessStart = jointSide == ExpansionJointSide.Left ? startNode.ThicknessConcreteElementLeft : startNode.ThicknessConcreteElementRight;
            double thicknessEnd = jointSide == ExpansionJointSide.Left ? endNode.ThicknessConcreteElementLeft : endNode.ThicknessConcreteElementRight;

            #region Abstand der Dimensionen zu der Betonfertigteil-Geometrie in Y-Richtung bestimmen

            // Dimensions sit on the face of the joint gap, half the section width from the centre
            // line. The sign is flipped only for an uncrossed right side, because that solid stays
            // on −Y. For example, width 20 gives +10 on the left, −10 on the right, and +10 on the
            // right when supports are crossed.
            var dLOffset = section.Width / 2.0;
            if (!isCrossedSupports && jointSide == ExpansionJointSide.Right)
                dLOffset = -dLOffset;

            #endregion

            #region Länge

            // Turning the XY plane 90° about X makes the dimension measure along global X, with
            // its offset point pushed along global Z.
            var planeLength = g.Plane.XY;
            planeLength.Rotate(Math.PI / 2, g.Vector3D.AxisX, g.Point3D.Origin);
            Point2D ptLength0 = new Point2D(0, 0);
            Point2D ptLength1 = new Point2D(section.Length, 0);
            Point2D ptLength2 = new Point2D(0.5 * section.Length, -DimensionLineHeight);
            var dimLength = new LinearDim(planeLength, ptLength0, ptLength1, ptLength2, DimensionTextHeight);
            // Puts the length dimension under the thicker end, so it clears the underside along
            // the whole length, and then moves it down by the rows already drawn.
            dimLength.Translate(0, dLOffset, -Math.Max(thicknessStart, thicknessEnd) + offsetZ);
            dimLength.TextOverride = ConvertDimensionToString(section.Length);
            dimLength.Billboard = !IsOptimizedForPrint;
            dimLength.Color = SceneBuilder.ColorDimensionLine;
            dimLength.ColorMethod = colorMethodType.byEntity;
            dimLength.Selectable = false;
            AddEntity(dimLength);

            #endregion

            #region Betonstärke am Anfang

            var planeStart = g.Plane.XY;
            planeStart.Rotate(Math.PI / 2, g.Vector3D.AxisX, g.Point3D.Origin);
            // The second rotation about Y turns the plane upright, so this dimension measures the
            // thickness at x = 0 instead of a length along X.
            planeStart.Rotate(-3 * Math.PI / 2, g.Vector3D.AxisY, g.Point3D.Origin);
            Point2D ptStart0 = new Point2D(0, 0);
            Point2D ptStart1 = new Point2D(thicknessStart, 0);
            Point2D ptStart2 = new Point2D(0.5 * thicknessStart, -DimensionLineHeight);
            var dimStart = new LinearDim(planeStart, ptStart0, ptStart1, ptStart2, DimensionTextHeight);
            dimStart.Translate(0, dLOffset, 0);
            dimStart.TextOverride = ConvertDimensionToString(thicknessStart);
            dimStart.Billboard = !IsOptimizedForPrint;
            dimStart.Color = SceneBuilder.ColorDimensionLine;
            dimStart.ColorMethod = colorMethodType.byEntity;
            dimStart.Selectable = false;
            AddEntity(dimStart);

            #endregion

            #region Betonstärke am Ende

            var planeEnd = g.Plane.XY;
            planeEnd.Rotate(Math.PI / 2, g.Vector3D.AxisX, g.Point3D.Origin);
            // This rotation turns the opposite way from the start dimension, so the offset and
            // text of the end thickness fall on the outer side of the end face.
            planeEnd.Rotate(-Math.PI / 2, g.Vector3D.AxisY, g.Point3D.Origin);
            Point2D ptEnd0 = new Point2D(0, 0);
            Point2D ptEnd1 = new Point2D(thicknessEnd, 0);
            Point2D ptEnd2 = new Point2D(0.5 * thicknessEnd, -DimensionLineHeight);
            var dimEnd = new LinearDim(planeEnd, ptEnd0, ptEnd1, ptEnd2, DimensionTextHeight);
            // The −thicknessEnd move makes the dimension span the underside and the top at x =
            // section length. Adding offsetX moves it past any vertical dowel columns drawn
            // earlier.
            dimEnd.Translate(section.Length + offsetX, dLOffset, -thicknessEnd);
            dimEnd.TextOverride = ConvertDimensionToString(thicknessEnd);
            dimEnd.Billboard = !IsOptimizedForPrint;
            dimEnd.Color = SceneBuilder.ColorDimensionLine;
            dimEnd.ColorMethod = colorMethodType.byEntity;
            dimEnd.Selectable = false;
            AddEntity(dimEnd);

            #endregion

            // Any later horizontal row starts below this length dimension.
            offsetZ += -DimensionLineHeight - 10;
        }

        public override void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent)
        {
            Solid solid;

            // The left side is one closed, capped profile block. Its width runs along X for the
            // section length, its height along Y is the concrete depth, and its depth along Z is
            // the start-node thickness. Shifting by half of each extent places it at X 0..length,
            // starting at Y = width/2, and reaching down to Z = −thickness from the top at 0.
            if (jointSide == ExpansionJointSide.Left)
            {
                var profile = new ProfileMeshBuilder();
                profile.SetWidth(section.Length);
                profile.SetHeight(GetConcreteDepth(jointSide));
                profile.SetDepth(((ExpansionJointPathNode)section.StartNode).ThicknessConcreteElementLeft);
                profile.SetHasCutout(false);
                profile.SetIsOpen(false);
                profile.SetHasFillet(false);
                profile.SetIsCapped(true);

                solid = ((Mesh)profile.BuildMesh()).ConvertToSolid();
                solid.Translate(profile.GetWidth() / 2.0, profile.GetHeight() / 2.0 + section.Width / 2.0, -profile.GetDepth() / 2.0);
            }
            else
            {
                // The right side is a box as wide as the girder, placed just outside −width/2 with
                // its top at z = 0. It is unioned with a cut-out profile 200 deep that reaches
                // GirderWidth + UnboundedConcreteEdgeDistance further along −Y.
                var thicknessRight = ((ExpansionJointPathNode)section.StartNode).ThicknessConcreteElementRight;
                var girderSolid = Solid.CreateBox(section.Length, position.GirderWidth, thicknessRight);
                girderSolid.Translate(0.0, -position.GirderWidth - section.Width / 2.0, -thicknessRight);

                var profile = new ProfileMeshBuilder();
                profile.SetWidth(section.Length);
                profile.SetHeight(position.GirderWidth + SceneBuilder.UnboundedConcreteEdgeDistance);
                profile.SetDepth(200);
                profile.SetHasCutout(true);
                profile.SetIsOpen(false);
                profile.SetHasFillet(false);
                profile.SetIsCapped(false);

                solid = ((Mesh)profile.BuildMesh()).ConvertToSolid();
                solid.Translate(profile.GetWidth() / 2.0, -profile.GetHeight() / 2.0 - section.Width / 2.0, -profile.GetDepth() / 2.0);
                // Only the first solid returned by the union is kept.
                solid = Solid.Union(solid, girderSolid, 0.0)[0];

                // For crossed supports the part is turned 180° about a vertical axis through the
                // middle of the length. This keeps X at 0..length and mirrors the part to +Y.
                // Otherwise the part is only raised by HeightOffset.
                if (isCrossedSupports)
                    solid.Rotate(Math.PI, g.Vector3D.AxisZ, new Point3D(profile.GetWidth() / 2.0, 0, 0));
                else
                    solid.Translate(0, 0, position.HeightOffset);
            }

            var mesh = (Mesh)solid.ConvertToMesh(true);

            // On screen, the matching material is registered first and then applied with cubic
            // texture mapping. In print mode a plain entity colour is used instead, opaque or
            // transparent.
            if (!IsOptimizedForPrint)
            {
                if (isTransparent)
                {
                    if (jointSide == ExpansionJointSide.Left)
                    {
                        AddTransparentLeftConcreteMaterial();
                        mesh.ApplyMaterial(TransparentLeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                    }
                    else
                    {
                        AddTransparentRightConcreteMaterial();
                        mesh.ApplyMaterial(TransparentRightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                    }
                }
                else
                {
                    if (jointSide == ExpansionJointSide.Left)
                    {
                        AddLeftConcreteMaterial();
                        mesh.ApplyMaterial(LeftConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                    }
                    else
                    {
                        AddRightConcreteMaterial();
                        mesh.ApplyMaterial(RightConcreteMaterialId, textureMappingType.Cubic, 1, 1);
                    }
                }
            }
            else
            {
                mesh.Color = isTransparent ? SceneBuilder.ColorConcreteTransparent : SceneBuilder.ColorConcrete;
                mesh.ColorMethod = colorMethodType.byEntity;
            }

            mesh.Selectable = false;

            AddEntity(mesh);
        }

        public override void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText)
        {
            // Label anchors sit halfway along the section length. The left anchor is half the edge
            // distance into +Y at z = 0. The right anchor is beyond half the girder width at
            // height HeightOffset, on −Y, or mirrored to +Y when supports are crossed.
            Point3D d = null;
            switch (jointSide)
            {
                case ExpansionJointSide.Left:
                    d = new Point3D(0.5 * section.Length, 0.5 * SceneBuilder.UnboundedConcreteEdgeDistance, 0);
                    break;
                default:

                    if (!isCrossedSupports)
                        d = new Point3D(0.5 * section.Length, -0.5 * SceneBuilder.UnboundedConcreteEdgeDistance - 0.5 * position.GirderWidth, position.HeightOffset);
                    else
                        d = new Point3D(0.5 * section.Length, 0.5 * SceneBuilder.UnboundedConcreteEdgeDistance + 0.5 * position.GirderWidth, position.HeightOffset);

                    break;
            }
            var tb = new LeaderAndText(d, labelText, SceneBuilder.FontConcreteElementLabel, SceneBuilder.FontColorConcreteElementLabel, 0, 20);

            tb.FillColor = SceneBuilder.FillColorConcreteElementLabel;
            AddLabel(tb);
        }

        public override void AddDowelElementSpacings(ExpansionJointSide jointSide, bool includeVerticalLoadDowels, bool includeHorizontalLoadDowels)
        {
            // Without a selected element result nothing is drawn, and the offsets stay unchanged.
            var elementResult = GetSelectedElementResult(position, section);
            if (elementResult == null)
                return;

            var startNode = (ExpansionJointPathNode)section.StartNode;
            var endNode = (ExpansionJointPathNode)section.EndNode;
            // The thicker of the start and end nodes is used, so the rows clear the deepest
            // underside on this side.
            double concreteThickness = jointSide == ExpansionJointSide.Left
                ? Math.Max(startNode.ThicknessConcreteElementLeft, endNode.ThicknessConcreteElementLeft)
                : Math.Max(startNode.ThicknessConcreteElementRight, endNode.ThicknessConcreteElementRight);

            // The X stops are chained: each segment runs from the previous stop to the next one,
            // and section.Length closes the chain. For example, stops 150 and 400 with length 600
            // give segments 150, 250 and 200. With no stops there is one segment of 600.
            var positionsX = GetDistinctElementPositionsX(elementResult, includeVerticalLoadDowels, includeHorizontalLoadDowels);
            positionsX.Add(section.Length);

            var positionsY = GetDistinctElementPositionsY(elementResult, includeVerticalLoadDowels, includeHorizontalLoadDowels);
            // Right-side Y stops are raised by HeightOffset. The concrete thickness ends the
            // chain, so stops 50 and 120 with thickness 200 give segments 50, 70 and 80.
            if (jointSide != ExpansionJointSide.Left)
            {
                for (int i = 0; i < positionsY.Count; i++)
                    positionsY[i] = positionsY[i] + position.HeightOffset;
            }
            positionsY.Add(concreteThickness);

            // Uses the same side choice as in AddConcreteDimensions, so dowel rows line up with
            // the concrete dimensions.
            var y = section.Width / 2.0;
            if (!isCrossedSupports && jointSide == ExpansionJointSide.Right)
                y = -y;

            double x = 0;
            var planeX = g.Plane.XY;
            planeX.Rotate(Math.PI / 2, g.Vector3D.AxisX, g.Point3D.Origin);

            foreach (var item in positionsX)
            {
                double length = item - x;
                Point2D ptLength0 = new Point2D(0, 0);
                Point2D ptLength1 = new Point2D(length, 0);
                Point2D ptLength2 = new Point2D(0.5 * length, -DimensionLineHeight);
                var dimLength = new LinearDim(planeX, ptLength0, ptLength1, ptLength2, DimensionTextHeight);
                // Each segment starts at its previous stop x, placed below the thicker underside
                // at the current row depth.
                dimLength.Translate(x, y, -concreteThickness + offsetZ);
                dimLength.TextOverride = ConvertDimensionToString(length);
                dimLength.Billboard = !IsOptimizedForPrint;
                dimLength.Color = SceneBuilder.ColorDimensionLine;
                dimLength.ColorMethod = colorMethodType.byEntity;
                AddEntity(dimLength);

                x = item;
            }

            // The vertical chain below and any later horizontal rows use the next row position.
            offsetZ += -DimensionLineHeight - 10;

            x = 0;
            var planeY = g.Plane.XY;
            planeY.Rotate(Math.PI / 2, g.Vector3D.AxisX, g.Point3D.Origin);
            planeY.Rotate(-Math.PI / 2, g.Vector3D.AxisY, g.Point3D.Origin);
            // This small nudge flips sign on each pass (+0.001, −0.001, …), so consecutive
            // vertical dimensions get their line point moved alternately.
            var secondDimensionLineDistance = 0.001;

            foreach (var item in positionsY)
            {
                double length = item - x;
                Point2D ptLength0 = new Point2D(0, 0);
                Point2D ptLength1 = new Point2D(length, 0);
                Point2D ptLength2 = new Point2D(0.5 * length + secondDimensionLineDistance, -DimensionLineHeight);
                var dimLength = new LinearDim(planeY, ptLength0, ptLength1, ptLength2, DimensionTextHeight);

                // The segment is placed by its lower end, −(x + length), measured from the top.
                // For an uncrossed right side it is lifted by HeightOffset to follow the raised
                // solid.
                if (jointSide == ExpansionJointSide.Left || isCrossedSupports)
                    dimLength.Translate(section.Length + offsetX, y, -x - length);
                else
                    dimLength.Translate(section.Length + offsetX, y, -x - length + position.HeightOffset);

                dimLength.TextOverride = ConvertDimensionToString(length);
                dimLength.Billboard = !IsOptimizedForPrint;
                dimLength.Color = SceneBuilder.ColorDimensionLine;
                dimLength.ColorMethod = colorMethodType.byEntity;
                dimLength.Selectable = false;

                AddEntity(dimLength);

                x = item;

                secondDimensionLineDistance = -1 * secondDimensionLineDistance;
            }

            // The next vertical column, including a later end thickness from
            // AddConcreteDimensions, moves further beyond the section end.
            offsetX += DimensionLineHeight + 10;
        }

        /// <summary>
        /// This builder draws no joint dimensions; the override is left empty.
        /// </summary>
        public override void AddExpansionJointDimensions()
        {

        }

        /// <summary>
        /// For the right side with crossed supports, a −HeightOffset translation along Z is
        /// composed onto the base dowel block transformation. All other cases keep the base result
        /// unchanged.
        /// </summary>
        protected override Transformation GetDowelElementBlockTransformation(ExpansionJointSide jointSide, ElementPosition elementPosition)
        {
            var result = base.GetDowelElementBlockTransformation(jointSide, elementPosition);

            if (jointSide == ExpansionJointSide.Right && isCrossedSupports)
                result *= new Translation(0, 0, -1 * position.HeightOffset);

            return result;
        }
    }
}
