using TelvoZo.Fensanor.Entities;
using System.Collections.Generic;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public interface IScopeCheck
    {
        string ScopeCheckId { get; }
        ScopeCheckSeverity Severity { get; }
        IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project);
        IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position);
    }
}
