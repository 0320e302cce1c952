/*
 * Serves as the shared base for builders that assemble a Scene of blocks, entities, labels,
 * layers, materials and text styles for dowel connections and their loads. The constructor creates
 * the scene with a default layer and sets the arrow scale factor, from which all arrow dimensions
 * are derived on each read. Derived builders add content through the protected Add methods, turn
 * loads into blocks of arrow meshes with the Create...Block methods that call the arrow factories,
 * and read the scene through GetScene. Further helpers build polyhedra, sine-wave paths, bisectors
 * and turn directions, and look up design results for a joint section.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using devDept.Geometry;
using devDept.Eyeshot.Labels;

using torronia.Toolkit.Geometry;

using TelvoZo.Fensanor.Entities;

using MaterialLibrary;
using Material = devDept.Graphics.Material;

namespace TelvoZo.Fensanor.Visualization
{
	/// <summary>
	/// Abstract base class for implementing a scene builder.
	/// </summary>
	public abstract partial class SceneBuilder : ISceneBuilder
	{
		#region Constants

		protected static readonly Color ColorDimensionLine = Color.Blue;

        /// <summary>
        /// Alpha 150 of 255 makes joint surfaces partly transparent.
        /// </summary>
        protected static readonly Color ColorExpansionJoint = Color.FromArgb(150, Color.White);
        protected static readonly Color ColorExpansionJointWithConnection = Color.FromArgb(150, Color.SkyBlue);

		protected static readonly Color ColorLineLoad = Color.FromArgb(255, Color.Tomato);
		protected static readonly Color ColorUniformLineLoad = Color.FromArgb(255, Color.Tomato);
		protected static readonly Color ColorPointLoad = Color.FromArgb(255, Color.Tomato);
		protected static readonly Color ColorDesignLoad = Color.FromArgb(255, Color.Tomato);
		protected static readonly Color ColorPermanentLoad = Color.FromArgb(255, Color.Tomato);
		/// <summary>
		/// All load colors above share one shade; only variable loads differ, which separates the
		/// upper stacked arrows in characteristic blocks.
		/// </summary>
		protected static readonly Color ColorVariableLoad = Color.FromArgb(255, Color.DarkOrange);

		protected static readonly Color ColorPathNode = Color.FromArgb(255, Color.Gold);

		protected static readonly Color ColorConcrete = Color.FromArgb(255, Color.LightGray);
		/// <summary>
		/// Alpha 128 gives half transparency.
		/// </summary>
		protected static readonly Color ColorConcreteTransparent = Color.FromArgb(128, Color.LightGray);
        protected static readonly Color ColorReinforcement = Color.FromArgb(255, Color.SteelBlue);

		protected static readonly Color ColorDowelSystemElement = ColorSupport.GetColorFor(ReinforcementElementTypes.DowelSystem);

        protected static readonly Color FillColorConcreteElementLabel = Color.White;
        protected static readonly Color FillColorLoadLabel = Color.LightSalmon;
        protected static readonly Color FillColorReinforcementLabel = Color.PowderBlue;

        protected static readonly Color FontColorConcreteElementLabel = Color.Black;
        protected static readonly Color FontColorLoadLabel = Color.Black;
        protected static readonly Color FontColorReinforcementLabel = Color.Black;

        protected static readonly Font FontConcreteElementLabel = new Font("Arial", 11f, FontStyle.Bold);
        protected static readonly Font FontLoadLabel = new Font("Arial", 11f, FontStyle.Bold);
        protected static readonly Font FontReinforcementLabel = new Font("Arial", 11f, FontStyle.Bold);

	    /// <summary>
	    /// Plain numbers in scene units. LoadArrowSlices is the segment count passed to every
	    /// Mesh.CreateArrow call. LoadArrowStackSpacing is the gap added between a lower arrow's
	    /// top and the arrow stacked on it.
	    /// </summary>
	    protected static readonly double ExpansionJointPathNodeRadius = 40;
        protected static readonly int LoadArrowSlices = 20;
        protected static readonly double LoadArrowStackSpacing = 5;

        protected static readonly double LoadJointEdgeDistance = 50;

        protected static readonly double UnboundedConcreteEdgeDistance = 1200;
        protected static readonly double UnboundedReinforcementLength = 800;

	    protected static readonly double DimensionLineTextFactor = 0.01;
	    /// <summary>
	    /// Derived from the text factor, so 0.02.
	    /// </summary>
	    protected static readonly double DimensionLineHeightFactor = SceneBuilder.DimensionLineTextFactor * 2;

		/// <summary>
		/// Each name serves both as the key for the existence check in its Add...Material method
		/// and as the material's name, so each material is added at most once per scene.
		/// </summary>
		protected const string LeftConcreteMaterialId = "LeftConcrete";
		protected const string RightConcreteMaterialId = "RightConcrete";
        protected const string TransparentLeftConcreteMaterialId = "TransparentLeftConcrete";
        protected const string TransparentRightConcreteMaterialId = "TransparentRightConcrete";

		#endregion

		#region Fields

		/// <summary>
		/// The single scene that every Add method writes into and GetScene returns; it is created
		/// in the constructor.
		/// </summary>
		private Scene scene;

		/// <summary>
		/// Read each time an arrow mesh is created: when false the mesh is marked LightWeight. It
		/// must be set before blocks are built, because meshes that already exist keep their
		/// setting.
		/// </summary>
		private bool isOptimizedForPrint;

		/// <summary>
		/// Multiplier behind the four arrow dimension properties.
		/// </summary>
		private double loadArrowScaleFactor;

		#endregion

		#region Construction

		/// <summary>
		/// With the factor 4.0 the arrows get shaft length 280, shaft radius 30, head length 120
		/// and head radius 50.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneBuilder()
		{
			this.isOptimizedForPrint = false;
			this.scene = new Scene();

            this.scene.AddLayer(new Layer("Default", Color.White));

			this.LoadArrowScaleFactor = 4.0;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Is optimized for print.
		/// </summary>
		public bool IsOptimizedForPrint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.isOptimizedForPrint; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.isOptimizedForPrint = value; }
		}

		/// <summary>
		/// Gets the scene.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Scene GetScene()
		{
			// Returns the scene that the Add methods have filled so far.
			return this.scene;
		}

		#endregion

		#region Protected Properties

		/// <summary>
		/// Changing this scales every arrow created afterwards, because the four dimension
		/// properties below multiply it on each read; arrows already built keep their size.
		/// </summary>
		protected double LoadArrowScaleFactor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return loadArrowScaleFactor; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { loadArrowScaleFactor = value; }
		}

		/// <summary>
		/// Target shaft length for the largest load in a block: the Create...Block methods divide
		/// it by the largest magnitude to get their load scale.
		/// </summary>
		protected double LoadArrowBaseLength
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 70 * this.LoadArrowScaleFactor; }
		}

		protected double LoadArrowBaseRadius
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 7.5 * this.LoadArrowScaleFactor; }
		}
		protected double LoadArrowHeadLength
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 30 * this.LoadArrowScaleFactor; }
		}

		protected double LoadArrowHeadRadius
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 12.5 * this.LoadArrowScaleFactor; }
		}

		#endregion

		#region Protected Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddBlock(Block block)
		{
			this.scene.AddBlock(block);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddBlocks(IEnumerable<Block> blocks)
		{
			foreach (Block block in blocks)
			{
				this.AddBlock(block);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddLeftConcreteMaterial()
		{
			Bitmap bitmap;
			Material material;

			// The check by id means repeated calls add the material only once. The bitmap is a new
			// Bitmap built from the preset texture image, and the lighting values come from the
			// bright concrete preset.
			if (!this.scene.GetMaterials().Contains(LeftConcreteMaterialId))
			{
				bitmap = new Bitmap(ConcreteMaterials.BrightConcreteMaterial.TextureImage);

				material = new Material(LeftConcreteMaterialId);
				material.TextureImage = bitmap;
				material.Environment = ConcreteMaterials.BrightConcreteMaterial.Environment;
				material.Ambient = ConcreteMaterials.BrightConcreteMaterial.Ambient;
				material.Specular = ConcreteMaterials.BrightConcreteMaterial.Specular;

				this.scene.AddMaterial(material);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddRightConcreteMaterial()
		{
			Bitmap bitmap;
			Material material;

			// Same as the left material but taken from the dark concrete preset.
			if (!this.scene.GetMaterials().Contains(RightConcreteMaterialId))
			{
				bitmap = new Bitmap(ConcreteMaterials.DarkConcreteMaterial.TextureImage);

				material = new Material(RightConcreteMaterialId);
				material.TextureImage = bitmap;
				material.Environment = ConcreteMaterials.DarkConcreteMaterial.Environment;
				material.Ambient = ConcreteMaterials.DarkConcreteMaterial.Ambient;
				material.Specular = ConcreteMaterials.DarkConcreteMaterial.Specular;

				this.scene.AddMaterial(material);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddTransparentLeftConcreteMaterial()
        {
            Bitmap bitmap;
            Material material;

            if (!this.scene.GetMaterials().Contains(TransparentLeftConcreteMaterialId))
            {
                bitmap = new Bitmap(ConcreteMaterials.BrightConcreteMaterial.TextureImage);

                material = new Material(TransparentLeftConcreteMaterialId);
                material.TextureImage = bitmap;
                material.Environment = ConcreteMaterials.BrightConcreteMaterial.Environment;
                material.Ambient = ConcreteMaterials.BrightConcreteMaterial.Ambient;
                material.Specular = ConcreteMaterials.BrightConcreteMaterial.Specular;
                // Diffuse alpha 128 is the only difference from the left material and makes the
                // surface half transparent.
                material.Diffuse = Color.FromArgb(128, Color.White);

                this.scene.AddMaterial(material);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddTransparentRightConcreteMaterial()
        {
            Bitmap bitmap;
            Material material;

            if (!this.scene.GetMaterials().Contains(TransparentRightConcreteMaterialId))
            {
                bitmap = new Bitmap(ConcreteMaterials.DarkConcreteMaterial.TextureImage);

                material = new Material(TransparentRightConcreteMaterialId);
                material.TextureImage = bitmap;
                material.Environment = ConcreteMaterials.DarkConcreteMaterial.Environment;
                material.Ambient = ConcreteMaterials.DarkConcreteMaterial.Ambient;
                material.Specular = ConcreteMaterials.DarkConcreteMaterial.Specular;
                // Half-transparent counterpart of the right material, taken from the dark preset.
                material.Diffuse = Color.FromArgb(128, Color.White);

                this.scene.AddMaterial(material);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddEntity(Entity entity)
		{
			this.scene.AddEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddLabel(Label label)
		{
            this.scene.AddLabel(label);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddLayer(Layer layer)
        {
            this.scene.AddLayer(layer);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddMaterial(Material material)
		{
			this.scene.AddMaterial(material);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddTextStyle(TextStyle textStyle)
        {
            this.scene.AddTextStyle(textStyle);
        }

        /// <summary>
        /// Returns the turn direction at p2 from the sign of the cross product of p1→p2 and p2→p3.
        /// The result is 1 for a left (counterclockwise) turn, -1 for a right turn and 0 for
        /// collinear points, with no tolerance. Example: (0,0), (1,0), (1,1) gives 1·1 − 0·0 = 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected int Ccw(Point2d p1, Point2d p2, Point2d p3)
        {
            double ccw = (p2.X - p1.X) * (p3.Y - p2.Y) - (p2.Y - p1.Y) * (p3.X - p2.X);
            
            if (ccw > 0)
            {
                return 1;
            }
            else if (ccw < 0)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Creates a block with arrows representing a point load.
        /// </summary>
        /// <param name="name">The block's name</param>
        /// <param name="load">The load</param>
        /// <param name="loadType">The load type</param>
        /// <param name="isDynamicLoad">For design loads: 
        /// <c>true</c> creates a graphical representation of the dynamic load; <c>false</c>  creates a graphical representation of the design load</param>
        /// <returns>Block with entities representing the assumed load</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Block CreatePointLoadBlock(string name, PointLoad load, LoadType loadType, bool isDynamicLoad = false)
        {
            Block block;
            double loadScale, loadLength;
            Mesh loadArrow, maxLoadArrow;

            block = new Block(name);

            if (loadType == LoadType.Design)
            {
                if (isDynamicLoad)
                {
                    loadLength = Math.Max(SceneBuilder.Abs(load.DynamicLoad), SceneBuilder.Abs(load.DynamicLoadAmplitude));
                    // Both arrows share one scale, so the larger magnitude maps to
                    // LoadArrowBaseLength; a zero maximum gives scale 0 and minimal arrows instead
                    // of a division by zero. Example: dynamic 10 and amplitude 20 give scale 280 /
                    // 20 = 14.
                    loadScale = loadLength == 0 ? 0 : this.LoadArrowBaseLength / loadLength;

                    loadArrow = CreateArrowEntity(load.DynamicLoad, loadScale, ColorPermanentLoad);
                    block.Entities.Add(loadArrow);

                    maxLoadArrow = CreateDoubleArrowEntity(load.DynamicLoadAmplitude, loadScale, ColorVariableLoad);
                    // Stacks the amplitude arrows above the first arrow by its signed scaled load
                    // plus head length plus spacing; with dynamic load 10 and scale 14 that is 140
                    // + 120 + 5 = 265.
                    maxLoadArrow.Translate(new Vector3D(0, 0, load.DynamicLoad * loadScale + this.LoadArrowHeadLength + SceneBuilder.LoadArrowStackSpacing));
                    block.Entities.Add(maxLoadArrow);
                }
                else
                {
                    loadLength = SceneBuilder.Abs(load.DesignLoad);
                    loadScale = loadLength == 0 ? 0 : this.LoadArrowBaseLength / loadLength;

                    loadArrow = CreateArrowEntity(load.DesignLoad, loadScale, ColorDesignLoad);
                    block.Entities.Add(loadArrow);
                }
            }
            else if (loadType == LoadType.Characteristic)
            {
                // Characteristic blocks scale permanent and variable arrows together by the larger
                // of the two magnitudes.
                loadLength = Math.Max(SceneBuilder.Abs(load.CharPermanentLoad), SceneBuilder.Abs(load.CharVariableLoad));
                loadScale = loadLength == 0 ? 0 : this.LoadArrowBaseLength / loadLength;

                loadArrow = CreateArrowEntity(load.CharPermanentLoad, loadScale, ColorPermanentLoad);
                block.Entities.Add(loadArrow);

                maxLoadArrow = CreateArrowEntity(load.CharVariableLoad, loadScale, ColorVariableLoad);
                // The offset uses the signed permanent value, so a negative permanent load lowers
                // the stacked variable arrow.
                maxLoadArrow.Translate(new Vector3D(0, 0, load.CharPermanentLoad * loadScale + this.LoadArrowHeadLength + SceneBuilder.LoadArrowStackSpacing));
                block.Entities.Add(maxLoadArrow);
            }

            // Any other load type leaves the block empty.
            return block;
        }

        /// <summary>
        /// Creates a block with arrows representing a uniform line load.
        /// </summary>
        /// <param name="name">The block's name</param>
        /// <param name="load">The load</param>
        /// <param name="loadType">The load type</param>
        /// <param name="isDynamicLoad">For design loads: 
        /// <c>true</c> creates a graphical representation of the dynamic load; <c>false</c>  creates a graphical representation of the design load</param>
        /// <returns>Block with entities representing the assumed load</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Block CreateUniformLineLoadBlock(string name, UniformLineLoad load, LoadType loadType, bool isDynamicLoad = false)
        {
            Block block;
            double loadScale, loadLength;
            IEnumerable<Mesh> loadArrows, maxLoadArrows;

            // Arrows are laid out along +X from 0 over the absolute span and, if the load runs
            // backwards, rotated afterwards. Start and end load values are passed equal, so every
            // arrow in a row has the same height.
            block = new Block(name);

            if (loadType == LoadType.Design)
            {
                if (isDynamicLoad)
                {
                    loadLength = Math.Max(SceneBuilder.Abs(load.DynamicLoad), SceneBuilder.Abs(load.DynamicLoadAmplitude));
                    loadScale = loadLength == 0 ? 0 : this.LoadArrowBaseLength / loadLength;

                    loadArrows = CreateArrowEntities(SceneBuilder.Abs(load.EndPosition - load.StartPosition), load.DynamicLoad, load.DynamicLoad, loadScale, ColorDesignLoad);
                    block.Entities.AddRange(loadArrows);

                    maxLoadArrows = CreateDoubleArrowEntities(SceneBuilder.Abs(load.EndPosition - load.StartPosition), load.DynamicLoadAmplitude, load.DynamicLoadAmplitude, loadScale, ColorDesignLoad);

                    // Each lazily created amplitude arrow is translated and added within this one
                    // enumeration, because enumerating maxLoadArrows again would yield fresh,
                    // untranslated meshes.
                    foreach (Mesh maxLoadArrow in maxLoadArrows)
                    {
                        maxLoadArrow.Translate(0, 0, load.DynamicLoad * loadScale + this.LoadArrowHeadLength + SceneBuilder.LoadArrowStackSpacing);
                        block.Entities.Add(maxLoadArrow);
                    }
                }
                else
                {
                    loadLength = SceneBuilder.Abs(load.DesignLoad);
                    loadScale = loadLength == 0 ? 0 : this.LoadArrowBaseLength / loadLength;

                    loadArrows = CreateArrowEntities(SceneBuilder.Abs(load.EndPosition - load.StartPosition), load.DesignLoad, load.DesignLoad, loadScale, ColorDesignLoad);
                    block.Entities.AddRange(loadArrows);
                }
            }
            else if (loadType == LoadType.Characteristic)
            {
                loadLength = Math.Max(SceneBuilder.Abs(load.CharPermanentLoad), SceneBuilder.Abs(load.CharVariableLoad));
                loadScale = loadLength == 0 ? 0 : this.LoadArrowBaseLength / loadLength;

                loadArrows = CreateArrowEntities(SceneBuilder.Abs(load.EndPosition - load.StartPosition), load.CharPermanentLoad, load.CharPermanentLoad, loadScale, ColorPermanentLoad);
                block.Entities.AddRange(loadArrows);

                maxLoadArrows = CreateArrowEntities(SceneBuilder.Abs(load.EndPosition - load.StartPosition), load.CharVariableLoad, load.CharVariableLoad, loadScale, ColorVariableLoad);

                foreach (Mesh maxLoadArrow in maxLoadArrows)
                {
                    maxLoadArrow.Translate(0, 0, load.CharPermanentLoad * loadScale + this.LoadArrowHeadLength + SceneBuilder.LoadArrowStackSpacing);
                    block.Entities.Add(maxLoadArrow);
                }
            }

            // A span given from high to low position is mirrored by a half turn about the Z axis
            // through the origin. Arrows built on 0..length end up on -length..0, and their Z
            // direction is unchanged.
            if (load.StartPosition > load.EndPosition)
            {
                foreach (Entity entity in block.Entities)
                {
                    entity.Rotate(Math.PI, Vector3D.AxisZ);
                }
            }

            return block;
        }

        /// <summary>
        /// Draws a piecewise linear load. Each pair of consecutive waypoints becomes one row of
        /// interpolated arrows as long as their position difference, shifted along X by the
        /// distance of the segment's first waypoint from the first waypoint. All rows share one
        /// scale that maps the largest magnitude among the waypoints to LoadArrowBaseLength. At
        /// least one waypoint is needed, since First throws on an empty list; a single waypoint
        /// yields an empty block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Block CreateLineLoadBlock(string name, LineLoad load, LoadType loadType, bool isDynamicLoad = false)
        {
            Block block;
            double loadScale, loadLengthMax, offset;
            int loadDirectionFactor;
            LineLoadWaypoint firstWaypoint, previousWaypoint;
            IEnumerable<Mesh> loadArrows, maxLoadArrows;

            block = new Block(name);

            // The factor is -1 when positions decrease from first to last; multiplied with the
            // negative offsets of such a load, it keeps the row shifts positive before the final
            // half turn. Example: positions 500, 200, 0 give a row of length 300 at X 0 and a row
            // of length 200 at X 300.
            loadDirectionFactor = load.Waypoints.First().Position > load.Waypoints.Last().Position ? -1 : 1;

            if (loadType == LoadType.Design)
            {
                if (isDynamicLoad)
                {
                    loadLengthMax = load.Waypoints.Max(w => Math.Max(Math.Abs(w.DynamicLoad), Math.Abs(w.DynamicLoadAmplitude)));
                    loadScale = loadLengthMax == 0 ? 0 : this.LoadArrowBaseLength / loadLengthMax;

                    firstWaypoint = load.Waypoints.First();
                    previousWaypoint = firstWaypoint;
                    offset = 0;

                    foreach (LineLoadWaypoint waypoint in load.Waypoints.Skip(1))
                    {
                        loadArrows = CreateArrowEntities(
                            SceneBuilder.Abs(waypoint.Position - previousWaypoint.Position),
                            previousWaypoint.DynamicLoad,
                            waypoint.DynamicLoad,
                            loadScale,
                            ColorDesignLoad);

                        foreach (Mesh loadArrow in loadArrows)
                        {
                            loadArrow.Translate(loadDirectionFactor * offset, 0, 0);
                            block.Entities.Add(loadArrow);
                        }

                        maxLoadArrows = CreateDoubleArrowEntities(
                            SceneBuilder.Abs(waypoint.Position - previousWaypoint.Position),
                            previousWaypoint.DynamicLoadAmplitude,
                            waypoint.DynamicLoadAmplitude,
                            loadScale,
                            ColorVariableLoad);

                        foreach (Mesh maxLoadArrow in maxLoadArrows)
                        {
                            // Variable rows sit at one fixed height rather than on each arrow
                            // below. loadLengthMax × loadScale equals LoadArrowBaseLength for any
                            // nonzero maximum, so with the default factor they are lifted 280 +
                            // 120 + 5 = 405.
                            maxLoadArrow.Translate(loadDirectionFactor * offset, 0, loadLengthMax * loadScale + this.LoadArrowHeadLength + SceneBuilder.LoadArrowStackSpacing);
                            block.Entities.Add(maxLoadArrow);
                        }

                        previousWaypoint = waypoint;
                        // The offset is updated after the row is drawn, so each row uses the
                        // position of its own first waypoint.
                        offset = waypoint.Position - firstWaypoint.Position;
                    }
                }
                else
                {
                    loadLengthMax = load.Waypoints.Max(w => Math.Abs(w.DesignLoad));
                    loadScale = loadLengthMax == 0 ? 0 : this.LoadArrowBaseLength / loadLengthMax;

                    firstWaypoint = load.Waypoints.First();
                    previousWaypoint = firstWaypoint;
                    offset = 0;

                    foreach (LineLoadWaypoint waypoint in load.Waypoints.Skip(1))
                    {
                        loadArrows = CreateArrowEntities(
                            SceneBuilder.Abs(waypoint.Position - previousWaypoint.Position),
                            previousWaypoint.DesignLoad,
                            waypoint.DesignLoad,
                            loadScale,
                            ColorDesignLoad);

                        foreach (Mesh loadArrow in loadArrows)
                        {
                            loadArrow.Translate(loadDirectionFactor * offset, 0, 0);
                            block.Entities.Add(loadArrow);
                        }

                        previousWaypoint = waypoint;
                        offset = waypoint.Position - firstWaypoint.Position;
                    }
                }
            }
            else if (loadType == LoadType.Characteristic)
            {
                loadLengthMax = load.Waypoints.Max(w => Math.Max(Math.Abs(w.CharPermanentLoad), Math.Abs(w.CharVariableLoad)));
                loadScale = loadLengthMax == 0 ? 0 : this.LoadArrowBaseLength / loadLengthMax;

                firstWaypoint = load.Waypoints.First();
                previousWaypoint = firstWaypoint;
                offset = 0;

                foreach (LineLoadWaypoint waypoint in load.Waypoints.Skip(1))
                {
                    loadArrows = CreateArrowEntities(
                        SceneBuilder.Abs(waypoint.Position - previousWaypoint.Position),
                        previousWaypoint.CharPermanentLoad,
                        waypoint.CharPermanentLoad,
                        loadScale,
                        ColorPermanentLoad);

                    foreach (Mesh loadArrow in loadArrows)
                    {
                        loadArrow.Translate(loadDirectionFactor * offset, 0, 0);
                        block.Entities.Add(loadArrow);
                    }

                    maxLoadArrows = CreateArrowEntities(
                        SceneBuilder.Abs(waypoint.Position - previousWaypoint.Position),
                        previousWaypoint.CharVariableLoad,
                        waypoint.CharVariableLoad,
                        loadScale,
                        ColorVariableLoad);

                    foreach (Mesh maxLoadArrow in maxLoadArrows)
                    {
                        maxLoadArrow.Translate(loadDirectionFactor * offset, 0, loadLengthMax * loadScale + this.LoadArrowHeadLength + SceneBuilder.LoadArrowStackSpacing);
                        block.Entities.Add(maxLoadArrow);
                    }

                    previousWaypoint = waypoint;
                    offset = waypoint.Position - firstWaypoint.Position;
                }
            }

            // Applies the same half-turn mirroring as the uniform line load, for waypoints whose
            // first position is beyond the last.
            if (load.Waypoints.First().Position > load.Waypoints.Last().Position)
            {
                foreach (Entity entity in block.Entities)
                {
                    entity.Rotate(Math.PI, Vector3D.AxisZ);
                }
            }

            return block;
        }

        /// <summary>
        /// Draws one horizontal arrow of fixed size along X whose direction alone shows the sign of
        /// the load. Characteristic loads use the sum of permanent and variable parts, design loads
        /// use the design value, and any other type points +X.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		protected Block CreateHorizontalLoadBlock(string name, HorizontalLoad load, LoadType loadType)
		{
			Block block;
			Mesh loadArrow;
			Point3D startPoint;
			Vector3D loadDirection;
			bool isReversedArrow;

			if (loadType == LoadType.Characteristic)
			{
				isReversedArrow = load.CharPermanentLoad + load.CharVariableLoad < 0;
			}
			else if (loadType == LoadType.Design)
			{
				isReversedArrow = load.DesignLoad < 0;
			}
			else
			{
				isReversedArrow = false;
			}

			block = new Block(name);
			// Pointing +X, the arrow starts at -(280 + 120) = -400 with the default factor, so its
			// tip reaches the origin; reversed, it starts at the origin and points -X.
			startPoint = new Point3D(isReversedArrow ? 0 : -1 * (this.LoadArrowBaseLength + this.LoadArrowHeadLength), 0, 0);
			loadDirection = new Vector3D(isReversedArrow ? -1 : 1, 0, 0);
			loadArrow = (Mesh)Mesh.CreateArrow(startPoint, loadDirection, this.LoadArrowBaseRadius, this.LoadArrowBaseLength, this.LoadArrowHeadRadius, this.LoadArrowHeadLength, SceneBuilder.LoadArrowSlices, Mesh.natureType.RichSmooth, Mesh.edgeStyleType.None);
			loadArrow.LightWeight = !this.IsOptimizedForPrint;
			loadArrow.ColorMethod = colorMethodType.byEntity;
			loadArrow.Color = SceneBuilder.ColorPointLoad;
			block.Entities.Add(loadArrow);

			return block;
		}

        /// <summary>
        /// Builds a closed mesh from matching top and bottom contours. The bottom is triangulated,
        /// one planar quad is added per side, and the top is triangulated last, all merged into the
        /// bottom mesh. Points are paired by index, so the i-th top point joins the i-th bottom
        /// point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		protected Mesh CreatePolyhedron(
			IList<Point3D> topContour,
			IList<Point3D> bottomContour)
		{
			if (topContour == null)
				throw new ArgumentNullException("topContour");
			if (bottomContour == null)
				throw new ArgumentNullException("bottomContour");
			if (topContour.Count < 3 || bottomContour.Count < 3)
				throw new ArgumentException("topContour and bottomContour must contain at least 3 points");
			if (topContour.Count != bottomContour.Count)
				throw new ArgumentException("topContour and bottomContour must have same number of points");

			// Each contour is made counterclockwise on its own. Enumerable.Reverse returns a new
			// sequence, so the variable is reassigned and the caller's lists stay unchanged.
			if (devDept.Geometry.Utility.IsOrientedClockwise(topContour))
				topContour = topContour.Reverse().ToList();

			if (devDept.Geometry.Utility.IsOrientedClockwise(bottomContour))
				bottomContour = bottomContour.Reverse().ToList();

			Mesh resultMesh = UtilityEx.Triangulate(bottomContour);

			for (int i = 0; i < topContour.Count - 1; i++)
			{
				List<Point3D> sideContour = new List<Point3D>();
				int leftPointIndex = i;
				// Corners run over indices 0..Count-2, with index 0 wrapping to Count-2, so the
				// last point is never a corner and counts as a repeat of the first. Example, a
				// closed square of 5 points: sides (0,3), (1,0), (2,1), (3,2).
				int rightPointIndex = i == 0 ? bottomContour.Count - 2 : i - 1;
				sideContour.Add(new Point3D(topContour[leftPointIndex].X, topContour[leftPointIndex].Y, topContour[leftPointIndex].Z));
				sideContour.Add(new Point3D(topContour[rightPointIndex].X, topContour[rightPointIndex].Y, topContour[rightPointIndex].Z));
				sideContour.Add(new Point3D(bottomContour[rightPointIndex].X, bottomContour[rightPointIndex].Y, bottomContour[rightPointIndex].Z));
				sideContour.Add(new Point3D(bottomContour[leftPointIndex].X, bottomContour[leftPointIndex].Y, bottomContour[leftPointIndex].Z));
				// The first top point is repeated to close the side loop before its orientation is
				// checked.
				sideContour.Add(new Point3D(topContour[leftPointIndex].X, topContour[leftPointIndex].Y, topContour[leftPointIndex].Z));
				if (devDept.Geometry.Utility.IsOrientedClockwise(sideContour))
				{
					// List<T>.Reverse works in place here, unlike the Enumerable.Reverse used
					// above.
					sideContour.Reverse();
				}
				resultMesh.MergeWith(Mesh.CreatePlanar(sideContour, Mesh.natureType.Smooth), true, true);
			}

			resultMesh.MergeWith(UtilityEx.Triangulate(topContour), true, true);

			return resultMesh;
		}

		/// <summary>
		/// Samples a sine wave that oscillates sideways around the straight line from start to end.
		/// x walks along the line in steps of waveLength / slices, and each sample is offset along
		/// the unit normal by amplitude × sin(2πx / waveLength). Example: distance 100, 2
		/// repetitions and 10 slices give wave length 50, step 5 and a sample every 5 units along
		/// the line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected IList<Point2d> GetSineWavePath(Point2d start, Point2d end, int repetitions, double amplitude, int slices = 10)
		{
			List<Point2d> points = new List<Point2d>();
            double waveLength = Point2d.Distance(start, end) / repetitions;
            double step = waveLength / slices;

			Vector2d lineDirection = Vector2d.Normalize(end - start);
			Vector2d normal = Vector2d.Normalize(Vector2d.Perp(lineDirection)) * amplitude;

			double x = 0;

			for (int i = 1; i <= repetitions; i++)
			{
				// x keeps its value across repetitions, so each pass only continues the sampling
				// up to the end of the next wave.
				while (x <= i * waveLength)
				{
                    Vector2d currentPoint = lineDirection * x + normal * Math.Sin((2 * Math.PI) * x / waveLength);
					points.Add(new Point2d(start.X + currentPoint.X, start.Y + currentPoint.Y));

					x += step;
				}
			}

            // Accumulated floating-point steps can stop short of the end or drift, so the first
            // and last samples are snapped to the exact start and end points.
            if (points[0] != start)
            {
                points[0] = new Point2d(start.X, start.Y);
            }

            if (points[points.Count - 1] != end)
            {
                points[points.Count - 1] = new Point2d(end.X, end.Y);
            }

			return points;
		}

		/// <summary>
		/// Returns the unit bisector of the angle at secondPoint, built from the unit vectors
		/// toward the other two points. When those vectors point in opposite directions their sum
		/// is zero, so a unit perpendicular of the first is returned instead. Example: (0,0),
		/// (1,0), (1,1) give u = (-1,0), v = (0,1) and a result of about (-0.707, 0.707).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Vector2d GetBisectingVector(Point2d firstPoint, Point2d secondPoint, Point2d thirdPoint)
		{
			Vector2d u = Vector2d.Normalize(firstPoint - secondPoint);
			Vector2d v = Vector2d.Normalize(thirdPoint - secondPoint);

			if (Vector2d.IsZeroVector(u + v))
			{
				return Vector2d.Normalize(Vector2d.Perp(u));
			}

			return Vector2d.Normalize(u + v);
		}

		/// <summary>
		/// Finds the design result for the section's dowel connection. It returns null when the
		/// section has no dowel connection, when the position has no design result, or when no
		/// entry matches; otherwise it returns the first entry whose DowelConnection compares
		/// equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected DowelConnectionResult GetDowelConnectionResult(
			ProjectPosition projectPosition,
			ExpansionJointSection jointSection)
		{
			if (jointSection.DowelConnection == null)
			{
				return null;
			}

			if (projectPosition.DesignResult == null)
			{
				return null;
			}

			return projectPosition.DesignResult.DowelConnectionResults.FirstOrDefault(result => result.DowelConnection == jointSection.DowelConnection);

		}

		/// <summary>
		/// Uses the same lookup as GetDowelConnectionResult and returns the matching result's
		/// SelectedElementResult, or null at any of the same stopping points.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected IElementResult GetSelectedElementResult(
			ProjectPosition projectPosition,
			ExpansionJointSection jointSection)
		{
			if (jointSection.DowelConnection == null)
			{
				return null;
			}

			if (projectPosition.DesignResult == null)
			{
				return null;
			}

			DowelConnectionResult dowelConnectionResult = projectPosition.DesignResult.DowelConnectionResults.FirstOrDefault(result => result.DowelConnection == jointSection.DowelConnection);

			if (dowelConnectionResult == null)
			{
				return null;
			}

			return dowelConnectionResult.SelectedElementResult;
		}

		#endregion
    }
}
