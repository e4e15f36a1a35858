/*
 * Raw event whose timestamp and action are both kept as unparsed strings.
 */
namespace MonitoringService.DataTransferObjects;

public class HhtWinSensorEntryDto(string timestamp, string action)
{
    public string Action { get; } = action;

    public string Timestamp { get; } = timestamp;
}
