/*
 * Flags dowel connections whose side concrete cover, counted on both sides, reaches the thinnest
 * concrete anywhere in the position's expansion joint. The check first finds the smallest left or
 * right thickness across all sections. It then walks the sections and yields one error result per
 * qualifying dowel connection.
 */
namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using TelvoZo.Fensanor.Entities;


    public class ConcreteCoverSideCheck : ScopeCheck
    {
        public override String ScopeCheckId
        {
            get { return "ConcreteCoverSide"; }
        }


        public override ScopeCheckSeverity Severity
        {
            get { return ScopeCheckSeverity.Error; }
        }


        /// <summary>
        /// Because this is an iterator, the null checks and all work run only when the caller
        /// enumerates the results.
        /// </summary>
        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            if (project == null) throw new ArgumentNullException("project");
            if (position == null) throw new ArgumentNullException("position");

            Double minConcreteThickness;
            // Sections with thicknesses (200, 180) and (160, 220) give 160. An empty Sections
            // collection makes Min throw.
            minConcreteThickness = ((ExpansionJoint)position.ExpansionJoint).Sections.Min(o => Math.Min(o.MinConcreteThicknessLeft, o.MinConcreteThicknessRight));

            foreach (ExpansionJointSection jointSection in ((ExpansionJoint)position.ExpansionJoint).Sections)
            {
                if (jointSection.DowelConnection == null) continue;

                Double totalConcreteCover = ((DowelConnection)jointSection.DowelConnection).ConcreteCoverSide * 2;

                // Cover 85 doubles to 170, which is at least 160, so a result is produced. A NaN
                // value fails the comparison and is skipped.
                if (!(totalConcreteCover >= minConcreteThickness)) continue;

                var result = this.CreateResult();
                result.SetParameter("ProjectPosition", position);
                result.SetParameter("JointSection", jointSection);
                result.SetParameter("DowelConnection", jointSection.DowelConnection);
                result.SetParameter("TotalConcreteCover", totalConcreteCover);
                result.SetParameter("MinConcreteThickness", minConcreteThickness);

                yield return result;
            }
        }
    }
}
