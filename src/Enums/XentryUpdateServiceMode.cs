namespace MonitoringService.Enums
{
    /// <summary>
    /// Update service modes, compared with the mode that the diagnosis platform reports.
    /// </summary>
    public enum XentryUpdateServiceMode
    {
        OnPremiseService = 1,
        HybridService = 2
    }
}
