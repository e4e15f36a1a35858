/*
 * JSON-bound catalog status with two long time values and two flags. JsonProperty pins the key
 * names, and missing keys leave 0 or false.
 */
namespace MonitoringService.DataTransferObjects;

using Newtonsoft.Json;

public class RetailDataServiceFlashwareCatalog
{
    [JsonProperty("XUSCatalogueTimeStamp")]
    public long CatalogTimeStamp { get; set; }

    [JsonProperty("RSSResponse")]
    public bool HasRssResponded { get; set; }

    [JsonProperty("JSONValid")]
    public bool IsValidJson { get; set; }

    [JsonProperty("LastPoll")]
    public long LastPoll { get; set; }
}
