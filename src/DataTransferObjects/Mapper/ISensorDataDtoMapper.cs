/*
 * Contract for turning an ISensorData entity into a SensorDataDto.
 */
using MonitoringService.Entities;

namespace MonitoringService.DataTransferObjects.Mapper
{
    public interface ISensorDataDtoMapper
    {
        SensorDataDto FromEntity(ISensorData entity);
    }
}
