/*
 * Incoming counterpart that holds Quota and Settings under readable property names with setters.
 * ToString logs it as indented JSON.
 */
namespace MonitoringService.DataTransferObjects;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class PdfCenterApplicationDataIncomingDto(Quota docs, Settings settings)
{
    public Quota DocumentQuota { get; set; } = docs;

    public Settings Settings { get; set; } = settings;

    public override string ToString()
    {
        return this.LogAsJson(this);
    }

    /// <summary>
    /// Null properties are dropped, so a null Settings yields JSON containing only DocumentQuota.
    /// </summary>
    private string LogAsJson(PdfCenterApplicationDataIncomingDto dto)
    {
        return JToken.Parse(JsonConvert.SerializeObject(dto, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore })).ToString(Formatting.Indented);
    }
}
