using System;
using System.Collections.Generic;
using System.Linq;
using torronia.Toolkit.Geometry;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    /// <summary>
    /// Checks the dowel movement types of neighbouring expansion joint sections that meet at an angle
    /// </summary>
    public class AngledJointMovementCheck : ScopeCheck
    {
        public override string ScopeCheckId => "AngledJointMovement";
        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Error;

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

            // angled joint types only exist on angled expansion joints
            if (position.ExpansionJoint.Path.Count < 3)
            {
                // nothing to check
                yield break;
            }

            var previousJointSection = position.ExpansionJoint.Sections.First();

            // determines angle for vectors created by section nodes
            var previousSectionVector = previousJointSection.EndNode.Position - previousJointSection.StartNode.Position;

            // second and following joint sections
            using (var iterator = position.ExpansionJoint.Sections.Skip(1).GetEnumerator())
            {
                while (iterator.MoveNext())
                {
                    var jointSection = iterator.Current;

                    var currentSectionVector = jointSection.EndNode.Position - jointSection.StartNode.Position;

                    // 1. calculate angle between two vectors
                    var angle = Vector2d.Angle(previousSectionVector, currentSectionVector);

                    // 2. sections meeting at an angle must not both use the default movement type
                    if (Math.Abs(angle) >= 0.001
                        && previousJointSection.DowelConnection?.MovementType == MovementType.Longitudinal
                        && jointSection.DowelConnection?.MovementType == MovementType.Longitudinal)
                    {
                        var failedCheck = CreateResult();
                        failedCheck.SetParameter("ProjectPosition", position);
                        failedCheck.SetParameter("FirstJointSection", previousJointSection);
                        failedCheck.SetParameter("SecondJointSection", jointSection);
                        yield return failedCheck;
                    }

                    previousJointSection = jointSection;
                    previousSectionVector = currentSectionVector;
                }
            }
        }
    }
}
