/*
 * Reports an error for a position that combines the FensanorDnd dowel system with characteristic
 * loads. A position that matches yields exactly one result carrying the position, and any other
 * position yields nothing.
 */
using System;
using System.Collections.Generic;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class CharacteristicLoadsDndCheck : ScopeCheck
    {
        #region Properties

        public override string ScopeCheckId => "CharacteristicLoadsDnd";

        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Error;

        #endregion Properties

        #region Implicit Methods

        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project,
            ProjectPosition position)
        {
            if (project == null)
                throw new ArgumentNullException(nameof(project));

            if (position == null)
                throw new ArgumentNullException(nameof(position));

            // Because this is an iterator, the null checks above run only when the results are
            // first enumerated, not when PerformCheck is called.
            if (position.DowelSystemType != DowelSystemType.FensanorDnd)
                yield break;

            if (position.LoadType == LoadType.Characteristic)
            {
                ScopeCheckResult result = CreateResult();
                result.SetParameter("ProjectPosition", position);
                yield return result;
            }
        }

        #endregion Implicit Methods
    }
}
