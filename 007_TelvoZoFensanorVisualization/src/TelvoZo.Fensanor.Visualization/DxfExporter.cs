/*
 * Builds 3D scenes of dowel joints and writes them to a file with the Eyeshot WriteAutodesk
 * translator. Each public Export method gets a scene builder from one of three CreateSceneBuilder
 * overloads, which pick a concrete builder class from the runtime type of the ProjectPosition and
 * copy the exporter's formatting delegates and Country onto it. The method then adds concrete,
 * dowel and reinforcement geometry for the left and right joint sides, casts the builder's result
 * to Scene and hands it to Write. Because the settings are copied when each builder is created,
 * they must be set on the exporter before an Export call to affect that export.
 */
using System;
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Translators;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Visualization
{
    /// <summary>
    /// Holds the formatting settings shared by all exports and creates a new builder for every
    /// Export call, so no scene state is carried from one export to the next.
    /// </summary>
    public class DxfExporter
    {
        /// <summary>
        /// Sets the function to convert a dimension value into a "printable" string
        /// </summary>
        public Func<double, string> ConvertDimensionToString { get; set; }

        /// <summary>
        /// Sets the function to convert a force value (usually in Newtons) into a "printable" string
        /// </summary>
        public Func<double, string> ConvertForceToString { get; set; }

        /// <summary>
        /// Gets or sets the selected <see cref="Country"/> of the dowel system elements
        /// </summary>
        public Country Country { get; set; }

        /// <summary>
        /// Writes an overview of the whole joint. It adds both concrete elements, then the
        /// horizontal-load dowels, then the vertical-load dowels, left side before right each time,
        /// and writes the result to fileName. A position type that the overview factory does not
        /// handle throws InvalidOperationException before anything is written.
        /// </summary>
        public void ExportDowelElementPositionsScene(ProjectPosition projectPosition, string fileName)
        {
            // Uses the single-argument overload, which is the only one that throws
            // InvalidOperationException rather than ArgumentException for an unknown position
            // type.
            IOverviewSceneBuilder sceneBuilder = CreateSceneBuilder(projectPosition);

            sceneBuilder.AddConcreteElement(ExpansionJointSide.Left, isTransparent: true);
            sceneBuilder.AddConcreteElement(ExpansionJointSide.Right, isTransparent: true);

            sceneBuilder.AddHorizontalLoadDowelElements(ExpansionJointSide.Left);
            sceneBuilder.AddHorizontalLoadDowelElements(ExpansionJointSide.Right);

            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Left);
            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Right);

            // The cast requires GetScene to return an actual Scene; any other object throws
            // InvalidCastException, and no file is written.
            Write((Scene)sceneBuilder.GetScene(), fileName);
        }

        /// <summary>
        /// Writes the scene for a single dowel at elementPosition within jointSection. It uses the
        /// Normal reinforcement result type and a joint width that is not reinforced, then adds
        /// concrete parts, dowels and reinforcement for both sides in that order.
        /// </summary>
        public void ExportDowelReinforcementScene(
            ProjectPosition projectPosition,
            ExpansionJointSection jointSection,
            ElementPosition elementPosition,
            string fileName)
        {
            // The result type is fixed when the builder is created, so the AddReinforcement calls
            // below take no type argument and draw whatever kind this builder was set up for.
            IDowelPositionSceneBuilder sceneBuilder = this.CreateSceneBuilder(
                projectPosition,
                jointSection,
                elementPosition,
                ReinforcementResultType.Normal,
                isJointWidthReinforced: false);

            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, isTransparent: true);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, isTransparent: true);

            sceneBuilder.AddDowelElement(ExpansionJointSide.Left);
            sceneBuilder.AddDowelElement(ExpansionJointSide.Right);

            sceneBuilder.AddReinforcement(ExpansionJointSide.Left);
            sceneBuilder.AddReinforcement(ExpansionJointSide.Right);

            this.Write((Scene)sceneBuilder.GetScene(), fileName);
        }

        /// <summary>
        /// Same steps as ExportDowelReinforcementScene. The only difference is that the builder is
        /// created with ReinforcementResultType.Shear, so the reinforcement added below is the
        /// shear result.
        /// </summary>
        public void ExportDowelShearReinforcementScene(
            ProjectPosition projectPosition,
            ExpansionJointSection jointSection,
            ElementPosition elementPosition,
            string fileName)
        {
            IDowelPositionSceneBuilder sceneBuilder = this.CreateSceneBuilder(
                projectPosition,
                jointSection,
                elementPosition,
                ReinforcementResultType.Shear,
                isJointWidthReinforced: false);

            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, isTransparent: true);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, isTransparent: true);

            sceneBuilder.AddDowelElement(ExpansionJointSide.Left);
            sceneBuilder.AddDowelElement(ExpansionJointSide.Right);

            sceneBuilder.AddReinforcement(ExpansionJointSide.Left);
            sceneBuilder.AddReinforcement(ExpansionJointSide.Right);

            this.Write((Scene)sceneBuilder.GetScene(), fileName);
        }

        /// <summary>
        /// Writes a joint-section scene holding the horizontal-load dowels and their reinforcement.
        /// Unlike the element-position exports, no single ElementPosition is chosen, so the builder
        /// covers the whole jointSection.
        /// </summary>
        public void ExportHorizontalLoadDowelsScene(
            ProjectPosition projectPosition,
            ExpansionJointSection jointSection,
            string fileName)
        {
            // The joint-section overload takes no reinforcement result type. For these builders
            // the type is chosen per call to the Add...Reinforcement methods instead.
            IJointSectionSceneBuilder sceneBuilder = this.CreateSceneBuilder(projectPosition, jointSection, isJointWidthReinforced: false);

            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, isTransparent: true);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, isTransparent: true);

            sceneBuilder.AddHorizontalLoadDowelElements(ExpansionJointSide.Left);
            sceneBuilder.AddHorizontalLoadDowelElements(ExpansionJointSide.Right);

            sceneBuilder.AddHorizontalLoadReinforcement(ExpansionJointSide.Left);
            sceneBuilder.AddHorizontalLoadReinforcement(ExpansionJointSide.Right);

            this.Write((Scene)sceneBuilder.GetScene(), fileName);
        }

        /// <summary>
        /// Vertical-load counterpart of ExportHorizontalLoadDowelsScene. It uses the same builder
        /// factory and isJointWidthReinforced value but the vertical dowel and reinforcement
        /// methods.
        /// </summary>
        public void ExportVerticalLoadDowelsScene(ProjectPosition projectPosition, ExpansionJointSection jointSection, string fileName)
        {
            IJointSectionSceneBuilder sceneBuilder = this.CreateSceneBuilder(
                projectPosition,
                jointSection,
                isJointWidthReinforced: false);

            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, isTransparent: true);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, isTransparent: true);

            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Left);
            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Right);

            // These calls pass no result type, so the builder's own default applies;
            // ExportVerticalLoadDowelsWithShearReinforcementScene differs only in passing Shear
            // here.
            sceneBuilder.AddVerticalLoadReinforcement(ExpansionJointSide.Left);
            sceneBuilder.AddVerticalLoadReinforcement(ExpansionJointSide.Right);

            this.Write((Scene)sceneBuilder.GetScene(), fileName);
        }

        /// <summary>
        /// Same builder and same dowel elements as ExportVerticalLoadDowelsScene. Only the
        /// reinforcement step differs, asking the builder for the shear result on each side.
        /// </summary>
        public void ExportVerticalLoadDowelsWithShearReinforcementScene(
            ProjectPosition projectPosition,
            ExpansionJointSection jointSection,
            string fileName)
        {
            IJointSectionSceneBuilder sceneBuilder = this.CreateSceneBuilder(
                projectPosition,
                jointSection,
                isJointWidthReinforced: false);

            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Left, isTransparent: true);
            sceneBuilder.AddConcreteElementPart(ExpansionJointSide.Right, isTransparent: true);

            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Left);
            sceneBuilder.AddVerticalLoadDowelElements(ExpansionJointSide.Right);

            sceneBuilder.AddVerticalLoadReinforcement(ExpansionJointSide.Left, ReinforcementResultType.Shear);
            sceneBuilder.AddVerticalLoadReinforcement(ExpansionJointSide.Right, ReinforcementResultType.Shear);

            this.Write((Scene)sceneBuilder.GetScene(), fileName);
        }

        /// <summary>
        /// Chooses a dowel-position builder class by pattern matching on the runtime type of
        /// projectPosition. The first matching case wins, so case order matters if one position
        /// type derives from another. A null position matches no type pattern and falls through to
        /// the throw, where GetType() raises NullReferenceException instead of the
        /// ArgumentException.
        /// </summary>
        private IDowelPositionSceneBuilder CreateSceneBuilder(
            ProjectPosition projectPosition,
            ExpansionJointSection jointSection,
            ElementPosition elementPosition,
            ReinforcementResultType reinforcementResultType,
            bool isJointWidthReinforced)
        {
            switch (projectPosition)
            {
                case SlabToSlabPosition slabToSlabPosition:
                    {
                        SlabToSlabDowelPositionSceneBuilder sceneBuilder = new SlabToSlabDowelPositionSceneBuilder(
                            slabToSlabPosition, jointSection, elementPosition, reinforcementResultType, isJointWidthReinforced);
                        // Each case in the three factories sets the same four properties right
                        // after construction, so adding a new position type needs the same four
                        // assignments to keep exports consistent.
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case WallToEndOfWallPosition wallToEndOfWallPosition:
                    {
                        WallToEndOfWallDowelPositionSceneBuilder sceneBuilder = new WallToEndOfWallDowelPositionSceneBuilder(
                            wallToEndOfWallPosition, jointSection, elementPosition, reinforcementResultType, isJointWidthReinforced);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case WallToFaceOfWallPosition wallToFaceOfWallPosition:
                    {
                        WallToFaceOfWallDowelPositionSceneBuilder sceneBuilder = new WallToFaceOfWallDowelPositionSceneBuilder(
                            wallToFaceOfWallPosition, jointSection, elementPosition, reinforcementResultType, isJointWidthReinforced);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case SlabToGirderPosition slabToGirderPosition:
                    {
                        SlabToGirderDowelPositionSceneBuilder sceneBuilder = new SlabToGirderDowelPositionSceneBuilder(
                            slabToGirderPosition, jointSection, elementPosition, reinforcementResultType, isJointWidthReinforced);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case SlabToWallPosition slabToWallPosition:
                    {
                        SlabToWallDowelPositionSceneBuilder sceneBuilder = new SlabToWallDowelPositionSceneBuilder(
                            slabToWallPosition, jointSection, elementPosition, reinforcementResultType, isJointWidthReinforced);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }
            }

            // Reached only when no case matched. The message names the runtime type and the
            // exception carries the parameter name.
            throw new ArgumentException($"Type {projectPosition.GetType().Name} not supported.", nameof(projectPosition));
        }

        /// <summary>
        /// Chooses a joint-section builder by the runtime type of projectPosition, with the same
        /// five cases and the same property setup as the dowel-position overload. It omits the
        /// element position and the reinforcement result type.
        /// </summary>
        private IJointSectionSceneBuilder CreateSceneBuilder(
            ProjectPosition projectPosition,
            ExpansionJointSection jointSection,
            bool isJointWidthReinforced)
        {
            switch (projectPosition)
            {
                case SlabToSlabPosition slabToSlabPosition:
                    {
                        SlabToSlabJointSectionSceneBuilder sceneBuilder = new SlabToSlabJointSectionSceneBuilder(
                            slabToSlabPosition, jointSection, isJointWidthReinforced);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case WallToEndOfWallPosition wallToEndOfWallPosition:
                    {
                        WallToEndOfWallJointSectionSceneBuilder sceneBuilder = new WallToEndOfWallJointSectionSceneBuilder(
                            wallToEndOfWallPosition, jointSection, isJointWidthReinforced);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case WallToFaceOfWallPosition wallToFaceOfWallPosition:
                    {
                        WallToFaceOfWallJointSectionSceneBuilder sceneBuilder = new WallToFaceOfWallJointSectionSceneBuilder(
                            wallToFaceOfWallPosition, jointSection, isJointWidthReinforced);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case SlabToGirderPosition slabToGirderPosition:
                    {
                        SlabToGirderJointSectionSceneBuilder sceneBuilder = new SlabToGirderJointSectionSceneBuilder(
                            slabToGirderPosition, jointSection, isJointWidthReinforced);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case SlabToWallPosition slabToWallPosition:
                    {
                        SlabToWallJointSectionSceneBuilder sceneBuilder = new SlabToWallJointSectionSceneBuilder(
                            slabToWallPosition, jointSection, isJointWidthReinforced);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }
            }

            // Same failure path as the dowel-position factory: an unknown type throws
            // ArgumentException naming it, and a null position throws NullReferenceException from
            // GetType().
            throw new ArgumentException($"Type {projectPosition.GetType().Name} not supported.", nameof(projectPosition));
        }

        /// <summary>
        /// Chooses an overview builder, which is built from the position alone. It handles the same
        /// five position types, but SlabToWall is tested before SlabToGirder, the reverse of the
        /// other two factories.
        /// </summary>
        private IOverviewSceneBuilder CreateSceneBuilder(ProjectPosition projectPosition)
        {
            switch (projectPosition)
            {
                case SlabToSlabPosition slabToSlabPosition:
                    {
                        SlabToSlabOverviewSceneBuilder sceneBuilder = new SlabToSlabOverviewSceneBuilder(slabToSlabPosition);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case WallToEndOfWallPosition wallToEndOfWallPosition:
                    {
                        WallToEndOfWallOverviewSceneBuilder sceneBuilder = new WallToEndOfWallOverviewSceneBuilder(wallToEndOfWallPosition);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case WallToFaceOfWallPosition wallToFaceOfWallPosition:
                    {
                        WallToFaceOfWallOverviewSceneBuilder sceneBuilder = new WallToFaceOfWallOverviewSceneBuilder(wallToFaceOfWallPosition);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case SlabToWallPosition slabToWallPosition:
                    {
                        SlabToWallOverviewSceneBuilder sceneBuilder = new SlabToWallOverviewSceneBuilder(slabToWallPosition);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }

                case SlabToGirderPosition slabToGirderPosition:
                    {
                        SlabToGirderOverviewSceneBuilder sceneBuilder = new SlabToGirderOverviewSceneBuilder(slabToGirderPosition);
                        sceneBuilder.IsOptimizedForPrint = true;
                        sceneBuilder.ConvertDimensionToString = this.ConvertDimensionToString;
                        sceneBuilder.ConvertForceToString = this.ConvertForceToString;
                        sceneBuilder.Country = this.Country;

                        return sceneBuilder;
                    }
            }

            // Unlike the other two factories, this throws InvalidOperationException and sets no
            // parameter name, so callers catching ArgumentException do not catch this case.
            throw new InvalidOperationException($"Type {projectPosition.GetType().Name} not supported.");
        }

        /// <summary>
        /// Writes the scene by wrapping its entities, layers, blocks and text styles in
        /// WriteAutodeskParams and running the resulting work unit with DoWork directly in this
        /// method. Materials, line types and drawings are passed as null, so only what the scene
        /// itself returns is exported.
        /// </summary>
        private void Write(Scene scene, string fileName)
        {
            // Geometry is written in millimetres, true solids are not exploded, output is not
            // compressed, and dimScale 1.0 leaves dimension scaling at its nominal size. Builder
            // coordinates are written as-is under the millimetre unit.
            WorkUnit workUnit = new WriteAutodesk(
                new WriteAutodeskParams(
                    scene.GetEntities(),
                    scene.GetLayers(),
                    scene.GetBlocks(),
                    materials: null,
                    scene.GetTextStyles(),
                    lineTypes: null,
                    devDept.Geometry.linearUnitsType.Millimeters,
                    explodeTrueSolids: false,
                    drawings: null,
                    isCompress: false,
                    dimScale: 1.0),
                fileName);

            workUnit.DoWork();
        }

        /// <summary>
        /// Copies a text style collection into a dictionary keyed by each style's Name, in
        /// enumeration order. An empty collection gives an empty dictionary. Two styles with the
        /// same name make Dictionary.Add throw ArgumentException, and a null name throws
        /// ArgumentNullException, so the collection's names must be unique and non-null.
        /// </summary>
        private IDictionary<string, TextStyle> ConvertCollectionToDictionary(TextStyleKeyedCollection collection)
        {
            Dictionary<string, TextStyle> dictionary = new Dictionary<string, TextStyle>();

            foreach (TextStyle item in collection)
            {
                dictionary.Add(item.Name, item);
            }

            return dictionary;
        }

        /// <summary>
        /// Block counterpart of the text style conversion, keyed by Block.Name. If the collection
        /// holds two blocks named the same, the second Add throws ArgumentException and no
        /// dictionary is returned.
        /// </summary>
        private IDictionary<string, Block> ConvertCollectionToDictionary(BlockKeyedCollection collection)
        {
            Dictionary<string, Block> dictionary = new Dictionary<string, Block>();

            foreach (Block item in collection)
            {
                dictionary.Add(item.Name, item);
            }

            return dictionary;
        }
    }
}
