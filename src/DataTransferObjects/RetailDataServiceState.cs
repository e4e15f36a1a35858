/*
 * JSON-bound service state; ValidStartKey has no JsonProperty, so it binds by its own name.
 */
namespace MonitoringService.DataTransferObjects;

using Newtonsoft.Json;

public class RetailDataServiceState
{
    [JsonProperty("SystemNumber")]
    public string? SystemNumber { get; set; }

    public bool? ValidStartKey { get; set; }

    [JsonProperty("XUSVersion")]
    public string? XentryUpdateServiceVersion { get; set; }
}
