/*
 * Base for scope checks: a subclass supplies an id, a severity and a check for one position, and
 * the project-wide check runs that per-position check on each entry of the project's Positions,
 * passing on every result as it comes.
 */
using System.Collections.Generic;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public abstract class ScopeCheck : IScopeCheck
    {
        public abstract string                      ScopeCheckId { get; }
        public abstract ScopeCheckSeverity          Severity { get; }
        public abstract IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position);

        public virtual IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project)
        {
            // Because this method is an iterator, this null check runs only when enumeration
            // starts, not when the method is called.
            if (project == null)
                throw new System.ArgumentNullException(nameof(project));
            foreach (var position in project.Positions)
                foreach (var result in PerformCheck(project, position))
                    yield return result;
        }

        protected ScopeCheckResult CreateResult()
        {
            return new ScopeCheckResult(ScopeCheckId, Severity);
        }
    }
}
