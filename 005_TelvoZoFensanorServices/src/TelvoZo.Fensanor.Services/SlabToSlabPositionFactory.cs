/*
 * Creates a new slab-to-slab project position preset with country-specific defaults and a straight
 * expansion joint. The concrete classes, safety factors and reduction factors are read from the
 * inherited Country. The joint is built from two path nodes, and its first section is then given
 * the default width and a default dowel connection.
 */
using System.Linq;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Services
{
    public class SlabToSlabPositionFactory : ProjectPositionFactory
    {
        public SlabToSlabPositionFactory(IMaterialRepository materialRepository, Country country) : base(materialRepository, country) { }

        /// <summary>
        /// Default thickness of the slabs in mm.
        /// </summary>
        public double DefaultSlabThickness { get; set; } = 220;

        /// <summary>
        /// Default length of the movement joints in mm.
        /// </summary>
        public double DefaultExpansionJointLength { get; set; } = 3000;

        /// <summary>
        /// Default width of the movement joints in mm.
        /// </summary>
        public double DefaultExpansionJointWidth { get; set; } = 5;

        public override ProjectPosition CreateProjectPosition()
        {
            // Both slabs take the first available concrete class, or the default value if the
            // country offers none. Concrete proofs are switched off only for the ISO codes "AS"
            // and "CH".
            var projectPosition = new SlabToSlabPosition
            {
                ConcreteClassElementLeft = Country.GetAvailableConcreteClasses().FirstOrDefault(),
                ConcreteClassElementRight = Country.GetAvailableConcreteClasses().FirstOrDefault(),
                DesignWithConcreteProofs = Country.IsoCountryCode != "AS" && Country.IsoCountryCode != "CH",
                DowelSystemType = DefaultDowelSystemType,
                HeightOffset = 0,
                IdenticalPositionsCount = 1,
                IncludeInOrderList = true,
                LoadType = LoadType.Characteristic,
                MaterialSafetyFactorConcrete = Country.DefaultMaterialSafetyFactorConcrete,
                MaterialSafetyFactorReinforcement = Country.DefaultMaterialSafetyFactorReinforcement,
                MaterialSafetyFactorSteel = Country.DefaultMaterialSafetyFactorSteel,
                ReductionFactorPermLoad = Country.DefaultReductionFactorPermLoad,
                ReductionFactorVarLoad = Country.DefaultReductionFactorVarLoad,
                SafetyFactorPermLoad = Country.DefaultSafetyFactorPermLoad,
                SafetyFactorVarLoad = Country.DefaultSafetyFactorVarLoad,
                WithFireResistance = false
            };

            var expansionJoint = new ExpansionJoint()
            {
            };

            // The two nodes form a straight joint along the x-axis. With the defaults it runs from
            // (0, 0) to (3000, 0), and both slabs are 220 mm thick on each side of it.
            expansionJoint.AddPathNode(new ExpansionJointPathNode()
            {
                Position = new Point2d(0, 0),
                ThicknessConcreteElementLeft = this.DefaultSlabThickness,
                ThicknessConcreteElementRight = this.DefaultSlabThickness
            });

            expansionJoint.AddPathNode(new ExpansionJointPathNode()
            {
                Position = new Point2d(this.DefaultExpansionJointLength, 0),
                ThicknessConcreteElementLeft = this.DefaultSlabThickness,
                ThicknessConcreteElementRight = this.DefaultSlabThickness
            });

            // Indexing Sections[0] requires that adding the two path nodes has produced at least
            // one section.
            expansionJoint.Sections[0].Width = this.DefaultExpansionJointWidth;
            // The dowel connection is created by the inherited CreateDefaultDowelConnection for
            // this first section.
            expansionJoint.Sections[0].DowelConnection = this.CreateDefaultDowelConnection(expansionJoint.Sections[0]);

            // The finished joint is attached only after all its nodes and section settings are in
            // place.
            projectPosition.ExpansionJoint = expansionJoint;
            return projectPosition;
        }
    }
}
