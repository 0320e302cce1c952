/*
 * Checks a slab-to-slab position's height offset against the smallest minimum concrete thickness
 * among its expansion joint's sections, and yields one error result giving the allowed offset
 * range when the offset reaches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class HeightOffsetCheck : ScopeCheck
    {
        public override string ScopeCheckId
        {
            get { return "HeightOffset"; }
        }

        public override ScopeCheckSeverity Severity
        {
            get { return ScopeCheckSeverity.Error; }
        }

        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            if (project == null)
            {
				throw new ArgumentNullException("project");
            }
            if(position == null)
            {
				throw new ArgumentNullException("position");
			}
            // Other position types have no height offset, so they end the check with no results.
            var slabToSlabPosition = position as SlabToSlabPosition;
            if (slabToSlabPosition == null)
            {
                yield break;
            }
            // Zero and positive offsets are checked against right-side thicknesses, negative ones
            // against left-side thicknesses.
            if (slabToSlabPosition.HeightOffset >= 0)
            {
                // Sections of 120 and 80 give a limit of 80, so any offset of 80 or more fails.
                var maxThickness = ((ExpansionJoint)slabToSlabPosition.ExpansionJoint).Sections.Min((ExpansionJointSection o) => o.MinConcreteThicknessRight);
                if (slabToSlabPosition.HeightOffset >= maxThickness)
                {
                    var result = CreateResult();
                    result.SetParameter("ProjectPosition", position);
                    result.SetParameter("HeightOffsetFrom", 0d);
                    result.SetParameter("HeightOffsetTo", maxThickness);
                    yield return result;
                }
            }
            else
            {
				var minThickness = ((ExpansionJoint)slabToSlabPosition.ExpansionJoint).Sections.Min((ExpansionJointSection o) => o.MinConcreteThicknessLeft);
				// The size of the offset is compared, so with a limit of 80, -80 fails and -79
				// passes.
				if (Math.Abs(slabToSlabPosition.HeightOffset) >= minThickness) 
                {
                    var result = CreateResult();
                    result.SetParameter("ProjectPosition", position);
                    result.SetParameter("HeightOffsetFrom", 0d);
                    result.SetParameter("HeightOffsetTo", -minThickness);
					yield return result;
				}
            }
        }
    }
}
