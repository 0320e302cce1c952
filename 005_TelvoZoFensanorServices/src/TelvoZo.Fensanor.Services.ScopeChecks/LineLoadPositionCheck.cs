using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class LineLoadPositionCheck : ScopeCheck
    {
        public override string ScopeCheckId => "LineLoadPosition";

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

            foreach (ExpansionJointSection sect in position.ExpansionJoint.Sections)
            {
                if (sect.DowelConnection == null)
                {
                    continue;
                }

                foreach (Load load in sect.DowelConnection.Loads)
                {
                    // The start and end point (uniform line load) or every waypoint (line load) of the load
                    IEnumerable<double> points;
                    if (load is UniformLineLoad uniformLineLoad)
                        points = new[] { uniformLineLoad.StartPosition, uniformLineLoad.EndPosition };
                    else if (load is LineLoad lineLoad)
                        points = lineLoad.Waypoints.Select(o => o.Position);
                    else
                        continue;

                    // Check if the load lies outside the section
                    if (points.Any(o => o < 0 || o > sect.Length))
                    {
                        ScopeCheckResult res = CreateResult();
                        res.SetParameter("ProjectPosition", position);
                        res.SetParameter("JointSection", sect);
                        res.SetParameter("DowelConnection", sect.DowelConnection);
                        res.SetParameter("Load", load);
                        res.SetParameter("MaxPosition", sect.Length);
                        yield return res;
                    }
                }
            }
        }
    }
}
