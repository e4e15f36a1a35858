/*
 * Builds an ISensorData snapshot whose content depends on the DataAmountMode passed in.
 */
using MonitoringService.Enums;

namespace MonitoringService.Factories
{
    public interface ISensorDataFactory
    {
        Entities.ISensorData CreateSensorData(DataAmountMode mode);
    }
}
