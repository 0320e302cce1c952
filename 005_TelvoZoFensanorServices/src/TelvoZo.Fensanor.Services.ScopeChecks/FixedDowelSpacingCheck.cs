/*
 * Reports an error-level result for each joint section whose dowel connection uses a custom fixed
 * element spacing that is not shorter than the section itself. Each result carries the position,
 * section, connection and the section length as the spacing limit.
 */
using System;
using TelvoZo.Fensanor.Entities;
using System.Collections.Generic;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class FixedDowelSpacingCheck : ScopeCheck
    {
        public override string ScopeCheckId => "FixedDowelSpacing";

        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Error;
        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            // Because the method is an iterator, these checks throw only when the results are
            // first enumerated, not when it is called.
            if (project == null)
                throw new ArgumentNullException(nameof(project));
            if (position == null)
                throw new ArgumentNullException(nameof(position));
            foreach (var section in position.ExpansionJoint.Sections)
            {
                var connection = section.DowelConnection;
                if (connection == null)
                    continue;

                if (connection.ConstantDowelElementSpacingType != ConstantDowelElementSpacingType.CustomFixedValue)
                    continue;

                // A spacing of 500 in a section 400 long is reported; a spacing of 300 is skipped.
                if (!(connection.CustomDowelElementSpacing >= section.Length))
                    continue;

                var result = CreateResult();
                result.SetParameter("ProjectPosition", position);
                result.SetParameter("JointSection", section);
                result.SetParameter("DowelConnection", connection);
                result.SetParameter("MaxSpacing", section.Length);
                yield return result;
            }
        }
    }
}
