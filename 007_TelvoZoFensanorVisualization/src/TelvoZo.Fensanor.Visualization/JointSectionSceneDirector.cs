/*
 * Builds drawing scenes of one expansion joint section for front, side, top and dowel-detail
 * views. Each public Construct method gets a fresh builder from ConstructJointSectionSceneBuilder,
 * makes a fixed sequence of Add calls on it and returns its GetScene result. The builder class is
 * chosen by the runtime type of the project position passed to the constructor, and it receives
 * the two formatters and Country as they stand at that moment. Set those properties before calling
 * a Construct method, because a later change does not reach scenes that were already built.
 */
using TelvoZo.Fensanor.Entities;
using System;

namespace TelvoZo.Fensanor.Visualization
{
    /// <summary>
    /// Each Construct call creates its own builder, so calls on one director share no scene state,
    /// only the position and the current property values.
    /// </summary>
    public class JointSectionSceneDirector
    {
        /// <summary>
        /// Set once in the constructor and never null; its runtime type alone decides which builder
        /// is created on every call.
        /// </summary>
        private readonly ProjectPosition _projectPosition;

        public JointSectionSceneDirector(ProjectPosition projectPosition)
        {
            // Rejecting null here means ConstructJointSectionSceneBuilder can call GetType on the
            // position in its fallback throw without a null check.
            if (projectPosition == null) throw new ArgumentNullException(nameof(projectPosition));

            _projectPosition = projectPosition;
        }


        /// <summary>
        /// Handed to every new builder exactly as it is, so a null value is passed on unchanged.
        /// </summary>
        public Func<double, string> ConvertDimensionToString { get; set; }

        public Func<double, string> ConvertForceToString { get; set; }

        /// <summary>
        /// Assigned to each builder after the object initializer has run, on every Construct call.
        /// </summary>
        public Country Country { get; set; }

        /// <summary>
        /// Only the two dowel-position scenes and the three dowel scenes read this flag; the front,
        /// side and top views never add element loads.
        /// </summary>
        public bool ShowDowelElementLoads { get; set; }

        public Scene ConstructLeftFrontViewScene(ExpansionJointSection jointSection)
        {
            // Front views ask for a transparent builder, while the side and top views pass false.
            var sceneBuilder = ConstructJointSectionSceneBuilder(jointSection, true);
            // The second argument is false for all four plain views and true for every dowel
            // scene.
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, false);
            // Front views size only their own side's concrete, whereas the side view adds joint
            // dimensions covering both parts.
            sceneBuilder.AddConcreteDimensions(ExpansionJointSide.Left);
            sceneBuilder.AddLoads();

            return sceneBuilder.GetScene();
        }

        public Scene ConstructRightFrontViewScene(ExpansionJointSection jointSection)
        {
            var sceneBuilder = ConstructJointSectionSceneBuilder(jointSection, true);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, false);
            sceneBuilder.AddConcreteDimensions(ExpansionJointSide.Right);
            sceneBuilder.AddLoads();

            return sceneBuilder.GetScene();
        }

        /// <summary>
        /// Unlike the front views, both concrete parts are added here, and the joint dimensions
        /// replace the per-side concrete dimensions.
        /// </summary>
        public Scene ConstructSideViewScene(ExpansionJointSection jointSection)
        {
            var sceneBuilder = ConstructJointSectionSceneBuilder(jointSection, false);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, false);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, false);
            sceneBuilder.AddExpansionJointDimensions();
            sceneBuilder.AddLoads();

            return sceneBuilder.GetScene();
        }

        /// <summary>
        /// The same as the side view without any dimension call, so the top view carries no
        /// dimensions.
        /// </summary>
        public Scene ConstructTopViewScene(ExpansionJointSection jointSection)
        {
            var sceneBuilder = ConstructJointSectionSceneBuilder(jointSection, false);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, false);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, false);
            sceneBuilder.AddLoads();

            return sceneBuilder.GetScene();
        }

        public Scene ConstructDowelPositionsLeftScene(ExpansionJointSection jointSection)
        {
            // Typed as the interface here, while the front views use var; the calls made are the
            // same either way.
            IJointSectionSceneBuilder sceneBuilder = ConstructJointSectionSceneBuilder(jointSection, true);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, true);
            sceneBuilder.AddHorizontalLoadDowelElements(ExpansionJointSide.Left);
            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Left);
            // The spacings, the label and the dimensions are added after the dowel elements, in
            // that order, for the chosen side only.
            sceneBuilder.AddDowelElementSpacings(ExpansionJointSide.Left, true, true);
            // Part labels are "1" on the left and "2" on the right, the same in every scene that
            // labels parts.
            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Left, "1");
            sceneBuilder.AddConcreteDimensions(ExpansionJointSide.Left);
            // When the flag is set, both the horizontal and the vertical loads are added, with no
            // side argument, even though this scene shows only the left part.
            if (ShowDowelElementLoads)
            {
                sceneBuilder.AddHorizontalLoadDowelElementLoads();
                sceneBuilder.AddVerticalLoadDowelElementLoads();
            }

            return sceneBuilder.GetScene();
        }

        /// <summary>
        /// Mirrors the left scene call for call, with Right as the side and "2" as the label.
        /// </summary>
        public Scene ConstructDowelPositionsRightScene(ExpansionJointSection jointSection)
        {
            var sceneBuilder = ConstructJointSectionSceneBuilder(jointSection, true);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, true);
            sceneBuilder.AddHorizontalLoadDowelElements(ExpansionJointSide.Right);
            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Right);
            sceneBuilder.AddDowelElementSpacings(ExpansionJointSide.Right, true, true);
            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Right, "2");
            sceneBuilder.AddConcreteDimensions(ExpansionJointSide.Right);
            if (ShowDowelElementLoads)
            {
                sceneBuilder.AddHorizontalLoadDowelElementLoads();
                sceneBuilder.AddVerticalLoadDowelElementLoads();
            }

            return sceneBuilder.GetScene();
        }

        /// <summary>
        /// Shows both parts with only horizontal-load dowels and their reinforcement; each side
        /// gets its own call for elements, reinforcement and labels.
        /// </summary>
        public Scene ConstructHorizontalLoadDowelsScene(ExpansionJointSection jointSection)
        {
            IJointSectionSceneBuilder sceneBuilder = ConstructJointSectionSceneBuilder(jointSection, false);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, true);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, true);
            sceneBuilder.AddHorizontalLoadDowelElements(ExpansionJointSide.Left);
            sceneBuilder.AddHorizontalLoadDowelElements(ExpansionJointSide.Right);
            sceneBuilder.AddHorizontalLoadReinforcement(ExpansionJointSide.Left);
            sceneBuilder.AddHorizontalLoadReinforcement(ExpansionJointSide.Right);
            sceneBuilder.AddHorizontalLoadReinforcementLabels(ExpansionJointSide.Left);
            sceneBuilder.AddHorizontalLoadReinforcementLabels(ExpansionJointSide.Right);
            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Left, "1");
            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Right, "2");
            sceneBuilder.AddExpansionJointDimensions();
            // The vertical element loads are also added here when the flag is set, although this
            // scene draws no vertical-load dowels.
            if (ShowDowelElementLoads)
            {
                sceneBuilder.AddHorizontalLoadDowelElementLoads();
                sceneBuilder.AddVerticalLoadDowelElementLoads();
            }

            return sceneBuilder.GetScene();
        }

        /// <summary>
        /// Same structure as the horizontal scene, but uses the vertical-load element,
        /// reinforcement and label calls on both sides.
        /// </summary>
        public Scene ConstructVerticalLoadDowelsScene(ExpansionJointSection jointSection)
        {
            IJointSectionSceneBuilder sceneBuilder = ConstructJointSectionSceneBuilder(jointSection, false);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, true);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, true);
            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Left);
            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Right);
            sceneBuilder.AddVerticalLoadReinforcement(ExpansionJointSide.Left);
            sceneBuilder.AddVerticalLoadReinforcement(ExpansionJointSide.Right);
            sceneBuilder.AddVerticalLoadReinforcementLabels(ExpansionJointSide.Left);
            sceneBuilder.AddVerticalLoadReinforcementLabels(ExpansionJointSide.Right);
            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Left, "1");
            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Right, "2");
            sceneBuilder.AddExpansionJointDimensions();
            if (ShowDowelElementLoads)
            {
                sceneBuilder.AddHorizontalLoadDowelElementLoads();
                sceneBuilder.AddVerticalLoadDowelElementLoads();
            }

            return sceneBuilder.GetScene();
        }

        /// <summary>
        /// Differs from ConstructVerticalLoadDowelsScene only in passing
        /// ReinforcementResultType.Shear to the reinforcement and label calls; that scene uses the
        /// overloads without this argument.
        /// </summary>
        public Scene ConstructVerticalLoadDowelsWithShearReinforcementScene(ExpansionJointSection jointSection)
        {
            IJointSectionSceneBuilder sceneBuilder = ConstructJointSectionSceneBuilder(jointSection, false);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, true);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, true);
            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Left);
            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Right);
            sceneBuilder.AddVerticalLoadReinforcement(ExpansionJointSide.Left, ReinforcementResultType.Shear);
            sceneBuilder.AddVerticalLoadReinforcement(ExpansionJointSide.Right, ReinforcementResultType.Shear);
            sceneBuilder.AddVerticalLoadReinforcementLabels(ExpansionJointSide.Left, ReinforcementResultType.Shear);
            sceneBuilder.AddVerticalLoadReinforcementLabels(ExpansionJointSide.Right, ReinforcementResultType.Shear);
            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Left, "1");
            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Right, "2");
            sceneBuilder.AddExpansionJointDimensions();
            if (ShowDowelElementLoads)
            {
                sceneBuilder.AddHorizontalLoadDowelElementLoads();
                sceneBuilder.AddVerticalLoadDowelElementLoads();
            }

            return sceneBuilder.GetScene();
        }

        /// <summary>
        /// Maps each supported position type to its own builder class and gives every builder the
        /// same joint section, transparency flag, formatters and Country.
        /// </summary>
        private IJointSectionSceneBuilder ConstructJointSectionSceneBuilder(ExpansionJointSection jointSection, bool transparent)
        {
            // The type tests run top to bottom, so a position object matching more than one listed
            // type gets the builder of the first matching branch.
            if (_projectPosition is SlabToSlabPosition slabToSlabPosition)
            {
                // The object initializer copies the current formatter delegates, so later changes
                // to the director's properties leave this builder unaffected.
                var sceneBuilder = new SlabToSlabJointSectionSceneBuilder(slabToSlabPosition, jointSection, transparent) {
                    ConvertDimensionToString = ConvertDimensionToString, ConvertForceToString = ConvertForceToString
                };
                sceneBuilder.Country = Country;
                return sceneBuilder;
            }

            if (_projectPosition is WallToEndOfWallPosition wallToEndOfWallPosition)
            {
                var sceneBuilder = new WallToEndOfWallJointSectionSceneBuilder(wallToEndOfWallPosition, jointSection, transparent) {
                    ConvertDimensionToString = ConvertDimensionToString, ConvertForceToString = ConvertForceToString
                };
                sceneBuilder.Country = Country;
                return sceneBuilder;
            }

            if (_projectPosition is WallToFaceOfWallPosition wallToFaceOfWallPosition)
            {
                var sceneBuilder = new WallToFaceOfWallJointSectionSceneBuilder(wallToFaceOfWallPosition, jointSection, transparent) {
                    ConvertDimensionToString = ConvertDimensionToString, ConvertForceToString = ConvertForceToString
                };
                sceneBuilder.Country = Country;
                return sceneBuilder;
            }

            if (_projectPosition is SlabToGirderPosition slabToGirderPosition)
            {
                var sceneBuilder = new SlabToGirderJointSectionSceneBuilder(slabToGirderPosition, jointSection, transparent) {
                    ConvertDimensionToString = ConvertDimensionToString, ConvertForceToString = ConvertForceToString
                };
                sceneBuilder.Country = Country;
                return sceneBuilder;
            }

            if (_projectPosition is SlabToWallPosition slabToWallPosition)
            {
                var sceneBuilder = new SlabToWallJointSectionSceneBuilder(slabToWallPosition, jointSection, transparent) {
                    ConvertDimensionToString = ConvertDimensionToString, ConvertForceToString = ConvertForceToString
                };
                sceneBuilder.Country = Country;
                return sceneBuilder;
            }

            // Any position type not tested above ends here, so a new position type needs its own
            // branch before any Construct method can be used with it.
            throw new InvalidOperationException($"Type {_projectPosition.GetType().Name} not supported.");
        }
    }
}
