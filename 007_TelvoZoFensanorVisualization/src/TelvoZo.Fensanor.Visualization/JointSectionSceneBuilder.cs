/*
 * Builds the 3D scene content for one expansion joint section: dowel element blocks, reinforcement
 * section blocks with lettered labels, load arrow blocks and leader labels showing the governing
 * dowel loads. The constructor fixes three things: the project position, the joint section, and
 * whether the right part is drawn rotated in the left part's place. All `Add...` methods read this
 * state. Each method that works from calculation results looks up the selected element result
 * again and returns without adding anything when there is none. The joint orientation from
 * `IsVerticalJoint` decides how dowel positions map to scene axes. Callers must set
 * `ConvertForceToString` before asking for load labels, and `Country` before adding dowel
 * elements.
 */
namespace TelvoZo.Fensanor.Visualization
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BlockReferences;
    using DowelBlocks;
    using TelvoZo.Fensanor.Calculation;
    using TelvoZo.Fensanor.Entities;
    using devDept.Geometry;
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Eyeshot.Labels;
    using ReinforcementBlocks;
    using ReinforcementLabeling;

    /// <summary>
    /// Abstract base for joint section scenes. Derived builders supply the concrete parts,
    /// dimensions, part labels and dowel spacings through the five abstract members, and may
    /// override any virtual `Add` method or transformation.
    /// </summary>
    public abstract class JointSectionSceneBuilder : SceneBuilder, IJointSectionSceneBuilder, ISceneBuilder
    {
        /// <summary>
        /// When set, the right joint side is drawn at the same +Width/2 face as the left side with
        /// an extra rotation. When clear, the right side goes to the opposite face at -Width/2.
        /// Both transformation methods read this flag.
        /// </summary>
        private bool isRotatedDowelElement;
        private ExpansionJointSection expansionJointSection;
        /// <summary>
        /// Supplies the installation type, load type, dowel system type and left/right concrete
        /// element types that steer every branch in this class.
        /// </summary>
        private ProjectPosition projectPosition;

        /// <param name="isRotatedDowelElement">True to draw the right part in the place of the left one (one part on its own).</param>
        protected JointSectionSceneBuilder(ProjectPosition projectPosition, ExpansionJointSection expansionJointSection, bool isRotatedDowelElement)
        {
            this.projectPosition = projectPosition;
            this.expansionJointSection = expansionJointSection;
            this.isRotatedDowelElement = isRotatedDowelElement;
        }

        public abstract void AddConcreteDimensions(ExpansionJointSide jointSide);
        public abstract void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent);
        public abstract void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText);
        public abstract void AddDowelElementSpacings(ExpansionJointSide jointSide, bool includeVerticalLoadDowels, bool includeHorizontalLoadDowels);
        public abstract void AddExpansionJointDimensions();

        public System.Func<double, string> ConvertDimensionToString { get; set; }
        /// <summary>
        /// Invoked without a null check by both load label methods, so it has to be assigned before
        /// they run.
        /// </summary>
        public System.Func<double, string> ConvertForceToString { get; set; }
        /// <summary>
        /// Copied onto every `DowelBlockProvider` this class creates.
        /// </summary>
        public Country Country { get; set; }

        /// <summary>
        /// Both sizes scale linearly with the section length, so a section twice as long gets
        /// dimension lines and text twice as high.
        /// </summary>
        protected double DimensionLineHeight => SceneBuilder.DimensionLineHeightFactor * this.expansionJointSection.Length;
        protected double DimensionTextHeight => SceneBuilder.DimensionLineTextFactor * this.expansionJointSection.Length;

        /// <summary>
        /// Adds one leader label per horizontal-load dowel position, showing the horizontal load
        /// that the governing load combination gives at that position.
        /// </summary>
        public virtual void AddHorizontalLoadDowelElementLoads()
        {
            var elementResult = this.GetSelectedElementResult(this.projectPosition, this.expansionJointSection);
            if (elementResult == null)
                return;

            var positions = elementResult.Positions.Where(p => p.IsHorizontalLoadDowel);
            foreach (var elementPosition in positions)
            {
                string labelText = string.Format("→ V_Ed: {0}", this.ConvertForceToString.Invoke(elementResult.GovLoadCombinationResult.GetElementPositionResult(elementPosition).HorizontalLoad));
                // Vertical joints swap the axes to (Y, face, X), and other joints use (X, face,
                // -Y). For a dowel at X=300, Y=100 this gives (100, W/2-0.0001, 300) or (300,
                // W/2-0.0001, -100). This matches the translation in
                // `GetDowelElementBlockTransformation` for the left side, so each label lands on
                // its dowel.
                Point3D anchorPoint = this.IsVerticalJoint() ? new Point3D(elementPosition.Y, -0.0001 + this.expansionJointSection.Width / 2, elementPosition.X) : new Point3D(elementPosition.X, -0.0001 + this.expansionJointSection.Width / 2, -elementPosition.Y);
                var label = new LeaderAndText(anchorPoint, labelText, SceneBuilder.FontLoadLabel, SceneBuilder.FontColorLoadLabel, 0, 20);
                label.FillColor = SceneBuilder.FillColorLoadLabel;
                this.AddLabel(label);
            }
        }

        /// <summary>
        /// Registers the dowel block definitions once, then adds one transformed reference to them
        /// for every horizontal-load dowel position.
        /// </summary>
        public virtual void AddHorizontalLoadDowelElements(ExpansionJointSide jointSide)
        {
            var elementResult = this.GetSelectedElementResult(this.projectPosition, this.expansionJointSection);
            if (elementResult == null)
                return;

            // The joint side is mirrored onto the element side: a Left joint side selects
            // `ElementSide.Right` and a Right joint side selects `ElementSide.Left`. The same
            // mapping recurs in every reinforcement and dowel method below.
            ElementSide elementSide = jointSide == ExpansionJointSide.Left ? ElementSide.Right : ElementSide.Left;
            var elemSideInstallType = this.GetElementInstallType(jointSide);

            var dowelElement = new DowelBlockProvider((DowelSystemElement)elementResult.DowelSystemElement, elemSideInstallType);
            dowelElement.Country = this.Country;
            // `BarSpacing` receives the minimum concrete thickness of the side being drawn.
            dowelElement.BarSpacing = jointSide == ExpansionJointSide.Left ? this.expansionJointSection.MinConcreteThicknessLeft : this.expansionJointSection.MinConcreteThicknessRight;
            // Passes `true` here, where the vertical-load variant passes `false`.
            var visualisation = dowelElement.CreateBlockEntry(elementSide, true, this.IsOptimizedForPrint);
            // The block definitions are added before any reference that names them.
            this.AddBlocks(visualisation.GetBlocks());

            var positions = elementResult.Positions.Where(p => p.IsHorizontalLoadDowel);
            foreach (var elementPosition in positions)
            {
                var transformation = this.GetDowelElementBlockTransformation(jointSide, elementPosition);
                var blockReference = visualisation.CreateWithTransform(transformation, SceneBuilder.ColorDowelSystemElement);
                this.AddEntity(blockReference);
            }
        }

        /// <summary>
        /// Defaults to the `Normal` result type. The vertical-load counterpart instead takes the
        /// type selected on the dowel connection result.
        /// </summary>
        public virtual void AddHorizontalLoadReinforcement(ExpansionJointSide jointSide)
        {
            this.AddHorizontalLoadReinforcement(jointSide, ReinforcementResultType.Normal);
        }

        /// <summary>
        /// Draws the whole horizontal-load reinforcement of one side as a single non-selectable
        /// block reference. It draws nothing when no dowel carries horizontal load.
        /// </summary>
        public virtual void AddHorizontalLoadReinforcement(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType)
        {
            var elementResult = this.GetSelectedElementResult(this.projectPosition, this.expansionJointSection);
            if (elementResult == null)
                return;

            if (!elementResult.Positions.Any(p => p.IsHorizontalLoadDowel))
                return;

            var elementSide = jointSide == ExpansionJointSide.Left ? ElementSide.Right : ElementSide.Left;
            var visualisation = new ReinforcementBlockBuilder(this.projectPosition, elementResult, (DowelConnection)this.expansionJointSection.DowelConnection, elementSide, this.projectPosition.InstallationType, reinforcementResultType, true);
            // The identifier joins direction, result type and joint side, for example
            // "Reinforcement-H-Normal-Left".
            visualisation.SetIdentifier("Reinforcement-H-" + reinforcementResultType.ToString() + "-" + jointSide.ToString());
            var reinforcementBlock = visualisation.BuildSectionBlock();

            this.AddBlocks(reinforcementBlock.GetBlocks());

            // A single reference covers the whole section, unlike dowel elements, which get one
            // reference per position.
            var transformation = this.GetReinforcementBlockTransformation(jointSide);

            var blockReference = reinforcementBlock.CreateWithTransform(transformation, SceneBuilder.ColorReinforcement);
            blockReference.Selectable = false;
            this.AddEntity(blockReference);
        }

        public virtual void AddHorizontalLoadReinforcementLabels(ExpansionJointSide jointSide)
        {
            AddHorizontalLoadReinforcementLabels(jointSide, ReinforcementResultType.Normal);
        }

        /// <summary>
        /// Labels each reinforcement definition of the horizontal-load reinforcement. The labels
        /// use the same transformation as `AddHorizontalLoadReinforcement`, so they sit on the
        /// drawn bars.
        /// </summary>
        public virtual void AddHorizontalLoadReinforcementLabels(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType)
        {
            var elementResult = this.GetSelectedElementResult(this.projectPosition, this.expansionJointSection);
            if (elementResult == null)
                return;

            if (!elementResult.Positions.Any(p => p.IsHorizontalLoadDowel))
                return;

            var transformation = this.GetReinforcementBlockTransformation(jointSide);

            var elementSide = jointSide == ExpansionJointSide.Left ? ElementSide.Right : ElementSide.Left;
            var visualisation = new ReinforcementLabeler(this.projectPosition, elementResult, (DowelConnection)this.expansionJointSection.DowelConnection, elementSide, this.projectPosition.InstallationType, reinforcementResultType, true);

            visualisation.FillColor = SceneBuilder.FillColorReinforcementLabel;
            visualisation.TextFont = SceneBuilder.FontReinforcementLabel;
            visualisation.TextColor = SceneBuilder.FontColorReinforcementLabel;

            // Only the first horizontal-load position is read, so the labels describe that dowel's
            // reinforcement result.
            var elementResultPosition = elementResult.Positions.First(p => p.IsHorizontalLoadDowel);

            // The left or right result is picked by the mirrored element side, so a Left joint
            // side reads the right result.
            var reinforcementResult = elementSide == ElementSide.Left ? elementResult.GetReinforcementResultLeft(elementResultPosition, reinforcementResultType) : elementResult.GetReinforcementResultRight(elementResultPosition, reinforcementResultType);

            if (reinforcementResult == null)
                return;

            int resultIndex = 0;
            // Definitions are ordered by reinforcement type, so the letters follow type order
            // rather than list order.
            foreach (var reinforcementDefinition in reinforcementResult.ReinforcementDefinitions.OrderBy(d => d.ReinforcementType))
            {
                var reinforcementType = reinforcementDefinition.ReinforcementType;
                // The letter comes from the running index and the digit from the side. Index 0 on
                // the left gives "A1", and the third definition on the right gives "C2". Letters
                // restart at A for every call.
                var modelLabelText = string.Format("{0}{1}", (char)(resultIndex + 65), jointSide == ExpansionJointSide.Left ? "1" : "2");
                visualisation.SetText(reinforcementType, elementSide, modelLabelText);
                visualisation.PlaceLabel(reinforcementType, elementSide, ReinforcementLabeler.LabelAnchor.Right);

                // The label is read after `SetText` and `PlaceLabel`, so it carries the new text
                // and placement. Only the first label of each definition is kept.
                var label = visualisation.EnumerateLabels(reinforcementDefinition, elementSide).FirstOrDefault();
                if (label != null)
                {
                    // Moves the label anchor in place from block coordinates into scene
                    // coordinates.
                    label.AnchorPoint.TransformBy(transformation);
                    this.AddLabel(label);
                }

                resultIndex++;
            }
        }

        /// <summary>
        /// Adds one selectable block per load of the dowel connection. Loads are stacked along Z by
        /// the index that `GetLoadStackIndex` returns.
        /// </summary>
        public virtual void AddLoads()
        {
            if (this.expansionJointSection.DowelConnection == null)
                return;
            var isTwinCurve = this.projectPosition.DowelSystemType == DowelSystemType.FensanorDnd;
            // The stack step starts as one arrow (base plus head). Characteristic loads double it
            // and add the stack spacing. Otherwise a twin-curve system adds one more base, two
            // heads and the spacing. With base 100, head 20 and spacing 10, the step is 120, 250
            // characteristic, or 270 twin curve.
            var startPosition = this.LoadArrowBaseLength + this.LoadArrowHeadLength;
            if (this.projectPosition.LoadType == LoadType.Characteristic)
                startPosition = 2 * startPosition + SceneBuilder.LoadArrowStackSpacing;
            else if (isTwinCurve)
                startPosition = startPosition + this.LoadArrowBaseLength + 2 * this.LoadArrowHeadLength + SceneBuilder.LoadArrowStackSpacing;

            // The name counter only advances when a load is actually added, so skipped loads leave
            // no gaps in "Load1", "Load2" and so on.
            int index = 1;

            foreach (var load in ((DowelConnection)this.expansionJointSection.DowelConnection).Loads)
            {
                // The stack index times the step gives the Z offset. For example, index 2 with a
                // step of 250 places the load at Z=500.
                var stackPosition = this.GetLoadStackIndex(load, (DowelConnection)this.expansionJointSection.DowelConnection) * startPosition;
                Block block = null;
                BlockReference blockReference = null;
                string entityName = "Load" + index.ToString();

                // Point, uniform line and line loads are anchored at their position along the
                // joint, beside the +Width/2 face at the edge distance.
                if (load is PointLoad pointLoad)
                {
                    block = this.CreatePointLoadBlock(entityName, pointLoad, this.projectPosition.LoadType, isTwinCurve);
                    blockReference = new BlockReference(new Point3D(pointLoad.Position, this.expansionJointSection.Width / 2 + SceneBuilder.LoadJointEdgeDistance, stackPosition), entityName, 0);
                }

                // These checks are separate `if` statements, not `else if`, so a load that matches
                // more than one type keeps the block from the last match.
                if (load is UniformLineLoad uniformLineLoad)
                {
                    block = this.CreateUniformLineLoadBlock(entityName, uniformLineLoad, this.projectPosition.LoadType, isTwinCurve);
                    blockReference = new BlockReference(new Point3D(uniformLineLoad.StartPosition, this.expansionJointSection.Width / 2 + SceneBuilder.LoadJointEdgeDistance, stackPosition), entityName, 0);
                }

                if (load is LineLoad lineLoad)
                {
                    block = this.CreateLineLoadBlock(entityName, lineLoad, this.projectPosition.LoadType, isTwinCurve);
                    // `First()` throws when a line load has no waypoints.
                    blockReference = new BlockReference(new Point3D(lineLoad.Waypoints.First().Position, this.expansionJointSection.Width / 2 + SceneBuilder.LoadJointEdgeDistance, stackPosition), entityName, 0);
                }

                if (load is HorizontalLoad horizontalLoad)
                {
                    block = this.CreateHorizontalLoadBlock(entityName, horizontalLoad, this.projectPosition.LoadType);
                    // A horizontal load sits at X=0 on the +Width/2 face, at half the larger left
                    // element thickness of the start and end nodes below zero. Thicknesses 200 and
                    // 250 give Z=-125.
                    blockReference = new BlockReference(new Point3D(0, this.expansionJointSection.Width / 2, -1 * Math.Max(this.expansionJointSection.StartNode.ThicknessConcreteElementLeft, this.expansionJointSection.EndNode.ThicknessConcreteElementLeft) / 2), entityName, 0);
                    if (this.IsVerticalJoint())
                    {
                        // Each call moves the already-moved reference, so the order is
                        // significant. It turns 180° about Y, shifts by the section length along
                        // X, turns -90° about Y, then turns 180° about Z.
                        blockReference.Rotate(Math.PI, Vector3D.AxisY);
                        blockReference.Translate(this.expansionJointSection.Length, 0, 0);
                        blockReference.Rotate(-Math.PI / 2, Vector3D.AxisY);
                        blockReference.Rotate(Math.PI, Vector3D.AxisZ);
                    }
                }

                // Load types that none of the checks match produce no block and are skipped.
                if (block == null || blockReference == null)
                    continue;

                blockReference.Selectable = true;
                // The load object travels with the entity as its data. These references stay
                // selectable, unlike the reinforcement references.
                blockReference.EntityData = load;
                this.AddBlock(block);
                this.AddEntity(blockReference);
                index++;
            }
        }

        /// <summary>
        /// Adds one leader label per vertical-load dowel. For the twin-curve system the label gets
        /// a second line with the dynamic load amplitude.
        /// </summary>
        public virtual void AddVerticalLoadDowelElementLoads()
        {
            var elementResult = this.GetSelectedElementResult(this.projectPosition, this.expansionJointSection);
            if (elementResult == null)
                return;

            var isTwinCurve = this.projectPosition.DowelSystemType == DowelSystemType.FensanorDnd;

            var positions = elementResult.Positions.Where(p => !p.IsHorizontalLoadDowel);
            foreach (var elementPosition in positions)
            {
                var elementPositionResult = elementResult.GovLoadCombinationResult.GetElementPositionResult(elementPosition);
                string labelText;
                if (!isTwinCurve)
                    labelText = string.Format("↓ V_Ed: {0}", this.ConvertForceToString.Invoke(elementPositionResult.VerticalLoad));
                else labelText = string.Format("↓ V_Ed: {0}\n↕ ΔV_Ed: {1}", this.ConvertForceToString.Invoke(elementPositionResult.VerticalLoad), this.ConvertForceToString.Invoke(elementPositionResult.DynamicLoadAmplitude));

                Point3D anchorPoint = this.IsVerticalJoint() ? new Point3D(elementPosition.Y, -0.0001 + this.expansionJointSection.Width / 2, elementPosition.X) : new Point3D(elementPosition.X, -0.0001 + this.expansionJointSection.Width / 2, -elementPosition.Y);
                var label = new LeaderAndText(anchorPoint, labelText, SceneBuilder.FontLoadLabel, SceneBuilder.FontColorLoadLabel, 0, 20);
                label.FillColor = SceneBuilder.FillColorLoadLabel;
                this.AddLabel(label);
            }
        }

        /// <summary>
        /// Mirrors `AddHorizontalLoadDowelElements` for vertical-load dowels, passing `false` to
        /// `CreateBlockEntry`.
        /// </summary>
        public virtual void AddVerticalLoadDowelElements(ExpansionJointSide jointSide)
        {
            var elementResult = this.GetSelectedElementResult(this.projectPosition, this.expansionJointSection);
            if (elementResult == null)
                return;

            ElementSide elementSide = jointSide == ExpansionJointSide.Left ? ElementSide.Right : ElementSide.Left;
            var elemSideInstallType = this.GetElementInstallType(jointSide);

            var dowelElement = new DowelBlockProvider((DowelSystemElement)elementResult.DowelSystemElement, elemSideInstallType);
            dowelElement.Country = this.Country;
            dowelElement.BarSpacing = jointSide == ExpansionJointSide.Left ? this.expansionJointSection.MinConcreteThicknessLeft : this.expansionJointSection.MinConcreteThicknessRight;
            var visualisation = dowelElement.CreateBlockEntry(elementSide, false, this.IsOptimizedForPrint);
            this.AddBlocks(visualisation.GetBlocks());

            var positions = elementResult.Positions.Where(p => !p.IsHorizontalLoadDowel);
            foreach (var elementPosition in positions)
            {
                var transformation = this.GetDowelElementBlockTransformation(jointSide, elementPosition);
                var blockReference = visualisation.CreateWithTransform(transformation, SceneBuilder.ColorDowelSystemElement);
                this.AddEntity(blockReference);
            }
        }

        /// <summary>
        /// Uses the reinforcement result type selected on the dowel connection result, and adds
        /// nothing when there is no such result.
        /// </summary>
        public virtual void AddVerticalLoadReinforcement(ExpansionJointSide jointSide)
        {
            var dowelConnectionResult = this.GetDowelConnectionResult(this.projectPosition, this.expansionJointSection);
            if (dowelConnectionResult == null)
                return;

            this.AddVerticalLoadReinforcement(jointSide, dowelConnectionResult.SelectedReinforcementResultType);
        }

        /// <summary>
        /// Draws the vertical-load reinforcement of one side as one non-selectable block reference.
        /// The builder is given `SetIsEnabled(false)` before the block is built.
        /// </summary>
        public virtual void AddVerticalLoadReinforcement(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType)
        {
            var elementResult = this.GetSelectedElementResult(this.projectPosition, this.expansionJointSection);
            if (elementResult == null)
                return;

            if (!elementResult.Positions.Any(p => !p.IsHorizontalLoadDowel))
                return;

            var elementSide = jointSide == ExpansionJointSide.Left ? ElementSide.Right : ElementSide.Left;
            var visualisation = new ReinforcementBlockBuilder(this.projectPosition, elementResult, (DowelConnection)this.expansionJointSection.DowelConnection, elementSide, this.projectPosition.InstallationType, reinforcementResultType, false);
            // The identifier uses "V" in place of "H", so the horizontal and vertical blocks of
            // the same side and type stay apart.
            visualisation.SetIdentifier("Reinforcement-V-" + reinforcementResultType.ToString() + "-" + jointSide.ToString());
            visualisation.SetIsEnabled(false);
            var reinforcementBlock = visualisation.BuildSectionBlock();
            this.AddBlocks(reinforcementBlock.GetBlocks());

            var transformation = this.GetReinforcementBlockTransformation(jointSide);

            var blockReference = reinforcementBlock.CreateWithTransform(transformation, SceneBuilder.ColorReinforcement);
            blockReference.Selectable = false;
            this.AddEntity(blockReference);
        }

        /// <summary>
        /// Same selection of result type as `AddVerticalLoadReinforcement`, so the labels match the
        /// drawn reinforcement.
        /// </summary>
        public virtual void AddVerticalLoadReinforcementLabels(ExpansionJointSide jointSide)
        {
            var dowelConnectionResult = this.GetDowelConnectionResult(this.projectPosition, this.expansionJointSection);
            if (dowelConnectionResult == null)
                return;

            this.AddVerticalLoadReinforcementLabels(jointSide, dowelConnectionResult.SelectedReinforcementResultType);
        }

        /// <summary>
        /// Labels the vertical-load reinforcement with the same lettering as the horizontal labels.
        /// Both sets start at "A", so a side showing both kinds can repeat letters.
        /// </summary>
        public virtual void AddVerticalLoadReinforcementLabels(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType)
        {
            var elementResult = this.GetSelectedElementResult(this.projectPosition, this.expansionJointSection);
            if (elementResult == null)
                return;

            if (!elementResult.Positions.Any(p => !p.IsHorizontalLoadDowel))
                return;

            var transformation = this.GetReinforcementBlockTransformation(jointSide);

            var elementSide = jointSide == ExpansionJointSide.Left ? ElementSide.Right : ElementSide.Left;
            var visualisation = new ReinforcementLabeler(this.projectPosition, elementResult, (DowelConnection)this.expansionJointSection.DowelConnection, elementSide, this.projectPosition.InstallationType, reinforcementResultType, false);

            visualisation.FillColor = SceneBuilder.FillColorReinforcementLabel;
            visualisation.TextFont = SceneBuilder.FontReinforcementLabel;
            visualisation.TextColor = SceneBuilder.FontColorReinforcementLabel;

            // Only the first vertical-load position is read. `Any` above guarantees this `First`
            // finds one.
            var elementResultPosition = elementResult.Positions.First(p => !p.IsHorizontalLoadDowel);

            var reinforcementResult = elementSide == ElementSide.Left ? elementResult.GetReinforcementResultLeft(elementResultPosition, reinforcementResultType) : elementResult.GetReinforcementResultRight(elementResultPosition, reinforcementResultType);

            if (reinforcementResult == null)
                return;

            int resultIndex = 0;
            foreach (var reinforcementDefinition in reinforcementResult.ReinforcementDefinitions.OrderBy(d => d.ReinforcementType))
            {
                var reinforcementType = reinforcementDefinition.ReinforcementType;
                var labelText = string.Format("{0}{1}", (char)(resultIndex + 65), jointSide == ExpansionJointSide.Left ? "1" : "2");
                visualisation.SetText(reinforcementType, elementSide, labelText);
                visualisation.PlaceLabel(reinforcementType, elementSide, ReinforcementLabeler.LabelAnchor.Right);

                var label = visualisation.EnumerateLabels(reinforcementDefinition, elementSide).FirstOrDefault();
                if (label != null)
                {
                    label.AnchorPoint.TransformBy(transformation);
                    this.AddLabel(label);
                }

                resultIndex++;
            }
        }

        /// <summary>
        /// Left reads the left element type. Every other value reads the right one.
        /// </summary>
        protected TelvoZo.Fensanor.Entities.ConcreteElementType GetConcreteElementType(TelvoZo.Fensanor.Entities.ExpansionJointSide jointSide)
        {
            return jointSide == TelvoZo.Fensanor.Entities.ExpansionJointSide.Left ? this.projectPosition.ConcreteElementTypeLeft : this.projectPosition.ConcreteElementTypeRight;
        }

        /// <summary>
        /// Collects the X coordinates of the chosen dowel kinds, then drops exact duplicates and
        /// sorts them ascending. Vertical X values {100, 300, 100} plus horizontal {200} give [100,
        /// 200, 300]. With both flags false the list is empty.
        /// </summary>
        protected IList<double> GetDistinctElementPositionsX(IElementResult elementResult, bool includeVerticalLoadDowels, bool includeHorizontalLoadDowels)
        {
            var result = new List<double>();

            // Query element positions X
            if (includeVerticalLoadDowels)
                result.AddRange(elementResult.Positions.Where(p => !p.IsHorizontalLoadDowel).Select(p => p.X));
            if (includeHorizontalLoadDowels)
                result.AddRange(elementResult.Positions.Where(p => p.IsHorizontalLoadDowel).Select(p => p.X));

            return result.Distinct().OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Same as the X variant but for Y coordinates, with duplicates removed by exact equality.
        /// </summary>
        protected IList<double> GetDistinctElementPositionsY(IElementResult elementResult, bool includeVerticalLoadDowels, bool includeHorizontalLoadDowels)
        {
            var result = new List<double>();

            // Query element positions Y
            if (includeVerticalLoadDowels)
                result.AddRange(elementResult.Positions.Where(p => !p.IsHorizontalLoadDowel).Select(p => p.Y));
            if (includeHorizontalLoadDowels)
                result.AddRange(elementResult.Positions.Where(p => p.IsHorizontalLoadDowel).Select(p => p.Y));

            return result.Distinct().OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Places one dowel block. The left side goes at the +Width/2 face, the right side at the
        /// -Width/2 face, or at the +Width/2 face when the element is drawn rotated. Vertical
        /// joints swap X and Y as in the load labels. Every branch assigns a value, so the result
        /// is never null.
        /// </summary>
        protected virtual Transformation GetDowelElementBlockTransformation(ExpansionJointSide jointSide, ElementPosition elementPosition)
        {
            Transformation transformation = null;

            if (this.IsVerticalJoint())
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    transformation = new Translation(elementPosition.Y, -0.0001 + this.expansionJointSection.Width / 2, elementPosition.X);
                    transformation = transformation * new Rotation(-Math.PI / 2, Vector3D.AxisZ);
                }
                else if (this.isRotatedDowelElement)
                {
                    transformation = new Translation(elementPosition.Y, -0.0001 + this.expansionJointSection.Width / 2, elementPosition.X);
                    // A rotated right part on a vertical joint turns +90° about Z instead of -90°.
                    transformation = transformation * new Rotation(Math.PI / 2, Vector3D.AxisZ);
                }
                else
                {
                    transformation = new Translation(elementPosition.Y, 0.0001 - this.expansionJointSection.Width / 2, elementPosition.X);
                    transformation = transformation * new Rotation(-Math.PI / 2, Vector3D.AxisZ);
                }
            }
            else
            {
                if (jointSide == ExpansionJointSide.Left)
                {
                    transformation = new Translation(elementPosition.X, -0.0001 + this.expansionJointSection.Width / 2, -elementPosition.Y);
                    transformation = transformation * new Rotation(-Math.PI / 2, Vector3D.AxisZ);
                }
                else if (this.isRotatedDowelElement)
                {
                    transformation = new Translation(elementPosition.X, -0.0001 + this.expansionJointSection.Width / 2, -elementPosition.Y);
                    transformation = transformation * new Rotation(-Math.PI / 2, Vector3D.AxisZ);
                    // A rotated right part on a horizontal joint keeps the -90° Z turn and adds
                    // 180° turns about Y and then X.
                    transformation = transformation * new Rotation(Math.PI, Vector3D.AxisY);
                    transformation = transformation * new Rotation(Math.PI, Vector3D.AxisX);
                }
                else
                {
                    transformation = new Translation(elementPosition.X, 0.0001 - this.expansionJointSection.Width / 2, -elementPosition.Y);
                    transformation = transformation * new Rotation(-Math.PI / 2, Vector3D.AxisZ);
                }

                // Only on non-vertical joints, horizontal-load dowels get an extra quarter turn
                // about X.
                if (elementPosition.IsHorizontalLoadDowel)
                    transformation = transformation * new Rotation(Math.PI / 2, Vector3D.AxisX);
            }

            return transformation;
        }

        /// <summary>
        /// Maps the concrete element type of the side to the dowel install type. Any type not
        /// listed falls back to `FaceOfWall`.
        /// </summary>
        protected ElemSideInstallType GetElementInstallType(ExpansionJointSide jointSide)
        {
            switch (this.GetConcreteElementType(jointSide))
            {
                case ConcreteElementType.Slab:
                    return ElemSideInstallType.Plate;
                case ConcreteElementType.Girder:
                    return ElemSideInstallType.Girder;
                case ConcreteElementType.EndOfWall:
                    return ElemSideInstallType.EndOfWall;
                case ConcreteElementType.FaceOfWall:
                    return ElemSideInstallType.FaceOfWall;
                default:
                    return ElemSideInstallType.FaceOfWall;
            }
        }

        /// <summary>
        /// Finds how deep the concrete part of a side must reach. It takes the longest listed
        /// reinforcement bar on that side, adds the side concrete cover plus 50, and never goes
        /// below `UnboundedConcreteEdgeDistance`.
        /// </summary>
        protected double GetConcreteDepth(ExpansionJointSide jointSide)
        {
            var elementResult = this.GetSelectedElementResult(this.projectPosition, this.expansionJointSection);
            // With no result or no dowel positions, the minimum depth is returned directly.
            if (elementResult == null || !elementResult.Positions.Any())
                return SceneBuilder.UnboundedConcreteEdgeDistance;

            var returnValue = 0.0;
            IEnumerable<ReinforcementResult> reinforcementResults = null;

            // Only the first vertical-load and the first horizontal-load position contribute.
            // Their result lists are joined when both exist.
            var verticalLoadPosition = elementResult.Positions.FirstOrDefault(p => !p.IsHorizontalLoadDowel);
            var horizontalLoadPosition = elementResult.Positions.FirstOrDefault(p => p.IsHorizontalLoadDowel);

            if (verticalLoadPosition != null)
            {
                if (jointSide == ExpansionJointSide.Left)
                    reinforcementResults = elementResult.GetReinforcementResultsLeft(verticalLoadPosition);
                else reinforcementResults = elementResult.GetReinforcementResultsRight(verticalLoadPosition);
            }

            if (horizontalLoadPosition != null)
            {
                IEnumerable<ReinforcementResult> horizontalLoadResults;
                if (jointSide == ExpansionJointSide.Left)
                    horizontalLoadResults = elementResult.GetReinforcementResultsLeft(horizontalLoadPosition);
                else horizontalLoadResults = elementResult.GetReinforcementResultsRight(horizontalLoadPosition);

                if (reinforcementResults != null)
                    reinforcementResults = reinforcementResults.Concat(horizontalLoadResults);
                else reinforcementResults = horizontalLoadResults;
            }

            // At least one position exists at this point, so at least one of the two lookups ran
            // and the sequence is not null.
            foreach (var reinforcementResult in reinforcementResults)
            {
                foreach (var reinforcementDefinition in reinforcementResult.ReinforcementDefinitions)
                {
                    // Reinforcement types outside this list do not affect the depth. Bar lengths
                    // 400 and 600 with cover 30 give 680, unless `UnboundedConcreteEdgeDistance`
                    // is larger.
                    switch (reinforcementDefinition.ReinforcementType)
                    {
                        case ReinforcementType.Horizontal:
                        case ReinforcementType.HorizontalApprovalSlabToWall:
                        case ReinforcementType.HorizontalApprovalWallToWall:
                        case ReinforcementType.Longitudinal:
                        case ReinforcementType.Loop:
                        case ReinforcementType.Vertical:
                        case ReinforcementType.Cap:
                        case ReinforcementType.Shear:
                            returnValue = Math.Max(returnValue, reinforcementDefinition.Length);
                            break;
                    }
                }
            }

            return Math.Max(returnValue + ((DowelConnection)this.expansionJointSection.DowelConnection).ConcreteCoverSide + 50, SceneBuilder.UnboundedConcreteEdgeDistance);
        }

        /// <summary>
        /// Calculates the transformation of the reinforcement block depending on the joint orientation, the dowel element rotation and the joint side.
        /// </summary>
        protected virtual Transformation GetReinforcementBlockTransformation(ExpansionJointSide jointSide)
        {
            // A rotated element puts both sides at +Width/2, and the right side gets an extra 180°
            // turn about Y. Otherwise Left goes to +Width/2 and Right to -Width/2. Only in the
            // non-rotated vertical case is a quarter turn about X added.
            Transformation transformation = null;
            if (this.IsVerticalJoint())
            {
                if (this.isRotatedDowelElement)
                {
                    transformation = new Translation(0, this.expansionJointSection.Width / 2, 0);
                    transformation = transformation * new Rotation(-Math.PI / 2, Vector3D.AxisZ);
                    if (jointSide == ExpansionJointSide.Right)
                        transformation = transformation * new Rotation(Math.PI, Vector3D.AxisY);
                }
                else
                {
                    if (jointSide == ExpansionJointSide.Left)
                        transformation = new Translation(0, this.expansionJointSection.Width / 2, 0);
                    else transformation = new Translation(0, -this.expansionJointSection.Width / 2, 0);
                    transformation = transformation * new Rotation(-Math.PI / 2, Vector3D.AxisZ);
                    transformation = transformation * new Rotation(Math.PI / 2, Vector3D.AxisX);
                }
            }
            else
            {
                if (this.isRotatedDowelElement)
                {
                    transformation = new Translation(0, this.expansionJointSection.Width / 2, 0);
                    transformation = transformation * new Rotation(-Math.PI / 2, Vector3D.AxisZ);
                    if (jointSide == ExpansionJointSide.Right)
                        transformation = transformation * new Rotation(Math.PI, Vector3D.AxisY);
                }
                else
                {
                    if (jointSide == ExpansionJointSide.Left)
                        transformation = new Translation(0, this.expansionJointSection.Width / 2, 0);
                    else transformation = new Translation(0, -this.expansionJointSection.Width / 2, 0);
                    transformation = transformation * new Rotation(-Math.PI / 2, Vector3D.AxisZ);
                }
            }

            return transformation;
        }

        /// <summary>
        /// True only for the wall-to-end-of-wall and wall-to-face-of-wall installations. This
        /// result selects the swapped-axis placement throughout the class.
        /// </summary>
        protected virtual bool IsVerticalJoint()
        {
            return this.projectPosition.InstallationType == TelvoZo.Fensanor.Entities.InstallationType.WallToEndOfWall || this.projectPosition.InstallationType == TelvoZo.Fensanor.Entities.InstallationType.WallToFaceOfWall;
        }
    }
}
