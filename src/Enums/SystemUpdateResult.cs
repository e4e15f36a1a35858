/*
 * Outcome of a system update; the default zero value is None.
 */
namespace MonitoringService.Enums
{
    public enum SystemUpdateResult
    {
        None,
        Finished,
        Error
    }
}
