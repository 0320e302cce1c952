/*
 * Reports an error for each expansion-joint section of a position whose dowel connection exists
 * but has no loads, tagging each result with the position and section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class NoLoadDefinedCheck : ScopeCheck
    {
        public override string ScopeCheckId => "NoLoadDefined";

        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Error;

        public override IEnumerable<ScopeCheckResult> PerformCheck(
            FensanorProject project,
            ProjectPosition position)
        {
            // As this is an iterator, these checks run only on first enumeration, not at the call.
            if (project == null) throw new ArgumentNullException(nameof(project));
            if (position == null) throw new ArgumentNullException(nameof(position));

            foreach (var jointSection in position.ExpansionJoint.Sections)
            {
                // A null connection gives true and is skipped, so only an existing connection with
                // no loads is reported.
                if (jointSection.DowelConnection?.Loads.Any() ?? true)
                    continue;

                var res = CreateResult();
                res.SetParameter("ProjectPosition", position);
                res.SetParameter("JointSection", jointSection);

                yield return res;
            }

            yield break;
        }
    }
}
