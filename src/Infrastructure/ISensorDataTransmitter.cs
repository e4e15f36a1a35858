/*
 * Sends one ISensorData snapshot; callers should await the returned Task.
 */
using System.Threading.Tasks;

namespace MonitoringService.Infrastructure
{
    public interface ISensorDataTransmitter
    {
        Task Transmit(Entities.ISensorData sensorDataEntity);
    }
}
