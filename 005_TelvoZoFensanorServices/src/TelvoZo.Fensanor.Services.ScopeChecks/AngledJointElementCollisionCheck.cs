/*
 * Flags an expansion joint whose consecutive sections meet at an angle while both carry a dowel
 * connection, yielding at most one warning for the position. It compares each section's direction
 * with the previous one and stops at the first such corner.
 */
using System;
using System.Collections.Generic;
using torronia.Toolkit.Geometry;
using TelvoZo.Fensanor.Entities;
using System.Linq;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class AngledJointElementCollisionCheck : ScopeCheck
    {
        public override string ScopeCheckId => "AngledJointElementCollision";
        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Warning;

        /// <summary>
        /// Because this method uses yield, the null checks run only when the result is enumerated,
        /// not at call time.
        /// </summary>
        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            if (project == null)
            {
                throw new ArgumentNullException(nameof(project));
            }
            if (position == null)
            {
                throw new ArgumentNullException(nameof(position));
            }
            // Paths with fewer than three points yield no result.
            if (((ExpansionJoint)position.ExpansionJoint).Path.Count >= 3)
            {
                bool hasCollision = false;
                ExpansionJointSection section1 = ((ExpansionJoint)position.ExpansionJoint).Sections.First();
                Vector2d vector = section1.EndNode.Position - section1.StartNode.Position;
                ExpansionJointSection previousSection = section1;

                foreach (ExpansionJointSection section in ((ExpansionJoint)position.ExpansionJoint).Sections.Skip(1))
                {
                    Vector2d thisVector = section.EndNode.Position - section.StartNode.Position;
                    // The 0.001 tolerance treats nearly collinear sections as straight, and a
                    // corner without dowels on both sides is not a collision.
                    hasCollision = Math.Abs(Vector2d.Angle(vector, thisVector)) >= 0.001
                        && previousSection.DowelConnection != null
                        && section.DowelConnection != null;
                    if (hasCollision)
                    {
                        break;
                    }

                    // Advanced only after a non-colliding pair, so each comparison uses the
                    // immediately preceding section.
                    previousSection = section;
                    vector = thisVector;
                }

                if (hasCollision)
                {
                    ScopeCheckResult result = CreateResult();
                    // Attaches the position so the warning can point to it.
                    result.SetParameter("ProjectPosition", position);
                    yield return result;
                }
            }
        }
    }
}
