/*
 * Builds visual scenes for one project position by choosing a builder that matches the position's
 * runtime type and calling its add steps in a fixed order for each view. The constructor requires
 * a non-null position. The formatting delegates and Country are copied into the builder when it is
 * created, so they must be set before a Construct method is called. ShowDowelElementLoads is read
 * only by ConstructResultScene, at the time of the call. Every Construct method creates a new
 * builder, so scenes share no builder state.
 */
#region Using behavior
using System;
using TelvoZo.Fensanor.Entities;

#endregion

namespace TelvoZo.Fensanor.Visualization
{
    public class OverviewSceneDirector
    {
        public OverviewSceneDirector(ProjectPosition projectPosition)
        {
            if (projectPosition == null)
            {
                // Rejecting null here means CreateSceneBuilder can later call GetType on the
                // position without a null check.
                throw new ArgumentNullException("projectPosition");
            }

            this.projectPosition = projectPosition;
        }

        /// <summary>
        /// Set only in the constructor; its runtime type alone selects which builder
        /// CreateSceneBuilder returns.
        /// </summary>
        private ProjectPosition projectPosition;

        /// <summary>
        /// Copied into each new builder by CreateSceneBuilder and not checked for null here;
        /// changing it affects only scenes constructed afterwards.
        /// </summary>
        public Func<double, string> ConvertDimensionToString
        {
            get;
            set;
        }

        /// <summary>
        /// Handled the same way as ConvertDimensionToString: copied into each builder when it is
        /// created.
        /// </summary>
        public Func<double, string> ConvertForceToString
        {
            get;
            set;
        }

        public Country Country
        {
            get;
            set;
        }

        /// <summary>
        /// Only ConstructResultScene reads this, and it controls whether dowel element loads are
        /// drawn.
        /// </summary>
        public bool ShowDowelElementLoads
        {
            get;
            set;
        }

        /// <summary>
        /// Draws both concrete elements without the true flag, labels left "1" and right "2", then
        /// adds joint sections, path nodes and loads; ConstructLoadScene uses the same sequence.
        /// </summary>
        public Scene ConstructProjectPositionScene()
        {
            var sceneBuilder = CreateSceneBuilder();
            sceneBuilder.AddConcreteElement(ExpansionJointSide.Left, false);
            sceneBuilder.AddConcreteElement(ExpansionJointSide.Right, false);
            sceneBuilder.AddConcreteElementLabel(ExpansionJointSide.Left, "1");
            sceneBuilder.AddConcreteElementLabel(ExpansionJointSide.Right, "2");
            sceneBuilder.AddExpansionJointSections();
            sceneBuilder.AddExpansionJointPathNodes();
            sceneBuilder.AddLoads();
            // GetScene is reached through the ISceneBuilder interface and its result is cast to
            // Scene.
            return (Scene)((ISceneBuilder)sceneBuilder).GetScene();
        }

        /// <summary>
        /// Same sequence as the project position scene but without AddLoads.
        /// </summary>
        public Scene ConstructConnectionScene()
        {
            var sceneBuilder = CreateSceneBuilder();
            sceneBuilder.AddConcreteElement(ExpansionJointSide.Left, false);
            sceneBuilder.AddConcreteElement(ExpansionJointSide.Right, false);
            sceneBuilder.AddConcreteElementLabel(ExpansionJointSide.Left, "1");
            sceneBuilder.AddConcreteElementLabel(ExpansionJointSide.Right, "2");
            sceneBuilder.AddExpansionJointSections();
            sceneBuilder.AddExpansionJointPathNodes();
            return (Scene)((ISceneBuilder)sceneBuilder).GetScene();
        }

        /// <summary>
        /// Runs the same steps as ConstructConnectionScene, so the two produce equivalent scenes.
        /// </summary>
        public Scene ConstructJointGeometryScene()
        {
            var sceneBuilder = CreateSceneBuilder();
            sceneBuilder.AddConcreteElement(ExpansionJointSide.Left, false);
            sceneBuilder.AddConcreteElement(ExpansionJointSide.Right, false);
            sceneBuilder.AddConcreteElementLabel(ExpansionJointSide.Left, "1");
            sceneBuilder.AddConcreteElementLabel(ExpansionJointSide.Right, "2");
            sceneBuilder.AddExpansionJointSections();
            sceneBuilder.AddExpansionJointPathNodes();

            return (Scene)((ISceneBuilder)sceneBuilder).GetScene();
        }

        public Scene ConstructLoadScene()
        {
            var sceneBuilder = CreateSceneBuilder();
            sceneBuilder.AddConcreteElement(ExpansionJointSide.Left, false);
            sceneBuilder.AddConcreteElement(ExpansionJointSide.Right, false);
            sceneBuilder.AddConcreteElementLabel(ExpansionJointSide.Left, "1");
            sceneBuilder.AddConcreteElementLabel(ExpansionJointSide.Right, "2");
            sceneBuilder.AddExpansionJointSections();
            sceneBuilder.AddExpansionJointPathNodes();
            sceneBuilder.AddLoads();
            return (Scene)((ISceneBuilder)sceneBuilder).GetScene();
        }

        /// <summary>
        /// The only scene that passes true to AddConcreteElement; it adds no path nodes and instead
        /// adds horizontal and vertical dowel elements for each side.
        /// </summary>
        public Scene ConstructResultScene()
        {
            var sceneBuilder = CreateSceneBuilder();
            sceneBuilder.AddConcreteElement(ExpansionJointSide.Left, true);
            sceneBuilder.AddConcreteElement(ExpansionJointSide.Right, true);
            sceneBuilder.AddConcreteElementLabel(ExpansionJointSide.Left, "1");
            sceneBuilder.AddConcreteElementLabel(ExpansionJointSide.Right, "2");
            sceneBuilder.AddExpansionJointSections();
            sceneBuilder.AddHorizontalLoadDowelElements(ExpansionJointSide.Left);
            sceneBuilder.AddHorizontalLoadDowelElements(ExpansionJointSide.Right);
            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Left);
            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Right);
            // Dowel element loads are added after all dowel elements, and only when the flag is
            // set at call time.
            if (ShowDowelElementLoads)
            {
                sceneBuilder.AddHorizontalLoadDowelElementLoads();
                sceneBuilder.AddVerticalLoadDowelElementLoads();
            }
            return (Scene)((ISceneBuilder)sceneBuilder).GetScene();
        }

        /// <summary>
        /// The type tests run in order and the first match wins, so a subtype tested after its base
        /// type would receive the base type's builder.
        /// </summary>
        private IOverviewSceneBuilder CreateSceneBuilder()
        {
            if (projectPosition is SlabToSlabPosition)
            {
                return new SlabToSlabOverviewSceneBuilder((SlabToSlabPosition)projectPosition)
                {
                    ConvertDimensionToString = ConvertDimensionToString,
                    ConvertForceToString = ConvertForceToString,
                    Country = Country
                };
            }

            if (projectPosition is WallToEndOfWallPosition)
            {
                return new WallToEndOfWallOverviewSceneBuilder((WallToEndOfWallPosition)projectPosition)
                {
                    ConvertDimensionToString = ConvertDimensionToString,
                    ConvertForceToString = ConvertForceToString,
                    Country = Country
                };
            }

            if (projectPosition is WallToFaceOfWallPosition)
            {
                return new WallToFaceOfWallOverviewSceneBuilder((WallToFaceOfWallPosition)projectPosition)
                {
                    ConvertDimensionToString = ConvertDimensionToString,
                    ConvertForceToString = ConvertForceToString,
                    Country = Country
                };
            }

            if (projectPosition is SlabToWallPosition)
            {
                return new SlabToWallOverviewSceneBuilder((SlabToWallPosition)projectPosition)
                {
                    ConvertDimensionToString = ConvertDimensionToString,
                    ConvertForceToString = ConvertForceToString,
                    Country = Country
                };
            }

            if (projectPosition is SlabToGirderPosition)
            {
                return new SlabToGirderOverviewSceneBuilder((SlabToGirderPosition)projectPosition)
                {
                    ConvertDimensionToString = ConvertDimensionToString,
                    ConvertForceToString = ConvertForceToString,
                    Country = Country
                };
            }

            // Any other position type ends up here; for a type named X the message reads "Type X
            // not supported."
            throw new InvalidOperationException(string.Format("Type {0} not supported.",
                projectPosition.GetType().Name));
        }
    }
}
