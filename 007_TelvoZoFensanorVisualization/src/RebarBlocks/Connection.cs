/*
 * Builds Eyeshot block definitions that draw reinforcement: one block per reinforcement definition
 * holding that bar's geometry, plus one container block of references to those bar blocks, each
 * moved into place by a matrix. Both public methods follow the same path: get reinforcement
 * definitions, add a bar block for each, place references at the origin, transform each by a
 * matrix, and wrap the references in a named container returned with all blocks in a BlockResult.
 * The calculation, settings, name suffix, matrices and geometry providers come from the base
 * class.
 */
namespace RebarBlocks
{
    using System.Collections.Generic;
    using TelvoZo.Fensanor.Calculation;
    using TelvoZo.Fensanor.Entities;
    using Eyeshot = devDept.Eyeshot;
    using EyeshotEntities = devDept.Eyeshot.Entities;
    using Point3D = devDept.Geometry.Point3D;
    using Vector3D = devDept.Geometry.Vector3D;

    /// <summary>
    /// Builds the blocks that visualize the reinforcement
    /// </summary>
    internal class ReinforcementBlockBuilder : ReinforcementBuilderBase
    {
        /// <summary>
        /// Creates the blocks of an element
        /// </summary>
        /// <param name="position">Position of the element</param>
        /// <returns>Blocks of the element</returns>
        public BlockResult BuildElementBlocks(ElementPosition position)
        {
            var blocks = new Eyeshot.BlockKeyedCollection();
            // The calculation runs before the dowel check below, so a builder for the other dowel
            // kind still pays for the calculation before returning null.
            var result = this.GetElementCalculation().Invoke(position, this.GetCalculationSettings());
            if (result == null)
            {
                return null;
            }

            // A builder only produces blocks for positions whose horizontal-load-dowel flag
            // matches the kind it handles; for any other position it returns null, as it does when
            // the calculation gives no result.
            if (position.IsHorizontalLoadDowel != this.HandlesHorizontalLoadDowel())
            {
                return null;
            }

            var list = new List<Eyeshot.Entities.Entity>();

            foreach (var rd in result.ReinforcementDefinitions)
            {
                // The bar block name depends only on reinforcement type and suffix, and each
                // reference below points to its bar block through this name.
                var name = $"BAR-{rd.ReinforcementType}-{this.GetNameSuffix()}";
                blocks.Add(this.CreateBlock(
                          name,
                          this.GetGeometryOneElement(rd)));

                foreach (var m in this.GetMatrices(rd, position))
                {
                    // Each reference starts at the origin with no rotation, so its final place
                    // comes only from matrix m.
                    var barElement = this.CreateBarElement(name, Point3D.Origin, 0, rd);
                    barElement.TransformBy(m);
                    list.Add(barElement);
                }
            }

            // F0 rounds the coordinates to whole numbers, so X = 1200.4 and Y = 350.6 give
            // "ELEMENT (1200 351)" followed by the suffix.
            var typeName = string.Format(
                "ELEMENT ({0:F0} {1:F0}){2}",
                position.X,
                 position.Y,
                 this.GetNameSuffix());

            // Only when both the element side and the installation are vertical is every reference
            // turned 90 degrees about the X axis, after the matrices have placed it.
            if (this.GetElemSide() == ElemSideInstallType.Vertical &&
                this.GetInstallationType() == InstallationType.Vertical)
            {
                list.ForEach(e => e.Rotate(
                              System.Math.PI / 2,
                              Vector3D.AxisX));
            }

            blocks.Add(this.CreateBlock(typeName, list));

            return new BlockResult(typeName, blocks);
        }

        /// <summary>
        /// Creates the blocks of a section
        /// </summary>
        /// <returns>Blocks of the section</returns>
        public BlockResult BuildSectionBlocks()
        {
            var list = new List<Eyeshot.Entities.Entity>();
            var blocks = new Eyeshot.BlockKeyedCollection();
            // When there is no calculation result or no definitions, the loop is skipped and an
            // empty section block is still added and returned.
            var definitions = this.GetCalculationResult()?.ReinforcementDefinitions;

            if (definitions != null)
            {
                foreach (var rd in definitions)
                {
                    var name = $"BAR-{rd.ReinforcementType}-{this.GetNameSuffix()}";
                    blocks.Add(this.CreateBlock(name, this.GetGeometryOneElement(rd)));

                    foreach (var m in this.GetMatrices(rd))
                    {
                        var barElement = this.CreateBarElement(name, Point3D.Origin, 0, rd);
                        barElement.TransformBy(m);
                        list.Add(barElement);
                    }
                }
            }

            var sectionName = string.Concat("SECTION-", this.GetNameSuffix());
            blocks.Add(this.CreateBlock(sectionName, list));

            return new BlockResult(sectionName, blocks);
        }

        private Eyeshot.Block CreateBlock(string name, IEnumerable<Eyeshot.Entities.Entity> items)
        {
            var block = new Eyeshot.Block(name);
            block.Entities.AddRange(items);
            return block;
        }

        private EyeshotEntities.BlockReference CreateBarElement(
            string name, Point3D position, double angle, ReinforcementDefinition reinforcementDefinition = null)
        {
            // Color comes from the bar type, while line weight and line type come from the parent.
            // EntityData keeps the definition on the reference.
            var result = new EyeshotEntities.BlockReference(position, name, angle)
            {
                ColorMethod = Eyeshot.Entities.colorMethodType.byEntity,
                LineWeightMethod = Eyeshot.Entities.colorMethodType.byParent,
                LineTypeMethod = Eyeshot.Entities.colorMethodType.byParent,
                EntityData = reinforcementDefinition,
                Color = ColorScheme.Default.BarColor(reinforcementDefinition.ReinforcementType),
            };

            return result;
        }

        #region GEOMETRY

        /// <summary>
        /// The geometry provider chosen for the definition supplies the entities of a single bar.
        /// </summary>
        private IEnumerable<EyeshotEntities.Entity> GetGeometryOneElement(ReinforcementDefinition reinforcementDefinition)
            => this.GetGeometryProvider(reinforcementDefinition).GetGeometry();
        #endregion
    }
}
