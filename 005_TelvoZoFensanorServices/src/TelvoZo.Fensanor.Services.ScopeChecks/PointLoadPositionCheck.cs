/*
 * Reports every point load on a dowel connection whose position lies past the length of its
 * expansion joint section. The check walks each section of the position's joint, skips sections
 * with no dowel connection, and keeps only the connection's PointLoad entries. It yields one error
 * result per offending load, carrying the context objects and the allowed maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class PointLoadPositionCheck : ScopeCheck
    {
        public override string ScopeCheckId => "PointLoadPosition";

        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Error;

        /// <summary>
        /// As an iterator, the null checks run only when enumeration starts, not when this method
        /// is called.
        /// </summary>
        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            if(project == null)
            {
                throw new ArgumentNullException(nameof(project));
            }

            if(position == null)
            {
                throw new ArgumentNullException(nameof(position));
            }

            // Get the selected Expansion joint
            ExpansionJoint joint = position.ExpansionJoint;

            // Look IN each sections for a dowel connection
            foreach(ExpansionJointSection sect in joint.Sections)
            {
                if(sect.DowelConnection != null)
                {
                    // Look IN the dowel connection Axle Loads
                    foreach (PointLoad load in sect.DowelConnection.Loads.OfType<PointLoad>())
                    {
                        // Check if the load lies beyond the section length
                        if (load.Position > sect.Length)
                        {
                            // Create the result
                            ScopeCheckResult res = CreateResult();

                            // Save the common values
                            res.SetParameter("ProjectPosition", position);
                            res.SetParameter("JointSection", sect);
                            res.SetParameter("DowelConnection", sect.DowelConnection);
                            res.SetParameter("Load", load);

                            // The comparison is strict: with length 12, a load at 12 passes and
                            // one at 12.5 is reported.
                            res.SetParameter("MaxPosition", sect.Length);
                            // One section can yield several results, one per load.
                            yield return res;
                        }
                    }
                }
            }
        }
    }
}
