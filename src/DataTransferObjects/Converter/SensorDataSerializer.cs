/*
 * Turns sensor data into JSON with Newtonsoft.Json, from either the DTO or an ISensorData entity,
 * using the same settings for both so the output has one format.
 */
using MonitoringService.Entities;
using Newtonsoft.Json;

namespace MonitoringService.DataTransferObjects.Converter
{
    public class SensorDataSerializer
    {
        public string SerializeDto(SensorDataDto sensorDataDto)
        {
            // RoundtripKind keeps each DateTime's kind in the text, and null properties are left
            // out of the JSON.
            return JsonConvert.SerializeObject(sensorDataDto, new JsonSerializerSettings
            {
                DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind,
                NullValueHandling = NullValueHandling.Ignore
            });
        }

        public string SerializeEntity(ISensorData sensorDataEntity)
        {
            return JsonConvert.SerializeObject(sensorDataEntity, new JsonSerializerSettings
            {
                DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind,
                NullValueHandling = NullValueHandling.Ignore
            });
        }
    }
}
