/*
 * Immutable CAN tool event with its action and a timestamp kept as an unparsed string, set only
 * through the constructor.
 */
namespace MonitoringService.DataTransferObjects;

using Enums;

public class CanToolSensorEntryDto
{
    public CanToolSensorEntryDto(string timestamp, CanToolAction canToolAction)
    {
        this.Timestamp = timestamp;
        this.Action = canToolAction;
    }

    public CanToolAction Action { get; }

    public string Timestamp { get; }
}
