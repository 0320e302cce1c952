/*
 * Flags an expansion joint whose path turns too sharply between neighbouring sections, comparing
 * each section's 2D direction with the previous one and yielding one error result for the position
 * once any turn reaches the fixed threshold.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class JointSectionAngleCheck : ScopeCheck
    {
        public override string ScopeCheckId => "JointSectionAngle";

        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Error;

        /// <summary>
        /// Because this is an iterator, the null checks run only when the result is enumerated, not
        /// when the method is called.
        /// </summary>
        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            if (project == null)
                throw new ArgumentNullException(nameof(project));
            if (position == null)
                throw new ArgumentNullException(nameof(position));

            // Joints whose path has fewer than three points yield no result.
            if (((ExpansionJoint)position.ExpansionJoint).Path.Count < 3)
                yield break;

            var startLine = ((ExpansionJoint)position.ExpansionJoint).Sections.First().ToLine2d();
            var direction = startLine.DirectionVector;

            bool hasExceeded = false;
            foreach (var section in ((ExpansionJoint)position.ExpansionJoint).Sections.Skip(1))
            {
                var lineline = section.ToLine2d();
                // Each section is compared with the preceding section, not the first; Math.Abs
                // ignores any sign on the angle.
                hasExceeded = Math.Abs(Vector2d.Angle(direction, lineline.DirectionVector)) >= 1.5717963267948964;

                // Breaking here keeps hasExceeded true, so later sections cannot reset it.
                if (hasExceeded)
                    break;

                direction = lineline.DirectionVector;
            }

            if (hasExceeded)
            {
                ScopeCheckResult result = CreateResult();
                result.SetParameter(nameof(ProjectPosition), position);
                yield return result;
            }
        }
    }
}
