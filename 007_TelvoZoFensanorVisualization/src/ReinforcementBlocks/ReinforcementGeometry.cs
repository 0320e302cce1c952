/*
 * Builds Eyeshot blocks that draw reinforcement bars. For each reinforcement definition, a bar
 * block holds the bar geometry, and block references place that block at the origin before moving
 * it by a transform. All these references go into an outer named block, which is returned with
 * every block in a BlockReferenceFactory. BuildElementBlock does this for one element position and
 * may return null. BuildSectionBlock uses the offset transforms from the base class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BlockReferences;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using DowelLayoutIterators;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using ThemeHost;
using Entity = devDept.Eyeshot.Entities.Entity;
using Point3D = devDept.Geometry.Point3D; 
using Vector3D = devDept.Geometry.Vector3D;
using Transformation = devDept.Geometry.Transformation;

namespace ReinforcementBlocks
{
    internal class ReinforcementBlockBuilder : DowelCalculationBase
    {
        public ReinforcementBlockBuilder(ProjectPosition position, IElementResult elementResult, DowelConnection dowelConnection, ElementSide elementSide, InstallationType installationType, ReinforcementResultType resultType, bool enabled)
            : base(position, elementResult, dowelConnection, elementSide, installationType, resultType, enabled)
        {
        }

        /// <summary>
        /// Returns null when no result exists for the position. It also returns null when the
        /// position's horizontal-load-dowel flag differs from the enabled flag; for example, with
        /// enabled true and a position that is not a horizontal load dowel, nothing is built.
        /// </summary>
        public BlockReferenceFactory BuildElementBlock(ElementPosition position)
        {
            BlockKeyedCollection blocks = new BlockKeyedCollection();

            // GetResultSelector returns a function, which is called here with the position and the
            // result kind.
            ReinforcementResult result = GetResultSelector()(position, GetResultKind());
            if (null == result)
                return null;

            if (position.IsHorizontalLoadDowel != GetIsEnabled())
                return null;

            IEnumerable<ReinforcementDefinition> definitions = result.ReinforcementDefinitions;
            List<Entity> entities = new List<Entity>();
            foreach (ReinforcementDefinition definition in definitions)
            {
                // Definitions of the same reinforcement type produce the same block name, so both
                // Add calls use one key.
                string blockName = "BAR-" + definition.ReinforcementType.ToString() + "-" + GetIdentifier();
                blocks.Add(CreateBlock(blockName, GetGeometry(definition)));

                foreach (Transformation transform in EnumerateTransformations(definition, position))
                {
                    // Each reference starts at the origin with zero aligning height, so the
                    // transform alone sets its placement.
                    BlockReference instance = CreateBlockReference(blockName, Point3D.Origin, 0.0, definition);
                    instance.TransformBy(transform);
                    entities.Add(instance);
                }
            }

            // The coordinates are rounded to whole numbers: X=12.6 and Y=3.2 give "ELEMENT (13
            // 3)", followed directly by the identifier with no separator.
            string name = $"ELEMENT ({position.X:F0} {position.Y:F0})" + GetIdentifier();

            // For a girder side with plate-to-girder installation, every reference is turned a
            // quarter turn about the X axis before the outer block is made.
            if (GetSideInstallation() == ElemSideInstallType.Girder && GetInstallation() == InstallationType.PlateToGirder)
                entities.ForEach(entity => entity.Rotate(Math.PI / 2, Vector3D.AxisX));

            // The outer block is added after the bar blocks that its references name.
            blocks.Add(CreateBlock(name, entities));

            return new BlockReferenceFactory(name, blocks);
        }

        /// <summary>
        /// When there is no result or no definitions, this still returns a factory holding an empty
        /// section block.
        /// </summary>
        public BlockReferenceFactory BuildSectionBlock()
        {
            List<Entity> entities = new List<Entity>();

            BlockKeyedCollection blocks = new BlockKeyedCollection();

            IEnumerable<ReinforcementDefinition> definitions = GetResult()?.ReinforcementDefinitions;
            if (null != definitions)
            {
                foreach (ReinforcementDefinition definition in definitions)
                {
                    string blockName = "BAR-" + definition.ReinforcementType.ToString() + "-" + GetIdentifier();
                    blocks.Add(CreateBlock(blockName, GetGeometry(definition)));

                    foreach (Transformation transform in GetReinforcementTransformations(definition))
                    {
                        BlockReference instance = CreateBlockReference(blockName, Point3D.Origin, 0.0, definition);
                        instance.TransformBy(transform);
                        entities.Add(instance);
                    }
                }
            }

            string name = "SECTION-" + GetIdentifier();

            blocks.Add(CreateBlock(name, entities));

            return new BlockReferenceFactory(name, blocks);
        }

        private Block CreateBlock(string name, IEnumerable<Entity> entities)
        {
            Block block = new Block(name);
            block.Entities.AddRange(entities);
            return block;
        }

        private BlockReference CreateBlockReference(string name, Point3D origin, double aligningHeight, ReinforcementDefinition data = null)
        {
            // The definition is stored as EntityData so a picked reference leads back to it. Line
            // type and weight follow the parent, and the colour comes from the theme's table for
            // the reinforcement type.
            BlockReference br = new BlockReference(origin, name, aligningHeight);

            // set visual settings
            br.ColorMethod = colorMethodType.byLayer;
            br.LineTypeMethod = colorMethodType.byParent;
            br.LineWeightMethod = colorMethodType.byParent;

            // set reference to reinforcement definition
            br.EntityData = data;

            // set block reference visual color by settings
            br.Color = ThemeBootstrap.ColorTableInstance.GetReinforcementColor(data.ReinforcementType);

            return br;
        }

        private IEnumerable<Entity> GetGeometry(ReinforcementDefinition definition)
        {
            // The bar geometry is created fresh from the definition on each call, through the same
            // CreateReinforcement that supplies the transforms in the base class.
            return CreateReinforcement(definition).GetGeometry();
        }
    }
}
