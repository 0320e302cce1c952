namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public enum ScopeCheckSeverity
    {
        Info,
        Warning,
        Error
    }
}
