/*
 * Builds a new wall-to-face-of-wall project position filled with defaults. CreateProjectPosition
 * takes concrete class and safety factors from the Country given to the base constructor, and
 * geometry from the Default* properties. Those properties start at zero, so they must be set
 * before the call. It then attaches a two-node expansion joint with a default dowel connection and
 * adds supports at both wall ends.
 */
using torronia.Toolkit.Geometry;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using System.Linq;

namespace TelvoZo.Fensanor.Services
{
    public class WallToFaceOfWallPositionFactory : ProjectPositionFactory
    {
        public WallToFaceOfWallPositionFactory(IMaterialRepository materialRepository, Country country) : base(materialRepository, country) { }

        public double DefaultExpansionJointLength { get; set; }
        public double DefaultExpansionJointWidth { get; set; }
        public double DefaultWallLength { get; set; }
        public double DefaultJointPosition { get; set; }
        public double DefaultWallThicknessLeft { get; set; }
        public double DefaultWallThicknessRight { get; set; }

        public override ProjectPosition CreateProjectPosition()
        {
            // Both concrete classes are the country's first available one, or null if none exist.
            // Concrete proofs are off only for country codes AS and CH.
            var element = new WallToFaceOfWallPosition()
            {
                ConcreteClassElementLeft = Country.GetAvailableConcreteClasses().FirstOrDefault(),
                ConcreteClassElementRight = Country.GetAvailableConcreteClasses().FirstOrDefault(),
                DesignWithConcreteProofs = Country.IsoCountryCode != "AS"
					&& Country.IsoCountryCode != "CH",
                DowelSystemType = DefaultDowelSystemType,
                IdenticalPositionsCount = 1,
                IncludeInOrderList = true,
                JointPosition = DefaultJointPosition,
                LoadType = LoadType.Characteristic,
                MaterialSafetyFactorConcrete = Country.DefaultMaterialSafetyFactorConcrete,
                MaterialSafetyFactorReinforcement = Country.DefaultMaterialSafetyFactorReinforcement,
                MaterialSafetyFactorSteel = Country.DefaultMaterialSafetyFactorSteel,
                ReductionFactorPermLoad = Country.DefaultReductionFactorPermLoad,
                ReductionFactorVarLoad = Country.DefaultReductionFactorVarLoad,
                SafetyFactorPermLoad = Country.DefaultSafetyFactorPermLoad,
                SafetyFactorVarLoad = Country.DefaultSafetyFactorVarLoad,
                WallLength = DefaultWallLength,
                WallThickness = DefaultWallThicknessRight,
                WithFireResistance = false
            };

            var expansionJoint = new ExpansionJoint();

            // Both nodes use DefaultWallThicknessLeft on both sides, so DefaultWallThicknessRight
            // reaches only WallThickness.
            expansionJoint.AddPathNode(new ExpansionJointPathNode()
            {
                Position = new Point2d(0, 0),
                ThicknessConcreteElementLeft = DefaultWallThicknessLeft,
                ThicknessConcreteElementRight = DefaultWallThicknessLeft
            });

            // The second node lies DefaultExpansionJointLength along x, so a length of 2.0 gives a
            // straight joint from (0,0) to (2,0).
            expansionJoint.AddPathNode(new ExpansionJointPathNode()
            {
                Position = new Point2d(DefaultExpansionJointLength, 0),
                ThicknessConcreteElementLeft = DefaultWallThicknessLeft,
                ThicknessConcreteElementRight = DefaultWallThicknessLeft
            });

            // Sections[0] is read after both nodes exist. Its width and dowel connection are set
            // before the joint is attached.
            expansionJoint.Sections[0].Width = DefaultExpansionJointWidth;
            expansionJoint.Sections[0].DowelConnection = CreateDefaultDowelConnection(expansionJoint.Sections[0]);
            element.ExpansionJoint = expansionJoint;

            // WallLength already equals DefaultWallLength here, so a length of 5 puts supports at
            // 0 and 5.
            element.AddSupport(new Support() { Position = 0d });

            element.AddSupport(new Support()
            {
                Position = element.WallLength
            });

            return element;
        }
    }
}
