/*
 * Turns a sensor data entity into JSON through the DTO mapper and serializer and posts it to the
 * HTTP client's base address. A status outside 2xx makes EnsureSuccessStatusCode throw, which
 * faults the returned task.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Common.Logging;
using MonitoringService.DataTransferObjects.Converter;
using MonitoringService.DataTransferObjects.Mapper;
using MonitoringService.Entities;

namespace MonitoringService.Infrastructure
{
    /// <summary>
    /// Posts the sensor data as JSON to the base address of the given client.
    /// </summary>
    public class SensorDataTransmitter : ISensorDataTransmitter
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(SensorDataTransmitter));
        private readonly HttpClient _httpClient;

        public SensorDataTransmitter(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task Transmit(ISensorData sensorDataEntity)
        {
            var body = new SensorDataSerializer().SerializeDto(new SensorDataDtoMapper().FromEntity(sensorDataEntity));
            Logger.Debug("Will send sensor data: " + body);

            using (var content = new StringContent(body, Encoding.UTF8, "application/json"))
            using (var response = await _httpClient.PostAsync(_httpClient.BaseAddress, content).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
            }

            Logger.Info("Sensor data sent to " + _httpClient.BaseAddress);
        }
    }
}
