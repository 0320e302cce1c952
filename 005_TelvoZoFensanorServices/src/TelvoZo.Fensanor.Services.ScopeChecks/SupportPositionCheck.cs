/*
 * Flags a position whose supports lie beyond the largest allowed coordinate, as an error-level
 * scope check. The limit is the wall length for a wall-to-face-of-wall position, or the first
 * section's length of the expansion joint for a slab-to-wall position; anything else yields no
 * result.
 */
#region Using Directives
using System;
using System.Linq;
using System.Collections.Generic;

using torronia.Toolkit.Measurement;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Collections;

using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Data;
#endregion //Using Directives

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class SupportPositionCheck : ScopeCheck
    {
        #region Properties
        public override string ScopeCheckId
        {
            get
            {
                return "SupportPosition";
            }
        }

        public override ScopeCheckSeverity Severity
        {
            get
            {
                return ScopeCheckSeverity.Error;
            }
        }
        #endregion //Properties

        #region Methods
        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            if (null == project)
                throw new ArgumentNullException("project");

            if (null == position)
                throw new ArgumentNullException("position");

            var maxPosition = 0d;

            // Only these two installation types are checked; any other type ends the sequence with
            // no results.
            if (InstallationType.WallToFaceOfWall != position.InstallationType && InstallationType.PlateToWall != position.InstallationType)
                yield break;

            // The limit comes from the position's class, so a position of any other class yields
            // nothing even when its installation type passed.
            if (position is WallToFaceOfWallPosition)
                maxPosition = ((WallToFaceOfWallPosition)position).WallLength;
            else
                if (position is SlabToWallPosition)
                maxPosition = ((ExpansionJoint)((SlabToWallPosition)position).ExpansionJoint).Sections[0].Length;
            else
                yield break;

            // A null support collection makes the condition below false, so no result is produced.
            var supports = position is WallToFaceOfWallPosition
                ? ((WallToFaceOfWallPosition)position).Supports
                : position is SlabToWallPosition
                ? ((SlabToWallPosition)position).Supports
                : null;

            // Check whether any of the supports are outside of the max coordinates...
            if (true == supports?.Any(o => o.Position > maxPosition))
            {
                // One result covers the position however many supports exceed the limit; with a
                // limit of 3.0, supports at 3.0 and 3.1 give a single result.
                var r = CreateResult();

                r.SetParameter("ProjectPosition", position);
                r.SetParameter("MaxPosition", maxPosition);

                yield return r;
            }

            yield break;
        }
        #endregion //Methods
    }
}
