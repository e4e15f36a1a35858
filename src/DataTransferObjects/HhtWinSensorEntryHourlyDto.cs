/*
 * Typed counterpart of the string-based entry, with an HhtWinAction and a DateAndHour time.
 */
namespace MonitoringService.DataTransferObjects;

using Enums;

public class HhtWinSensorEntryHourlyDto(DateAndHour timestamp, HhtWinAction action)
{
    public HhtWinAction Action { get; } = action;

    public DateAndHour Timestamp { get; } = timestamp;
}
