/*
 * Ties a CAN tool action to a DateAndHour, so the time is kept only to the hour.
 */
namespace MonitoringService.DataTransferObjects;

using Enums;

public class CanToolSensorEntryHourlyDto(DateAndHour createdAt, CanToolAction canToolAction)
{
    public CanToolAction Action { get; } = canToolAction;

    public DateAndHour CreatedAt { get; } = createdAt;
}
