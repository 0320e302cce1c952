/*
 * Builds drawing scenes of a dowel joint by choosing a scene builder that matches the runtime type
 * of the project position and running its drawing steps in a fixed order. The formatters and
 * country held by the director are copied into each builder when it is created, so they must be
 * set before a Construct method is called. Each public method asks for one builder, issues paired
 * left-then-right calls for every scene element and returns the builder's scene. The two methods
 * differ in the result type they pass and in whether anchorage length labels are drawn.
 */
using System;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;

namespace TelvoZo.Fensanor.Visualization
{
    public class DowelPositionSceneDirector
    {
        /// <summary>
        /// Fixed at construction and never null; every Construct call switches on its runtime type
        /// to pick the builder class.
        /// </summary>
        private ProjectPosition projectPosition;
        /// <summary>
        /// Read only when a builder is created, so changing it later affects only scenes built
        /// afterwards, never one already returned.
        /// </summary>
        private Func<double, string> _convertDimensionToString;
        private Func<double, string> _convertForceToString;
        private Country _country;

        /// <summary>
        /// The null check matters because CreateSceneBuilder pattern-matches on this object and, in
        /// its fallback branch, calls GetType on it.
        /// </summary>
        public DowelPositionSceneDirector(ProjectPosition projectPosition)
        {
            if (projectPosition == null)
                throw new ArgumentNullException(nameof(projectPosition));

            this.projectPosition = projectPosition;
        }

        public Func<double, string> ConvertDimensionToString { get => _convertDimensionToString; set => _convertDimensionToString = value; }
        public Func<double, string> ConvertForceToString { get => _convertForceToString; set => _convertForceToString = value; }
        public Country Country { get => _country; set => _country = value; }

        /// <summary>
        /// Creates a builder for the Normal result type, then adds each scene element for the left
        /// side and then the right, so that side pairs stay together. It returns whatever GetScene
        /// yields after the last step.
        /// </summary>
        public Scene ConstructDowelReinforcementScene(ExpansionJointSection jointSection, ElementPosition elementPosition)
        {
            IDowelPositionSceneBuilder sceneBuilder = CreateSceneBuilder(jointSection, elementPosition, ReinforcementResultType.Normal);
        
            // Anchorage length labels are drawn only in this scene, in the XY plane, before any
            // concrete parts are added.
            sceneBuilder.AddAnchorageLengthLabel(ExpansionJointSide.Left, DrawingPlane.XY, "TEST");
            sceneBuilder.AddAnchorageLengthLabel(ExpansionJointSide.Right, DrawingPlane.XY, "TEST");
            
            // Both sides pass the same true flag, so the two concrete parts are drawn alike.
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, true); 
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, true); 

            // The fixed labels "1" and "2" tell the left part from the right part in the drawing.
            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Left, "1"); 
            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Right, "2"); 

            sceneBuilder.AddDowelElement(ExpansionJointSide.Left);
            sceneBuilder.AddDowelElement(ExpansionJointSide.Right);

            sceneBuilder.AddReinforcement(ExpansionJointSide.Left);
            sceneBuilder.AddReinforcement(ExpansionJointSide.Right);

            // Dimensions are added in the XY plane for both sides first, and the ZX calls follow.
            sceneBuilder.AddReinforcementDimensionsXY(ExpansionJointSide.Left);
            sceneBuilder.AddReinforcementDimensionsXY(ExpansionJointSide.Right);

            sceneBuilder.AddReinforcementDimensionsZX(ExpansionJointSide.Left);
            sceneBuilder.AddReinforcementDimensionsZX(ExpansionJointSide.Right);
            
            sceneBuilder.AddReinforcementLabels(ExpansionJointSide.Left);
            sceneBuilder.AddReinforcementLabels(ExpansionJointSide.Right);

            // GetScene is called once, after every Add step, so the scene holds all the elements
            // added above.
            return sceneBuilder.GetScene();
        }

        /// <summary>
        /// Uses the same step order as the Normal scene except for the anchorage labels, but
        /// creates the builder with the Shear result type.
        /// </summary>
        public Scene ConstructDowelShearReinforcementScene(ExpansionJointSection jointSection, ElementPosition elementPosition)
        {
            IDowelPositionSceneBuilder sceneBuilder = CreateSceneBuilder(jointSection, elementPosition, ReinforcementResultType.Shear);

            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, true); 
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, true); 

            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Left, "1"); 
            sceneBuilder.AddConcreteElementPartLabel(ExpansionJointSide.Right, "2"); 

            sceneBuilder.AddDowelElement(ExpansionJointSide.Left);
            sceneBuilder.AddDowelElement(ExpansionJointSide.Right);

            sceneBuilder.AddReinforcement(ExpansionJointSide.Left);
            sceneBuilder.AddReinforcement(ExpansionJointSide.Right);

            sceneBuilder.AddReinforcementDimensionsXY(ExpansionJointSide.Left);
            sceneBuilder.AddReinforcementDimensionsXY(ExpansionJointSide.Right);

            sceneBuilder.AddReinforcementDimensionsZX(ExpansionJointSide.Left);
            sceneBuilder.AddReinforcementDimensionsZX(ExpansionJointSide.Right);
            
            sceneBuilder.AddReinforcementLabels(ExpansionJointSide.Left);
            sceneBuilder.AddReinforcementLabels(ExpansionJointSide.Right);

            return sceneBuilder.GetScene();
        }

        /// <summary>
        /// Factory shared by both scene methods; each branch passes the same section, element
        /// position, result type and transformation flag to a builder for one position kind.
        /// Neither public method supplies the flag, so it stays false for them. The object
        /// initializer copies the two converter delegates.
        /// </summary>
        private IDowelPositionSceneBuilder CreateSceneBuilder(ExpansionJointSection jointSection, ElementPosition elementPosition, ReinforcementResultType reinforcementResultType, bool convertDimensionForTransformation = false)
        {
            // Type patterns are tested top to bottom, and the first case whose type matches the
            // position's runtime type decides which builder is created.
            switch (projectPosition)
            {  
                case SlabToGirderPosition _:

                    {
                        // This explicit cast cannot fail, because the case above has already
                        // matched this type.
                        var sceneBuilder = new SlabToGirderDowelPositionSceneBuilder((SlabToGirderPosition)projectPosition, 
                                                                                     jointSection, elementPosition, reinforcementResultType, convertDimensionForTransformation){ 
                                                                                     ConvertDimensionToString = ConvertDimensionToString,
                                                                                     ConvertForceToString = ConvertForceToString };
                        // Country is assigned after construction, so the builder's constructor
                        // does not yet see it; only later steps can read it.
                        sceneBuilder.Country = this.Country;
                        return sceneBuilder;
                    }

                case SlabToSlabPosition _:
                    {
                        // Same wiring as the girder branch, with the slab-to-slab builder.
                        var sceneBuilder = new SlabToSlabDowelPositionSceneBuilder((SlabToSlabPosition)projectPosition, 
                                                                                   jointSection, elementPosition, reinforcementResultType, convertDimensionForTransformation){ 
                                                                                   ConvertDimensionToString = ConvertDimensionToString,
                                                                                   ConvertForceToString = ConvertForceToString };
                        sceneBuilder.Country = this.Country;
                        return sceneBuilder;
                    }

                case SlabToWallPosition _:

                    {
                        // Same wiring, with the slab-to-wall builder.
                        var sceneBuilder = new SlabToWallDowelPositionSceneBuilder((SlabToWallPosition)projectPosition, 
                                                                                   jointSection, elementPosition, reinforcementResultType, convertDimensionForTransformation){ 
                                                                                   ConvertDimensionToString = ConvertDimensionToString,
                                                                                   ConvertForceToString = ConvertForceToString };
                        sceneBuilder.Country = this.Country;
                        return sceneBuilder;
                    }
                
                        
                case WallToEndOfWallPosition _:
                    {
                        // Same wiring, with the wall-end builder.
                        var sceneBuilder = new WallToEndOfWallDowelPositionSceneBuilder((WallToEndOfWallPosition)projectPosition, 
                                                                                        jointSection, elementPosition, reinforcementResultType, convertDimensionForTransformation){ 
                                                                                        ConvertDimensionToString = ConvertDimensionToString,
                                                                                        ConvertForceToString = ConvertForceToString };
                        sceneBuilder.Country = this.Country;
                        return sceneBuilder;
                    }

                case WallToFaceOfWallPosition _:
                    {
                        // Same wiring, with the wall-face builder.
                        var sceneBuilder = new WallToFaceOfWallDowelPositionSceneBuilder((WallToFaceOfWallPosition)projectPosition, 
                                                                                         jointSection, elementPosition, reinforcementResultType, convertDimensionForTransformation){ 
                                                                                         ConvertDimensionToString = ConvertDimensionToString,
                                                                                         ConvertForceToString = ConvertForceToString };
                        sceneBuilder.Country = this.Country;
                        return sceneBuilder;
                    }

                default:
                    // Any other ProjectPosition subtype ends up here, and the message names its
                    // runtime type so the unsupported kind can be identified.
                    throw new InvalidOperationException(string.Format("Type {0} not supported.", projectPosition.GetType().Name));
            }
        }
    }
}
