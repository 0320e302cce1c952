/*
 * Checks every expansion joint section of a position that uses custom reinforcement diameters.
 * Both the X and Y diameters are compared against the smallest and largest diameter the project's
 * country offers. Each section with a diameter out of range yields its own error result, carrying
 * the position, the section and both bounds. Sections without a dowel connection, or without
 * custom diameters enabled, are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class CustomReinforcementDiameterRangeCheck : ScopeCheck
    {
        #region Properties

        public override string ScopeCheckId => "CustomReinforcementDiameterRange";

        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Error;

        #endregion Properties

        #region Implicit Methods

        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project,
            ProjectPosition position)
        {
            if (project == null)
                throw new ArgumentNullException(nameof(project));

            if (position == null)
                throw new ArgumentNullException(nameof(position));

			// Min and Max throw InvalidOperationException if the country offers no diameters. Only
			// the span is checked, so with 8, 10 and 12 available a custom value of 11 passes.
			double minReinforcementDiameter =
				project.Country.GetAvailableReinforcementDiameters().Min();

			double maxReinforcementDiameter =
				project.Country.GetAvailableReinforcementDiameters().Max();

			foreach (ExpansionJointSection section in
				position.ExpansionJoint.Sections)
			{
				DowelConnection connection = section.DowelConnection;

				if (connection == null)
					continue;

				if (!connection.UseCustomReinforcementDiameter)
					continue;

				// The bounds are inclusive. With a range of 8 to 25, X=8 and Y=25 pass, while X=6
				// or Y=28 flags the section.
				if ((connection.CustomReinforcementDiameterX <
					minReinforcementDiameter) ||
					(connection.CustomReinforcementDiameterX >
					maxReinforcementDiameter) ||
					(connection.CustomReinforcementDiameterY <
					minReinforcementDiameter) ||
					(connection.CustomReinforcementDiameterY >
					maxReinforcementDiameter))
				{
					ScopeCheckResult result = CreateResult();
					result.SetParameter("ProjectPosition", position);
					result.SetParameter("JointSection", section);
					result.SetParameter("MinReinforcementDiameter",
						minReinforcementDiameter);
					result.SetParameter("MaxReinforcementDiameter",
						maxReinforcementDiameter);
					yield return result;
				}
			}
        }

        #endregion Implicit Methods
    }
}
