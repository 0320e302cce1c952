/*
 * Builds a new wall-to-end-of-wall project position preset with defaults. CreateProjectPosition
 * takes safety and reduction factors from the Country given to the base constructor, uses the
 * first available concrete class for both sides, and attaches a straight expansion joint shaped by
 * the three Default* properties. Set those properties before the call, or they stay 0.
 */
using System;
using System.Linq;

using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;

using torronia.Toolkit.Geometry;


namespace TelvoZo.Fensanor.Services
{
	public class WallToEndOfWallPositionFactory
		: ProjectPositionFactory
	{
		public WallToEndOfWallPositionFactory(IMaterialRepository materialRepository, Country country) : base(materialRepository, country) { }

		/// <summary>
		/// Used as both the left and right element thickness at each joint node.
		/// </summary>
		public Double DefaultWallThickness { get; set; }
		public Double DefaultExpansionJointLength { get; set; }
		public Double DefaultExpansionJointWidth { get; set; }

		public override ProjectPosition CreateProjectPosition()
		{
			WallToEndOfWallPosition position = new WallToEndOfWallPosition();

			// FirstOrDefault yields null when the country lists no concrete classes.
			position.ConcreteClassElementLeft = Country.GetAvailableConcreteClasses().FirstOrDefault();
			position.ConcreteClassElementRight = Country.GetAvailableConcreteClasses().FirstOrDefault();

			// Concrete proofs are enabled for every country except the two codes listed.
			position.DesignWithConcreteProofs =
				Country.IsoCountryCode != "AS" &&
				Country.IsoCountryCode != "CH";

			position.DowelSystemType = DefaultDowelSystemType;

			position.IdenticalPositionsCount = 1;
			position.IncludeInOrderList = true;
			position.LoadType = LoadType.Characteristic;
			position.MaterialSafetyFactorConcrete = Country.DefaultMaterialSafetyFactorConcrete;
			position.MaterialSafetyFactorReinforcement = Country.DefaultMaterialSafetyFactorReinforcement;
			position.MaterialSafetyFactorSteel = Country.DefaultMaterialSafetyFactorSteel;
			position.ReductionFactorPermLoad = Country.DefaultReductionFactorPermLoad;
			position.ReductionFactorVarLoad = Country.DefaultReductionFactorVarLoad;
			position.SafetyFactorPermLoad = Country.DefaultSafetyFactorPermLoad;
			position.SafetyFactorVarLoad = Country.DefaultSafetyFactorVarLoad;
			position.WithFireResistance = false;

			// Expansion Joint anlegen
			ExpansionJoint joint = new ExpansionJoint();
			{
				joint.AddPathNode(new ExpansionJointPathNode()
				{
					Position = new Point2d(0, 0),
					ThicknessConcreteElementLeft = DefaultWallThickness,
					ThicknessConcreteElementRight = DefaultWallThickness
				});
				// Both nodes lie on the x axis, so a length of 2.0 gives a straight joint from
				// (0,0) to (2,0).
				joint.AddPathNode(new ExpansionJointPathNode()
				{
					Position = new Point2d(DefaultExpansionJointLength, 0d),
					ThicknessConcreteElementLeft = DefaultWallThickness,
					ThicknessConcreteElementRight = DefaultWallThickness
				});

				joint.Sections[0].Width = DefaultExpansionJointWidth;
				// The width is assigned before the section is passed to
				// CreateDefaultDowelConnection.
				joint.Sections[0].DowelConnection = CreateDefaultDowelConnection(joint.Sections[0]);
			}
			position.ExpansionJoint = joint;

			return position;
		}
	}
}
