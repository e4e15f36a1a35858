namespace MonitoringService.Enums
{
    /// <summary>
    /// Platform kinds, compared with the platform id that the diagnosis platform reports.
    /// </summary>
    public enum OperatingSystem
    {
        XentryDiagnosisPad = 1,
        XentryDiagnosisPad2 = 2,
        OpenShell = 3
    }
}
