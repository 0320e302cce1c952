/*
 * Yields an error result for each expansion joint section whose dowel connection uses a custom
 * reinforcement diameter with X larger than Y. Results are produced lazily, one per offending
 * section.
 */
using System;
using System.Collections.Generic;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class CustomReinforcementDiameterXyCheck : ScopeCheck
    {
        public override string ScopeCheckId
        {
            get { return "CustomReinforcementDiameterXy"; }
        }

        public override ScopeCheckSeverity Severity
        {
            get { return ScopeCheckSeverity.Error; }
        }

        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            // Because this method is an iterator, these argument exceptions are thrown when the
            // results are first enumerated, not when the method is called.
            if (project == null) throw new ArgumentNullException("project");
            if (position == null) throw new ArgumentNullException("position");

            foreach (var s in position.ExpansionJoint.Sections)
            {
                if (s.DowelConnection != null)
                {
                    var dowel = s.DowelConnection;
                    if (dowel.UseCustomReinforcementDiameter == true)
                    {
                        // Only a strictly larger X fails: X 12 and Y 10 yields a result, while X
                        // 10 and Y 10 passes.
                        if (dowel.CustomReinforcementDiameterX > dowel.CustomReinforcementDiameterY)
                        {
                            var scr = CreateResult();
                            // The position and section are attached so the result identifies which
                            // joint section failed.
                            scr.SetParameter("ProjectPosition", position);
                            scr.SetParameter("JointSection", s);
                            yield return scr;
                        }
                    }
                }
            }
        }
    }
}
