/*
 * Mode passed to ISensorDataFactory.CreateSensorData to choose how much sensor data it builds.
 */
namespace MonitoringService.Enums
{
    public enum DataAmountMode
    {
        Minimal,
        Shutdown,
        Default
    }
}
