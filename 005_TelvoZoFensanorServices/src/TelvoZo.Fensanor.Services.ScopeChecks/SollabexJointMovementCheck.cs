/*
 * Reports, as errors, each expansion joint section of a Sollabex or Sollabex Light position whose
 * dowel connection is not longitudinal or has no positive longitudinal movement, with one result
 * per section holding the position and section.
 */
using System;
using System.Collections.Generic;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class SollabexJointMovementCheck : ScopeCheck
    {

        public override string ScopeCheckId => "SollabexJointMovement";
        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Error;

        /// <summary>
        /// As an iterator, the null checks run only when enumeration starts, not at the call.
        /// </summary>
        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            if (project == null) throw new ArgumentNullException(nameof(project));
            if (position == null) throw new ArgumentNullException(nameof(position));

            if (position.DowelSystemType != DowelSystemType.Sollabex &&
                position.DowelSystemType != DowelSystemType.SollabexLight) yield break;

            foreach(var jointSection in position.ExpansionJoint.Sections)
            {

                // Sections without a dowel connection pass, as do longitudinal ones moving above
                // zero; a longitudinal movement of 0 is reported.
                if (jointSection.DowelConnection == null || (jointSection.DowelConnection.MovementType == MovementType.Longitudinal &&
                    !(jointSection.DowelConnection.LongitudinalMovement > 0))) continue;

                var result = CreateResult();
                result.SetParameter("ProjectPosition", position);
                result.SetParameter("JointSection", jointSection);
                yield return result;
            }
        }

    }
}
