namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TelvoZo.Fensanor.Entities;

    /// <summary>
    ///     Represents a scope check that checks the distance from the bottom
    ///     edge of the slab to the bottom edge of the wall.
    /// </summary>
    public class SlabToWallBottomEdgeDistanceCheck : ScopeCheck
    {
        /// <summary>
        ///     Gets the unique identifier of the scope check.
        /// </summary>
        public override string ScopeCheckId
        {
            get { return "SlabToWallBottomEdgeDistance"; }
        }

        /// <summary>
        ///     Gets the severity of this scope check violation.
        /// </summary>
        /// <value>
        ///     The severity of this scope check violation.
        /// </value>
        public override ScopeCheckSeverity Severity
        {
            get { return ScopeCheckSeverity.Error; }
        }

        /// <summary>
        ///     Performs the scope check on the specified project and position.
        /// </summary>
        /// <param name="project">The project to check.</param>
        /// <param name="position">The position to check.</param>
        /// <returns>
        ///     A collection of zero or more <see cref="ScopeCheckResult" />
        ///     instances that contain individual scope check results for each
        ///     position of one project.
        /// </returns>
        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }

            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            if (position.InstallationType == InstallationType.PlateToWall)
            {
                var swPosition = position as SlabToWallPosition;

                if (swPosition != null)
                {
                    const double actualMinEdgeDistance = 500.0;

                    bool resultFound =
                        swPosition.JointPosition -
                            (0.5 * swPosition.ExpansionJoint.Path.Max(o => o.ThicknessConcreteElementLeft)) < actualMinEdgeDistance;

                    if (resultFound)
                    {
                        var result = this.CreateResult();
                        result.SetParameter("ProjectPosition", position);
                        result.SetParameter("MinEdgeDistance", actualMinEdgeDistance);
                        yield return result;
                    }
                }
            }
        }
    }
}
