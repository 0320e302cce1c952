/*
 * Builds a new slab-to-wall project position filled with defaults: country-specific concrete class
 * and safety factors, the factory's own Default* dimensions, a straight expansion joint along the
 * x axis, and two supports at its ends. The Default* properties are read only when
 * CreateProjectPosition runs, so callers must set them beforehand; any left unset stay 0.
 */
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;
using System.Linq;

namespace TelvoZo.Fensanor.Services
{
    public class SlabToWallPositionFactory : ProjectPositionFactory
    {
        public SlabToWallPositionFactory(IMaterialRepository materialRepository, Country country) : base(materialRepository, country) { }

        public override ProjectPosition CreateProjectPosition()
        {
            SlabToWallPosition projectPosition = new SlabToWallPosition();

            // General

            projectPosition.ConcreteClassElementLeft = Country.GetAvailableConcreteClasses().FirstOrDefault();
            projectPosition.ConcreteClassElementRight = Country.GetAvailableConcreteClasses().FirstOrDefault();
            projectPosition.DesignMethod = SlabToWallDesignMethodType.Approval;
            // Concrete proofs are switched off only for the ISO codes "AS" and "CH"; any other
            // code, such as "DE", yields true.
            projectPosition.DesignWithConcreteProofs = Country.IsoCountryCode != "AS" && Country.IsoCountryCode != "CH";
            projectPosition.DowelSystemType = DefaultDowelSystemType;
            projectPosition.IdenticalPositionsCount = 1;
            projectPosition.IncludeInOrderList = true;
            projectPosition.JointPosition = DefaultJointPosition;
            projectPosition.LoadType = Entities.LoadType.Characteristic;

            // Safety Factors

            projectPosition.MaterialSafetyFactorConcrete = Country.DefaultMaterialSafetyFactorConcrete;
            projectPosition.MaterialSafetyFactorReinforcement = Country.DefaultMaterialSafetyFactorReinforcement;
            projectPosition.MaterialSafetyFactorSteel = Country.DefaultMaterialSafetyFactorSteel;
            projectPosition.ReductionFactorPermLoad = Country.DefaultReductionFactorPermLoad;
            projectPosition.ReductionFactorVarLoad = Country.DefaultReductionFactorVarLoad;
            projectPosition.SafetyFactorPermLoad = Country.DefaultSafetyFactorPermLoad;
            projectPosition.SafetyFactorVarLoad = Country.DefaultSafetyFactorVarLoad;

            // Wall

            projectPosition.WallHeight = DefaultWallHeight;
            projectPosition.WallThickness = DefaultWallThickness;
            projectPosition.WithFireResistance = false;

            // ExpansionJoint

            ExpansionJoint expansionJoint = new ExpansionJoint();
            // Two nodes at (0,0) and (DefaultExpansionJointLength,0) form a straight joint with
            // equal slab thickness on both sides; with a length of 5 the nodes lie at x = 0 and x
            // = 5.
            expansionJoint.AddPathNode(new ExpansionJointPathNode()
            {
                Position = new Point2d(0, 0),
                ThicknessConcreteElementLeft = DefaultSlabThickness,
                ThicknessConcreteElementRight = DefaultSlabThickness
            });
            expansionJoint.AddPathNode(new ExpansionJointPathNode()
            {
                Position = new Point2d(DefaultExpansionJointLength, 0),
                ThicknessConcreteElementLeft = DefaultSlabThickness,
                ThicknessConcreteElementRight = DefaultSlabThickness
            });
            // Only the first section is configured, and it is indexed directly, so a section must
            // exist once the nodes are added. Its width is set before the dowel connection is
            // built from it.
            expansionJoint.Sections[0].Width = DefaultExpansionJointWidth;
            expansionJoint.Sections[0].DowelConnection = CreateDefaultDowelConnection(expansionJoint.Sections[0]);
            projectPosition.ExpansionJoint = expansionJoint;

            // Support

            projectPosition.AddSupport(new Support { Position = 0 });
            projectPosition.AddSupport(new Support { Position = DefaultExpansionJointLength });

            return projectPosition;
        }

        /// <summary>
        /// The joint length sets both the second node's x coordinate and the second support's
        /// position.
        /// </summary>
        public double DefaultExpansionJointLength { get; set; }
        public double DefaultExpansionJointWidth { get; set; }
        public double DefaultWallHeight { get; set; }
        public double DefaultJointPosition { get; set; }
        public double DefaultSlabThickness { get; set; }
        public double DefaultWallThickness { get; set; }
    }

}
