/*
 * Pairs quota data Q with settings S, both nullable, and renders itself as indented JSON for
 * logging.
 */
namespace MonitoringService.DataTransferObjects;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class PdfCenterApplicationDataDto
{
    public PdfCenterApplicationDataDto(DocumentQuotaDto? docs, UserSettingsDto? settings)
    {
        this.Q = docs;
        this.S = settings;
    }

    public DocumentQuotaDto? Q { get; }

    public UserSettingsDto? S { get; }

    public override string ToString()
    {
        return this.LogAsJson(this);
    }

    /// <summary>
    /// Serializes while dropping null properties, then reparses the result and writes it out
    /// indented. With S null, the output holds only a Q object.
    /// </summary>
    private string LogAsJson(PdfCenterApplicationDataDto dto)
    {
        return JToken.Parse(JsonConvert.SerializeObject(dto, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore })).ToString(Formatting.Indented);
    }
}
