/*
 * Reports dowel sections of an expansion joint whose summed top and bottom concrete cover reaches
 * the joint's thinnest concrete. One minimum is taken over all sections first, then each dowelled
 * section is compared with it and each hit is yielded as a result.
 */
using TelvoZo.Fensanor.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class ConcreteCoverTopBottomCheck : ScopeCheck
    {
        public override string ScopeCheckId => "ConcreteCoverTopBottom";
        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Error;

        /// <summary>
        /// As an iterator, the null checks run only when the results are first enumerated, not at
        /// the call itself.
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

            double minCover;
            // Smallest left or right thickness of any section, including sections without a dowel;
            // Min throws on an empty section list.
            minCover = ((ExpansionJoint)position.ExpansionJoint).Sections.Min(o => Math.Min(o.MinConcreteThicknessLeft, o.MinConcreteThicknessRight));

            foreach (var section in ((ExpansionJoint)position.ExpansionJoint).Sections)
            {
                if (section.DowelConnection == null)
                {
                    // no dowel in a section -> nothing to do
                    continue;
                }

                double coverHeight = section.DowelConnection.ConcreteCoverBottom + section.DowelConnection.ConcreteCoverTop;
                // With thicknesses 200/180 the minimum is 180, so cover 90 + 95 = 185 is reported
                // and 80 + 90 = 170 is skipped.
                if (coverHeight < minCover)
                {
                    continue;
                }

                var state = CreateResult();
                state.SetParameter("ProjectPosition", position);
                state.SetParameter("JointSection", section);
                state.SetParameter("DowelConnection", section.DowelConnection);
                state.SetParameter("TotalConcreteCover", coverHeight);
                state.SetParameter("MinConcreteThickness", minCover);
                yield return state;
            }
        }
    }
}
