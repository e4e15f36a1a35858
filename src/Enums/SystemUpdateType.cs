/*
 * Kind of system update; Unknown is last, so the default value is Addon.
 */
namespace MonitoringService.Enums
{
    public enum SystemUpdateType
    {
        Addon,
        Release,
        Unknown
    }
}
