/*
 * Renders expansion joint and dowel scenes to PNG byte arrays through one lazily created Eyeshot
 * Model that every instance shares. Each public export picks a scene builder from the concrete
 * ProjectPosition type, adds concrete parts, dowels, reinforcement, dimensions or loads, and
 * passes the built Scene to one of three render methods. Each render takes a static lock and
 * applies this instance's size, display, origin and projection settings to the shared model. It
 * then loads the scene, sets and fits the view, renders, resizes and encodes the bitmap, and
 * finally disposes the materials and clears the model. Two-side exports place the Left and Right
 * scenes apart along a view direction so both appear in one image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace TelvoZo.Fensanor.Visualization
{
    /// <summary>
    /// Allows exporting joint sections and dowel placements as bitmap.
    /// </summary>
    public sealed class BitmapExporter
    {
        /// <summary>
        /// The model is built by CreateViewportModel on the first access to Value and then reused
        /// by every BitmapExporter instance, so settings written to it by one export stay until the
        /// next export overwrites them.
        /// </summary>
        private static readonly Lazy<Model> ViewportModel = new Lazy<Model>(CreateViewportModel);

        /// <summary>
        /// Static because the model it guards is static: it serialises the whole configure, fill,
        /// render and clear sequence across all instances, so two exports never mix entities or
        /// settings in the shared model.
        /// </summary>
        private static readonly object RenderLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="BitmapExporter"/> class.
        /// </summary>
        public BitmapExporter()
        {
            // Defaults give a 1000 by 1000 image with SuperSampling 1.0, so the rendered bitmap is
            // resized by a factor of 1.0, which keeps its size. The boolean options start false,
            // and the converter functions start null; they are handed to the builders as they are.
            this.BitmapHeight = 1000;
            this.BitmapWidth = 1000;
            this.SuperSampling = 1.0;
        }

        /// <summary>
        /// Gets or sets the height of the bitmap.
        /// </summary>
        public int BitmapHeight { get; set; }

        /// <summary>
        /// Gets or sets the width of the bitmap.
        /// </summary>
        public int BitmapWidth { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the exported bitmap is optimized for print.
        /// </summary>
        public bool IsOptimizedForPrint { get; set; }

        /// <summary>
        /// <see langword="True" /> to always render the origin symbols, otherwise, <see langword="false" />.
        /// </summary>
        public bool IsOriginVisible { get; set; }

        /// <summary>
        /// Gets or sets the super sampling used for the bitmap.
        /// </summary>
        public double SuperSampling { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the exported bitmap should be orthographic.
        /// </summary>
        public bool UseOrthographicProjection { get; set; }

        /// <summary>
        /// Sets the function to convert a dimension value into a "printable" string.
        /// </summary>
        public Func<double, string> ConvertDimensionToString { get; set; }

        /// <summary>
        /// Sets the function to convert a force value (usually in Newtons) into a "printable" string.
        /// </summary>
        public Func<double, string> ConvertForceToString { get; set; }

        /// <summary>
        /// Gets or sets the selected <see cref="Country"/> of the dowel system elements.
        /// </summary>
        public Country Country { get; set; }

        /// <summary>
        /// Each read goes through the Lazy, so the first caller triggers model creation; later
        /// reads return the same instance.
        /// </summary>
        private static Model SharedModel => ViewportModel.Value;

        /// <summary>
        /// Gets the concrete dimensions scene.
        /// </summary>
        /// <param name="projectPosition">The project position.</param>
        /// <param name="jointSection">The joint section.</param>
        /// <param name="jointSide">The joint side.</param>
        /// <returns>The scene.</returns>
        public Scene GetConcreteDimensionsScene(ProjectPosition projectPosition, ExpansionJointSection jointSection,
            ExpansionJointSide jointSide)
        {
            // The joint section builder is created with isPreview true; the false passed to
            // AddConcreteElementPart is the same flag that the dowel scenes set to true.
            var builder = this.GetExpansionJointBuilder(projectPosition, jointSection, true);
            builder.AddConcreteElementPart(jointSide, false);
            builder.AddConcreteDimensions(jointSide);

            return builder.GetScene();
        }

        /// <summary>
        /// Exports the concrete dimensions scene.
        /// </summary>
        /// <param name="projectPosition">The project position.</param>
        /// <param name="jointSection">The joint section.</param>
        /// <returns>The rendered image.</returns>
        public byte[] ExportConcreteDimensionsScene(ProjectPosition projectPosition, ExpansionJointSection jointSection)
        {
            // The Left side becomes the first scene and the Right side the second;
            // RenderMultipleScenesToBitmap moves the first toward the positive view direction and
            // the second toward the negative one.
            var frontScene =
                this.GetConcreteDimensionsScene(projectPosition, jointSection, ExpansionJointSide.Left);
            var sideScene =
                this.GetConcreteDimensionsScene(projectPosition, jointSection, ExpansionJointSide.Right);
            // Wall installations (the two types checked by IsRotationOnXAxis) separate the scenes
            // along negative X; every other installation type separates them along positive Z.
            var viewDirection = this.IsRotationOnXAxis(projectPosition)
                ? new Vector3D(-1, 0, 0)
                : new Vector3D(0, 0, 1);

            // Spacing 300.0 is the gap, in model units, left between the two scenes' bounding
            // boxes along the view direction; both sides are then rendered from the top view.
            return this.RenderMultipleScenesToBitmap(frontScene, sideScene, viewDirection, 300.0,
                this.GetTopViewType(projectPosition));
        }

        /// <summary>
        /// Exports the concrete dimensions scene.
        /// </summary>
        /// <param name="projectPosition">The project position.</param>
        /// <param name="jointSection">The joint section.</param>
        /// <param name="jointSide">The joint side.</param>
        /// <returns>The rendered image.</returns>
        public byte[] ExportConcreteDimensionsScene(ProjectPosition projectPosition, ExpansionJointSection jointSection,
            ExpansionJointSide jointSide)
        {
            // Single-side variant: one scene, rendered from the top view, with no second scene to
            // place.
            var scene = this.GetConcreteDimensionsScene(projectPosition, jointSection, jointSide);
            return this.RenderScene(scene, this.GetTopViewType(projectPosition));
        }

        /// <summary>
        /// Exports the scene of the dowel element positions.
        /// </summary>
        /// <param name="projectPosition">The project position.</param>
        /// <param name="jointSection">The joint section.</param>
        /// <param name="elementResult">The element result with dowel position properties.</param>
        /// <returns>The rendered image.</returns>
        public byte[] ExportDowelElementPositionsScene(ProjectPosition projectPosition,
            ExpansionJointSection jointSection, IElementResult elementResult)
        {
            // Both scenes come from GetDowelPositionScene; elementResult is passed through to it,
            // and the builders there do not receive it.
            var frontScene = this.GetDowelPositionScene(projectPosition, jointSection, elementResult,
                ExpansionJointSide.Left);
            var sideScene = this.GetDowelPositionScene(projectPosition, jointSection, elementResult,
                ExpansionJointSide.Right);

            // Same layout as the two-side concrete dimensions export: wall types separate along
            // negative X, others along positive Z, with a 300.0 gap, rendered from the top view.
            return this.RenderMultipleScenesToBitmap(frontScene, sideScene,
                this.IsRotationOnXAxis(projectPosition) ? new Vector3D(-1, 0, 0) : new Vector3D(0, 0, 1), 300.0,
                this.GetTopViewType(projectPosition));
        }

        /// <summary>
        /// Exports the scene of the dowel element positions.
        /// </summary>
        /// <param name="projectPosition">The project position.</param>
        /// <param name="jointSection">The joint section.</param>
        /// <param name="elementResult">The element result with dowel position properties.</param>
        /// <param name="jointSide">The joint side.</param>
        /// <returns>The rendered image.</returns>
        public byte[] ExportDowelElementPositionsScene(ProjectPosition projectPosition,
            ExpansionJointSection jointSection, IElementResult elementResult, ExpansionJointSide jointSide)
        {
            // Renders one side's dowel position scene from the top view.
            var scene = this.GetDowelPositionScene(projectPosition, jointSection, elementResult, jointSide);
            return this.RenderScene(scene, this.GetTopViewType(projectPosition));
        }

        /// <summary>
        /// Exports the scene of the dowel reinforcement.
        /// </summary>
        /// <param name="projectPosition">The project position.</param>
        /// <param name="jointSection">The joint section.</param>
        /// <param name="elementResult">The element result with dowel position properties.</param>
        /// <param name="elementPosition">The element position.</param>
        /// <param name="isSideView">The value indicating whether if the resulting image should show a side view.</param>
        /// <returns>The rendered image.</returns>
        public byte[] ExportDowelReinforcementScene(ProjectPosition projectPosition, ExpansionJointSection jointSection,
            IElementResult elementResult, ElementPosition elementPosition, bool isSideView)
        {
            // The two-side builder is created with isPreview false. Concrete parts, dowels,
            // reinforcement and labels are added for both sides before any dimensions, and the
            // dimension plane and camera then depend on isSideView and the installation type.
            var builder = this.GetDowelBuilder(projectPosition, jointSection, elementPosition, ReinforcementResultType.Normal, false);
            builder.AddConcreteElementPart(ExpansionJointSide.Left, true);
            builder.AddConcreteElementPart(ExpansionJointSide.Right, true);
            builder.AddDowelElement(ExpansionJointSide.Left);
            builder.AddDowelElement(ExpansionJointSide.Right);
            builder.AddReinforcement(ExpansionJointSide.Left);
            builder.AddReinforcement(ExpansionJointSide.Right);
            builder.AddReinforcementLabels(ExpansionJointSide.Left);
            builder.AddReinforcementLabels(ExpansionJointSide.Right);

            // Side view: dimensions are drawn in the plane that faces the chosen camera, and the
            // camera is not rotated.
            if (isSideView)
            {
                // For wall installations the side view uses the XY plane and the view from
                // CreateIsometricViewType (Rear for the two wall types).
                if (this.IsRotationOnXAxis(projectPosition))
                {
                    builder.AddReinforcementDimensionsXY(ExpansionJointSide.Left);
                    builder.AddReinforcementDimensionsXY(ExpansionJointSide.Right);
                    builder.AddAnchorageLengthLabel(ExpansionJointSide.Left, DrawingPlane.XY);
                    builder.AddAnchorageLengthLabel(ExpansionJointSide.Right, DrawingPlane.XY);

                    return this.RenderScene(builder.GetScene(), this.CreateIsometricViewType(projectPosition));
                }

                // For the other installations the side view uses the ZX plane and the front view
                // (Rear for the plate types).
                builder.AddReinforcementDimensionsZX(ExpansionJointSide.Left);
                builder.AddReinforcementDimensionsZX(ExpansionJointSide.Right);
                builder.AddAnchorageLengthLabel(ExpansionJointSide.Left, DrawingPlane.ZX);
                builder.AddAnchorageLengthLabel(ExpansionJointSide.Right, DrawingPlane.ZX);

                return this.RenderScene(builder.GetScene(), this.GetFrontViewType(projectPosition));
            }

            // Not a side view: each branch swaps the plane used by the side view for the same
            // installation group, and the camera is then turned 90 degrees about Z.
            if (this.IsRotationOnXAxis(projectPosition))
            {
                builder.AddReinforcementDimensionsZX(ExpansionJointSide.Left);
                builder.AddReinforcementDimensionsZX(ExpansionJointSide.Right);
                builder.AddAnchorageLengthLabel(ExpansionJointSide.Left, DrawingPlane.ZX);
                builder.AddAnchorageLengthLabel(ExpansionJointSide.Right, DrawingPlane.ZX);

                // Wall installations: ZX dimensions, seen from the front view (Left for the wall
                // types) and rotated 90 degrees about the Z axis.
                return this.RenderRotatedScene(builder.GetScene(), this.GetFrontViewType(projectPosition),
                    Vector3D.AxisZ, 90.0);
            }

            // Other installations: XY dimensions, seen from the CreateIsometricViewType view (Left
            // for the plate types) and rotated 90 degrees about Z.
            builder.AddReinforcementDimensionsXY(ExpansionJointSide.Left);
            builder.AddReinforcementDimensionsXY(ExpansionJointSide.Right);
            builder.AddAnchorageLengthLabel(ExpansionJointSide.Left, DrawingPlane.XY);
            builder.AddAnchorageLengthLabel(ExpansionJointSide.Right, DrawingPlane.XY);

            return this.RenderRotatedScene(builder.GetScene(), this.CreateIsometricViewType(projectPosition),
                Vector3D.AxisZ, 90.0);
        }

        /// <summary>
        /// Exports the scene of the dowel reinforcement.
        /// </summary>
        /// <param name="projectPosition">The project position.</param>
        /// <param name="jointSection">The joint section.</param>
        /// <param name="elementResult">The element result with dowel position properties.</param>
        /// <param name="elementPosition">The element position.</param>
        /// <param name="jointSide">The joint side.</param>
        /// <param name="isSideView">The value indicating whether if the resulting image should show a side view.</param>
        /// <returns>The rendered image.</returns>
        public byte[] ExportDowelReinforcementScene(ProjectPosition projectPosition, ExpansionJointSection jointSection,
            IElementResult elementResult, ElementPosition elementPosition, ExpansionJointSide jointSide,
            bool isSideView)
        {
            // Single-side variant built with isPreview true. Unlike the two-side overload it does
            // not branch on the installation type: side view always means ZX and the front view,
            // otherwise XY and a rotated CreateIsometricViewType view.
            var builder = this.GetDowelBuilder(projectPosition, jointSection, elementPosition, ReinforcementResultType.Normal, true);
            builder.AddConcreteElementPart(jointSide, true);
            builder.AddDowelElement(jointSide);
            builder.AddReinforcement(jointSide);
            builder.AddReinforcementLabels(jointSide);

            // Side view: ZX plane dimensions and anchorage label, rendered unrotated from the
            // front view.
            if (isSideView)
            {
                builder.AddReinforcementDimensionsZX(jointSide);
                builder.AddAnchorageLengthLabel(jointSide, DrawingPlane.ZX);

                return this.RenderScene(builder.GetScene(), this.GetFrontViewType(projectPosition));
            }

            // Non-side view: XY plane dimensions, then the camera is turned 90 degrees about Z
            // after the view is set.
            builder.AddReinforcementDimensionsXY(jointSide);
            builder.AddAnchorageLengthLabel(jointSide, DrawingPlane.XY);

            return this.RenderRotatedScene(builder.GetScene(), this.CreateIsometricViewType(projectPosition),
                Vector3D.AxisZ, 90.0);
        }

        /// <summary>
        /// Exports the scene of the dowel shear reinforcement.
        /// </summary>
        /// <param name="projectPosition">The project position.</param>
        /// <param name="jointSection">The joint section.</param>
        /// <param name="elementResult">The element result with dowel position properties.</param>
        /// <param name="elementPosition">The element position.</param>
        /// <param name="isSideView">The value indicating whether if the resulting image should show a side view.</param>
        /// <returns>The rendered image.</returns>
        public byte[] ExportDowelShearReinforcementScene(ProjectPosition projectPosition,
            ExpansionJointSection jointSection, IElementResult elementResult, ElementPosition elementPosition,
            bool isSideView)
        {
            // Same build order as the two-side reinforcement export, but with the Shear result
            // type. Here the dimension plane depends only on isSideView, not on the installation
            // type.
            var builder = this.GetDowelBuilder(projectPosition, jointSection, elementPosition, ReinforcementResultType.Shear, false);
            builder.AddConcreteElementPart(ExpansionJointSide.Left, true);
            builder.AddConcreteElementPart(ExpansionJointSide.Right, true);
            builder.AddDowelElement(ExpansionJointSide.Left);
            builder.AddDowelElement(ExpansionJointSide.Right);
            builder.AddReinforcement(ExpansionJointSide.Left);
            builder.AddReinforcement(ExpansionJointSide.Right);
            builder.AddReinforcementLabels(ExpansionJointSide.Left);
            builder.AddReinforcementLabels(ExpansionJointSide.Right);

            // Side view: ZX dimensions for both sides, unrotated front view.
            if (isSideView)
            {
                builder.AddReinforcementDimensionsZX(ExpansionJointSide.Left);
                builder.AddReinforcementDimensionsZX(ExpansionJointSide.Right);
                builder.AddAnchorageLengthLabel(ExpansionJointSide.Left, DrawingPlane.ZX);
                builder.AddAnchorageLengthLabel(ExpansionJointSide.Right, DrawingPlane.ZX);

                return this.RenderScene(builder.GetScene(), this.GetFrontViewType(projectPosition));
            }

            // Non-side view: XY dimensions for both sides, CreateIsometricViewType view turned 90
            // degrees about Z.
            builder.AddReinforcementDimensionsXY(ExpansionJointSide.Left);
            builder.AddReinforcementDimensionsXY(ExpansionJointSide.Right);
            builder.AddAnchorageLengthLabel(ExpansionJointSide.Left, DrawingPlane.XY);
            builder.AddAnchorageLengthLabel(ExpansionJointSide.Right, DrawingPlane.XY);

            return this.RenderRotatedScene(builder.GetScene(), this.CreateIsometricViewType(projectPosition),
                Vector3D.AxisZ, 90.0);
        }

        /// <summary>
        /// Exports the scene of the dowel shear reinforcement.
        /// </summary>
        /// <param name="projectPosition">The project position.</param>
        /// <param name="jointSection">The joint section.</param>
        /// <param name="elementResult">The element result with dowel position properties.</param>
        /// <param name="elementPosition">The element position.</param>
        /// <param name="jointSide">The joint side.</param>
        /// <param name="isSideView">The value indicating whether if the resulting image should show a side view.</param>
        /// <returns>The rendered image.</returns>
        public byte[] ExportDowelShearReinforcementScene(ProjectPosition projectPosition,
            ExpansionJointSection jointSection, IElementResult elementResult, ElementPosition elementPosition,
            ExpansionJointSide jointSide, bool isSideView)
        {
            // Single-side shear variant with isPreview true; it follows the same side and non-side
            // branches as the single-side normal reinforcement export.
            var builder = this.GetDowelBuilder(projectPosition, jointSection, elementPosition, ReinforcementResultType.Shear, true);
            builder.AddConcreteElementPart(jointSide, true);
            builder.AddDowelElement(jointSide);
            builder.AddReinforcement(jointSide);
            builder.AddReinforcementLabels(jointSide);

            if (isSideView)
            {
                builder.AddReinforcementDimensionsZX(jointSide);
                builder.AddAnchorageLengthLabel(jointSide, DrawingPlane.ZX);

                return this.RenderScene(builder.GetScene(), this.GetFrontViewType(projectPosition));
            }

            builder.AddReinforcementDimensionsXY(jointSide);
            builder.AddAnchorageLengthLabel(jointSide, DrawingPlane.XY);

            return this.RenderRotatedScene(builder.GetScene(), this.CreateIsometricViewType(projectPosition),
                Vector3D.AxisZ, 90.0);
        }

        /// <summary>
        /// Exports the expansion joint geometry scene.
        /// </summary>
        /// <param name="projectPosition">The project position.</param>
        /// <param name="jointSection">The joint section.</param>
        /// <returns>The rendered image.</returns>
        public byte[] ExportExpansionJointGeometryScene(ProjectPosition projectPosition,
            ExpansionJointSection jointSection)
        {
            // Both sides' concrete parts plus the joint dimensions in one scene, so no scene
            // placement is needed; rendered from the front view.
            var builder = this.GetExpansionJointBuilder(projectPosition, jointSection, false);
            builder.AddConcreteElementPart(ExpansionJointSide.Left, false);
            builder.AddConcreteElementPart(ExpansionJointSide.Right, false);
            builder.AddExpansionJointDimensions();

            return this.RenderScene(builder.GetScene(), this.GetFrontViewType(projectPosition));
        }

        /// <summary>
        /// Exports the expansion joint loads scene.
        /// </summary>
        /// <param name="projectPosition">The project position.</param>
        /// <param name="jointSection">The joint section.</param>
        /// <returns>The rendered image.</returns>
        public byte[] ExportExpansionJointLoadsScene(ProjectPosition projectPosition,
            ExpansionJointSection jointSection)
        {
            // Only the Left concrete part is added before the loads, and the result is rendered
            // from the top view.
            var builder = this.GetExpansionJointBuilder(projectPosition, jointSection, false);
            builder.AddConcreteElementPart(ExpansionJointSide.Left, false);

            builder.AddLoads();

            return this.RenderScene(builder.GetScene(), this.GetTopViewType(projectPosition));
        }

        /// <summary>
        /// Creates the view model.
        /// </summary>
        /// <returns>The view model.</returns>
        private static Model CreateViewportModel()
        {
            // Called once by the Lazy. It sets up a single-viewport model that
            // ConfigureViewportModel later adjusts per export, before each render.
            var model = new Model();

            model.Unlock("EYESHOT-LICENSE-KEY");
            model.InitializeViewports();

            model.Viewports[0].Grids.Add(new Grid());
            // A 1 by 1 size is only a starting value; ConfigureViewportModel sets the real bitmap
            // size before every render.
            model.Size = new Size(1, 1);

            model.Camera.ProjectionMode = projectionType.Orthographic;
            model.DisplayMode = displayType.Rendered;

            model.CreateControl();

            model.Rendered.PlanarReflections = false;
            model.Shaded.ShadowMode = shadowType.None;

            model.Viewports[0].Grid.Visible = false;

            // Guarantees an origin symbol exists, so ConfigureViewportModel can set
            // Viewports[0].OriginSymbol.Visible without a null check.
            if (model.Viewports[0].OriginSymbol == null)
            {
                model.Viewports[0].OriginSymbols.Add(new OriginSymbol());
            }

            // The symbol starts hidden; IsOriginVisible on each exporter decides whether it is
            // shown for a given render.
            var originSymbol = model.Viewports[0].OriginSymbol;
            originSymbol.LabelOrigin = "(0,0,0)";
            originSymbol.FontFamily = new System.Windows.Media.FontFamily("Tahoma");
            originSymbol.FontSize = 16;
            originSymbol.FontWeight = System.Windows.FontWeights.Bold;
            originSymbol.Visible = false;

            // A linear gradient background with a white top colour.
            model.Viewports[0].Background.StyleMode = backgroundStyleType.LinearGradient;
            model.Viewports[0].Background.TopColor =
                new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);

            // Compiles the model's user interface elements after the origin symbol and background
            // have been configured.
            model.CompileUserInterfaceElements();

            model.AmbientLight = System.Drawing.Color.White;

            return model;
        }

        /// <summary>
        /// Chooses the dowel position builder for the five supported ProjectPosition subtypes and
        /// copies this exporter's converters and Country onto it. The builder's IsOptimizedForPrint
        /// is always set true here; this exporter's own IsOptimizedForPrint only changes the
        /// display mode in ConfigureViewportModel.
        /// </summary>
        private IDowelPositionSceneBuilder GetDowelBuilder(ProjectPosition projectPosition,
            ExpansionJointSection jointSection, ElementPosition elementPosition, ReinforcementResultType type,
           bool isPreview)
        {
            if (projectPosition is SlabToSlabPosition slabToSlabPosition)
            {
                var builder = new SlabToSlabDowelPositionSceneBuilder(slabToSlabPosition, jointSection, elementPosition, type, isPreview);
                // Each branch applies the same four settings. A new supported position type needs
                // its own branch here and in GetExpansionJointBuilder, or it reaches the
                // exception.
                builder.IsOptimizedForPrint = true;
                builder.ConvertDimensionToString = this.ConvertDimensionToString;
                builder.ConvertForceToString = this.ConvertForceToString;
                builder.Country = this.Country;

                return builder;
            }

            if (projectPosition is WallToEndOfWallPosition wallToEndOfWallPosition)
            {
                var builder = new WallToEndOfWallDowelPositionSceneBuilder(wallToEndOfWallPosition, jointSection, elementPosition, type, isPreview);
                builder.IsOptimizedForPrint = true;
                builder.ConvertDimensionToString = this.ConvertDimensionToString;
                builder.ConvertForceToString = this.ConvertForceToString;
                builder.Country = this.Country;

                return builder;
            }

            if (projectPosition is WallToFaceOfWallPosition wallToFaceOfWallPosition)
            {
                var builder = new WallToFaceOfWallDowelPositionSceneBuilder(wallToFaceOfWallPosition, jointSection, elementPosition, type, isPreview);
                builder.IsOptimizedForPrint = true;
                builder.ConvertDimensionToString = this.ConvertDimensionToString;
                builder.ConvertForceToString = this.ConvertForceToString;
                builder.Country = this.Country;

                return builder;
            }

            if (projectPosition is SlabToGirderPosition slabToGirderPosition)
            {
                var builder = new SlabToGirderDowelPositionSceneBuilder(slabToGirderPosition, jointSection, elementPosition, type, isPreview);
                builder.IsOptimizedForPrint = true;
                builder.ConvertDimensionToString = this.ConvertDimensionToString;
                builder.ConvertForceToString = this.ConvertForceToString;
                builder.Country = this.Country;

                return builder;
            }

            if (projectPosition is SlabToWallPosition slabToWallPosition)
            {
                var builder = new SlabToWallDowelPositionSceneBuilder(slabToWallPosition, jointSection, elementPosition, type, isPreview);
                builder.IsOptimizedForPrint = true;
                builder.ConvertDimensionToString = this.ConvertDimensionToString;
                builder.ConvertForceToString = this.ConvertForceToString;
                builder.Country = this.Country;

                return builder;
            }

            // Reached when no type check matched. A null projectPosition also arrives here, and
            // GetType on it throws a NullReferenceException instead of the ArgumentException.
            throw new ArgumentException($"Type {projectPosition.GetType().Name} not supported.", nameof(projectPosition));
        }


        /// <summary>
        /// Counterpart of GetDowelBuilder for joint section scenes: the same five type checks in
        /// the same order, the same settings copied, and isPreview passed through.
        /// </summary>
        private IJointSectionSceneBuilder GetExpansionJointBuilder(ProjectPosition projectPosition,
            ExpansionJointSection jointSection, bool isPreview)
        {
            if (projectPosition is SlabToSlabPosition slabToSlabPosition)
            {
                var builder = new SlabToSlabJointSectionSceneBuilder(slabToSlabPosition, jointSection, isPreview);
                builder.IsOptimizedForPrint = true;
                builder.ConvertDimensionToString = this.ConvertDimensionToString;
                builder.ConvertForceToString = this.ConvertForceToString;
                builder.Country = this.Country;

                return builder;
            }

            if (projectPosition is WallToEndOfWallPosition wallToEndOfWallPosition)
            {
                var builder = new WallToEndOfWallJointSectionSceneBuilder(wallToEndOfWallPosition, jointSection, isPreview);
                builder.IsOptimizedForPrint = true;
                builder.ConvertDimensionToString = this.ConvertDimensionToString;
                builder.ConvertForceToString = this.ConvertForceToString;
                builder.Country = this.Country;

                return builder;
            }

            if (projectPosition is WallToFaceOfWallPosition wallToFaceOfWallPosition)
            {
                var builder = new WallToFaceOfWallJointSectionSceneBuilder(wallToFaceOfWallPosition, jointSection, isPreview);
                builder.IsOptimizedForPrint = true;
                builder.ConvertDimensionToString = this.ConvertDimensionToString;
                builder.ConvertForceToString = this.ConvertForceToString;
                builder.Country = this.Country;

                return builder;
            }

            if (projectPosition is SlabToGirderPosition slabToGirderPosition)
            {
                var builder = new SlabToGirderJointSectionSceneBuilder(slabToGirderPosition, jointSection, isPreview);
                builder.IsOptimizedForPrint = true;
                builder.ConvertDimensionToString = this.ConvertDimensionToString;
                builder.ConvertForceToString = this.ConvertForceToString;
                builder.Country = this.Country;

                return builder;
            }

            if (projectPosition is SlabToWallPosition slabToWallPosition)
            {
                var builder = new SlabToWallJointSectionSceneBuilder(slabToWallPosition, jointSection, isPreview);
                builder.IsOptimizedForPrint = true;
                builder.ConvertDimensionToString = this.ConvertDimensionToString;
                builder.ConvertForceToString = this.ConvertForceToString;
                builder.Country = this.Country;

                return builder;
            }

            // An unsupported subtype gives an ArgumentException that names the runtime type; null
            // input fails on GetType before the exception is built.
            throw new ArgumentException($"Type {projectPosition.GetType().Name} not supported.", nameof(projectPosition));
        }

        /// <summary>
        /// Renders two scenes side by side to bitmap.
        /// </summary>
        /// <param name="first">The first scene.</param>
        /// <param name="second">The second scene.</param>
        /// <param name="viewDirection">The direction along which the scenes are placed apart.</param>
        /// <param name="spacing">The spacing between the scenes.</param>
        /// <param name="viewType">The view type.</param>
        /// <returns>The rendered image.</returns>
        private byte[] RenderMultipleScenesToBitmap(Scene first, Scene second, Vector3D viewDirection, double spacing,
            viewType viewType)
        {
            // Everything up to the clear in finally runs under the lock, because the model and its
            // settings are shared by all exporters.
            lock (RenderLock)
            {
                var viewportModel = SharedModel;
                // This instance's settings are applied inside the lock; applying them outside
                // could let another export change the shared model between configuring and
                // rendering.
                this.ConfigureViewportModel();

                try
                {
                    // Loads both scenes and moves them apart along viewDirection; this must happen
                    // before ZoomFit so the fit covers both.
                    this.AddScenesToModel(viewportModel, first, second, viewDirection, spacing);

                    // SetView comes before ZoomFit, since the fit depends on the camera direction
                    // the view sets.
                    viewportModel.SetView(viewType);

                    // The fit uses the Accurate perspective mode, and labels are left out of the
                    // fit; ZoomFit gets a margin of 20.
                    viewportModel.Zoom.FitLabels = false;
                    viewportModel.Zoom.PerspectiveFitMode = Camera.perspectiveFitType.Accurate;
                    viewportModel.ZoomFit(20);

                    viewportModel.Invalidate();

                    // RenderToBitmap takes SuperSampling as its scale, and ResizeBitmap scales by
                    // the reciprocal. For example, a 2000 by 2000 render with SuperSampling 2.0 is
                    // resized by 0.5 to 1000 by 1000.
                    using (var bitmap = viewportModel.RenderToBitmap(this.SuperSampling))
                    using (var resizedBitmap = ResizeBitmap(bitmap, 1.0 / this.SuperSampling))
                    using (var stream = new System.IO.MemoryStream())
                    {
                        resizedBitmap.Save(stream, ImageFormat.Png);

                        return stream.ToArray();
                    }
                }
                finally
                {
                    // Runs on success and on exceptions: the scene's materials are disposed and
                    // the model is cleared, so the next export starts from an empty model.
                    foreach (var material in viewportModel.Materials)
                    {
                        material.Dispose();
                    }

                    viewportModel.Clear();
                }
            }
        }

        /// <summary>
        /// Same sequence as RenderScene, with one extra step: after SetView the camera is rotated
        /// by angle degrees about rotationAxis, and only then is the view fitted.
        /// </summary>
        private byte[] RenderRotatedScene(Scene scene, viewType viewType, Vector3D rotationAxis, double angle)
        {
            lock (RenderLock)
            {
                var viewportModel = SharedModel;
                this.ConfigureViewportModel();

                try
                {
                    this.AddSceneToModel(viewportModel, scene);

                    viewportModel.SetView(viewType);
                    // The rotation must come after SetView, because SetView replaces the camera
                    // orientation, and before ZoomFit, so the fit matches the rotated camera.
                    viewportModel.RotateCamera(rotationAxis, angle, false);

                    viewportModel.Zoom.FitLabels = false;
                    viewportModel.Zoom.PerspectiveFitMode = Camera.perspectiveFitType.Accurate;
                    viewportModel.ZoomFit(20);

                    viewportModel.Invalidate();

                    using (var bitmap = viewportModel.RenderToBitmap(this.SuperSampling))
                    using (var resizedBitmap = ResizeBitmap(bitmap, 1.0 / this.SuperSampling))
                    using (var stream = new System.IO.MemoryStream())
                    {
                        resizedBitmap.Save(stream, ImageFormat.Png);

                        return stream.ToArray();
                    }
                }
                finally
                {
                    foreach (var material in viewportModel.Materials)
                    {
                        material.Dispose();
                    }

                    viewportModel.Clear();
                }
            }
        }

        /// <summary>
        /// Single-scene render: it loads the scene, sets the view, fits with a margin of 20,
        /// renders with SuperSampling, resizes, and returns PNG bytes, clearing the shared model
        /// afterwards.
        /// </summary>
        private byte[] RenderScene(Scene scene, viewType viewType)
        {
            lock (RenderLock)
            {
                var viewportModel = SharedModel;
                this.ConfigureViewportModel();

                try
                {
                    this.AddSceneToModel(viewportModel, scene);

                    viewportModel.SetView(viewType);

                    viewportModel.Zoom.FitLabels = false;
                    viewportModel.Zoom.PerspectiveFitMode = Camera.perspectiveFitType.Accurate;
                    viewportModel.ZoomFit(20);

                    viewportModel.Invalidate();

                    using (var bitmap = viewportModel.RenderToBitmap(this.SuperSampling))
                    using (var resizedBitmap = ResizeBitmap(bitmap, 1.0 / this.SuperSampling))
                    using (var stream = new System.IO.MemoryStream())
                    {
                        resizedBitmap.Save(stream, ImageFormat.Png);

                        return stream.ToArray();
                    }
                }
                finally
                {
                    foreach (var material in viewportModel.Materials)
                    {
                        material.Dispose();
                    }

                    viewportModel.Clear();
                }
            }
        }

        /// <summary>
        /// Builds one side's dowel layout for a joint section builder with isPreview true: the
        /// concrete part, the vertical-load and horizontal-load dowels, and their spacings.
        /// </summary>
        private Scene GetDowelPositionScene(ProjectPosition projectPosition, ExpansionJointSection jointSection,
            IElementResult elementResult, ExpansionJointSide jointSide)
        {
            var builder = this.GetExpansionJointBuilder(projectPosition, jointSection, true);
            builder.AddConcreteElementPart(jointSide, true);
            builder.AddVerticalLoadDowelElements(jointSide);
            builder.AddHorizontalLoadDowelElements(jointSide);
            // Both boolean flags are passed as true for every side.
            builder.AddDowelElementSpacings(jointSide, true, true);

            return builder.GetScene();
        }

        /// <summary>
        /// The parameter is not read; every installation type gets the top view.
        /// </summary>
        private viewType GetTopViewType(ProjectPosition projectPosition)
        {
            return viewType.Top;
        }

        /// <summary>
        /// Plate installation types and any unlisted type use the Rear view; the two wall types use
        /// Left.
        /// </summary>
        private viewType GetFrontViewType(ProjectPosition projectPosition)
        {
            switch (projectPosition.InstallationType)
            {
                case InstallationType.PlateToPlate:
                case InstallationType.PlateToWall:
                case InstallationType.PlateToGirder:
                    return viewType.Rear;

                case InstallationType.WallToEndOfWall:
                case InstallationType.WallToFaceOfWall:
                    return viewType.Left;

                default:
                    return viewType.Rear;
            }
        }

        /// <summary>
        /// The mapping is the reverse of GetFrontViewType: plate types and unlisted types get Left,
        /// and the two wall types get Rear.
        /// </summary>
        private viewType CreateIsometricViewType(ProjectPosition projectPosition)
        {
            switch (projectPosition.InstallationType)
            {
                case InstallationType.PlateToPlate:
                case InstallationType.PlateToWall:
                case InstallationType.PlateToGirder:
                    return viewType.Left;

                case InstallationType.WallToEndOfWall:
                case InstallationType.WallToFaceOfWall:
                    return viewType.Rear;

                default:
                    return viewType.Left;
            }
        }

        /// <summary>
        /// Writes this instance's settings onto the shared model. Every value it sets is written on
        /// both branches, so nothing left by an earlier export with other settings carries over
        /// into this one.
        /// </summary>
        private void ConfigureViewportModel()
        {
            // Width and height are clamped to at least 1, so zero or negative values render a 1
            // pixel dimension instead of an empty size.
            SharedModel.Size = new Size(Math.Max(this.BitmapWidth, 1), Math.Max(this.BitmapHeight, 1));

            if (this.IsOptimizedForPrint)
            {
                SharedModel.DisplayMode = displayType.Flat;
            }
            else
            {
                SharedModel.DisplayMode = displayType.Rendered;
            }

            // The origin symbol exists because CreateViewportModel adds one when missing.
            SharedModel.Viewports[0].OriginSymbol.Visible = this.IsOriginVisible;

            if (this.UseOrthographicProjection)
            {
                SharedModel.Camera.ProjectionMode = projectionType.Orthographic;
            }
            else
            {
                SharedModel.Camera.ProjectionMode = projectionType.Perspective;
            }
        }

        /// <summary>
        /// True only for WallToFaceOfWall and WallToEndOfWall. The two-side exports use it to
        /// choose X instead of Z as the separation axis, and the reinforcement exports use it to
        /// choose the dimension plane.
        /// </summary>
        private bool IsRotationOnXAxis(ProjectPosition projectPosition)
        {
            return projectPosition.InstallationType == InstallationType.WallToFaceOfWall ||
                   projectPosition.InstallationType == InstallationType.WallToEndOfWall;
        }

        /// <summary>
        /// Returns a new bitmap that the caller must dispose; the source image is not changed.
        /// </summary>
        private static Bitmap ResizeBitmap(Bitmap image, double scale)
        {
            // Sizes are truncated toward zero, so 1999 pixels at a scale of 0.5 gives 999, not
            // 1000.
            var destinationWidth = (int)(image.Width * scale);
            var destinationHeight = (int)(image.Height * scale);

            // High quality interpolation, compositing and antialiasing are set before the single
            // DrawImage that stretches the source over the whole target.
            var bitmap = new Bitmap(destinationWidth, destinationHeight);

            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                graphics.DrawImage(image, new Rectangle(0, 0, destinationWidth, destinationHeight));
            }

            return bitmap;
        }

        /// <summary>
        /// Places two scenes side by side by measuring each one alone, then moving them to opposite
        /// sides of the origin along viewDirection. The result keeps a gap of spacing between their
        /// bounding boxes.
        /// </summary>
        private void AddScenesToModel(Model model, Scene first, Scene second, Vector3D viewDirection, double spacing)
        {
            // AddSceneToModel clears the model first, so the bounding box read after
            // UpdateBoundingBox covers only the first scene.
            this.AddSceneToModel(model, first);
            model.Entities.UpdateBoundingBox();

            var firstMin = model.Entities.BoxMin;
            var firstMax = model.Entities.BoxMax;
            var firstSize = model.Entities.BoxSize;
            var firstCenter = new Point3D(
                firstMin.X + 0.5 * (firstMax.X - firstMin.X),
                firstMin.Y + 0.5 * (firstMax.Y - firstMin.Y),
                firstMin.Z + 0.5 * (firstMax.Z - firstMin.Z));

            this.AddSceneToModel(model, second);
            model.Entities.UpdateBoundingBox();

            var secondMin = model.Entities.BoxMin;
            var secondMax = model.Entities.BoxMax;
            var secondSize = model.Entities.BoxSize;
            var secondCenter = new Point3D(
                secondMin.X + 0.5 * (secondMax.X - secondMin.X),
                secondMin.Y + 0.5 * (secondMax.Y - secondMin.Y),
                secondMin.Z + 0.5 * (secondMax.Z - secondMin.Z));

            // The first scene is loaded again because measuring the second cleared it. This leaves
            // only the first scene's entities in the model for the translation that follows.
            this.AddSceneToModel(model, first);

            // Along each non-zero axis, the scene's centre moves to the origin and then half its
            // size plus half the spacing toward viewDirection. For example, with viewDirection
            // (0,0,1), spacing 300, centre Z 50 and size Z 100, the Z shift is -50 + (50 + 150) =
            // 150, which puts the box between Z 150 and Z 250. Zero axes are not moved at all.
            var firstTranslation = new Vector3D(
                viewDirection.X == 0 ? 0 : -firstCenter.X + viewDirection.X * (0.5 * firstSize.X + 0.5 * spacing),
                viewDirection.Y == 0 ? 0 : -firstCenter.Y + viewDirection.Y * (0.5 * firstSize.Y + 0.5 * spacing),
                viewDirection.Z == 0 ? 0 : -firstCenter.Z + viewDirection.Z * (0.5 * firstSize.Z + 0.5 * spacing));

            model.Entities.Translate(firstTranslation);

            // The second scene is merged without clearing. AddOrReplace lets blocks, materials and
            // text styles with names already taken by the first scene be replaced instead of added
            // twice.
            foreach (var block in second.GetBlocks())
            {
                model.Blocks.AddOrReplace(block);
            }

            foreach (var material in second.GetMaterials())
            {
                model.Materials.AddOrReplace(material);
            }

            foreach (var textStyle in second.GetTextStyles())
            {
                model.TextStyles.AddOrReplace(textStyle);
            }

            // Layers are copied only when the second scene has some layer not named Default.
            // Layers whose names already exist in the model are skipped, Default included.
            if (second.GetLayers().Any(layer => layer.Name != "Default"))
            {
                foreach (var layer in second.GetLayers())
                {
                    if (model.Layers.Any(existingLayer => existingLayer.Name == layer.Name))
                    {
                        continue;
                    }

                    model.Layers.Add(layer);
                }
            }

            if (second.GetLabels().Any())
            {
                model.Labels.AddRange(second.GetLabels());
            }

            if (second.GetEntities().Any())
            {
                model.Entities.AddRange(second.GetEntities());
            }

            // Mirror of the first translation: the shift is subtracted along viewDirection. For
            // example, with centre Z 20, size Z 40 and spacing 300, the shift is -20 - (20 + 150)
            // = -190, so the box spans Z -190 to Z -150, leaving a 300 gap to the first scene's Z
            // 150.
            var secondTranslation = new Vector3D(
                viewDirection.X == 0 ? 0 : -secondCenter.X - viewDirection.X * (0.5 * secondSize.X + 0.5 * spacing),
                viewDirection.Y == 0 ? 0 : -secondCenter.Y - viewDirection.Y * (0.5 * secondSize.Y + 0.5 * spacing),
                viewDirection.Z == 0 ? 0 : -secondCenter.Z - viewDirection.Z * (0.5 * secondSize.Z + 0.5 * spacing));

            // Only the second scene's entities are moved here, since the model-wide Translate
            // above applied only to the first. Regen afterwards regenerates all model entities
            // after the moves.
            foreach (var entity in second.GetEntities())
            {
                entity.Translate(secondTranslation);
            }

            model.Entities.Regen(null);
        }

        /// <summary>
        /// Replaces the model contents with one scene's blocks, materials, text styles, layers,
        /// labels and entities.
        /// </summary>
        private void AddSceneToModel(Model model, Scene scene)
        {
            // Clearing first is what lets AddScenesToModel measure one scene at a time; it also
            // means that any caller loading two scenes keeps only the last one.
            model.Clear();

            foreach (var block in scene.GetBlocks())
            {
                model.Blocks.Add(block);
            }

            foreach (var material in scene.GetMaterials())
            {
                model.Materials.Add(material);
            }

            foreach (var textStyle in scene.GetTextStyles())
            {
                model.TextStyles.Add(textStyle);
            }

            // Layers named Default are filtered out, so a Default layer is never copied from a
            // scene, and nothing is added when the scene has no other layers.
            if (scene.GetLayers().Any(layer => layer.Name != "Default"))
            {
                model.Layers.AddRange(scene.GetLayers().Where(layer => layer.Name != "Default").ToList());
            }

            if (scene.GetLabels().Any())
            {
                model.Labels.AddRange(scene.GetLabels());
            }

            if (scene.GetEntities().Any())
            {
                model.Entities.AddRange(scene.GetEntities());
            }
        }
    }
}
