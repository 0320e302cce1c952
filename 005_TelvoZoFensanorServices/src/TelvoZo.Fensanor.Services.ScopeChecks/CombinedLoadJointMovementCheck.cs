/*
 * Flags each section of a position's expansion joint whose dowel connection mixes horizontal and
 * non-horizontal loads while its movement type is not longitudinal-and-lateral. Results are
 * yielded lazily, one per offending section, with the connection, position and section attached as
 * parameters.
 */
namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TelvoZo.Fensanor.Entities;

    public class CombinedLoadJointMovementCheck : ScopeCheck
    {
        #region Public Properties

        public override string ScopeCheckId
        {
            get
            {
                return "CombinedLoadJointMovement";
            }
        }

        public override ScopeCheckSeverity Severity
        {
            get
            {
                return ScopeCheckSeverity.Error;
            }
        }
        #endregion

        #region Public Methods

        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            // Because the method is an iterator, these null checks run only when enumeration
            // starts, not at the call.
            if (project == null) { throw new ArgumentNullException(nameof(project)); }
            if (position == null) { throw new ArgumentNullException(nameof(position)); }

            var expJoint = position.ExpansionJoint;
            foreach (var jointSection in expJoint.Sections)
            {
                var connection = jointSection.DowelConnection;
                if (connection == null)
                {
                    // A section without a dowel connection yields no result.
                    continue;
                }

                // Example: loads [horizontal, other] make both flags true; all-horizontal or empty
                // loads leave at least one false, so nothing is reported.
                var hasHoriLoad = connection.Loads.Any(o => o is HorizontalLoad);
                var hasNonHoriLoad = connection.Loads.Any(o => !(o is HorizontalLoad));


                if (hasHoriLoad && hasNonHoriLoad && connection.MovementType != MovementType.LongitudinalAndLateral)
                {
                    var result = CreateResult();
                    result.SetParameter(nameof(DowelConnection), connection);
                    result.SetParameter(nameof(ProjectPosition), position);
                    result.SetParameter("JointSection", jointSection);

                    yield return result;
                }
            }
        }
        #endregion

    }
}
