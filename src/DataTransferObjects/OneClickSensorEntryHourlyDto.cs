/*
 * Carries the same four values as OneClickSensorEntryDto, except that the time is a DateAndHour,
 * so minutes and seconds are dropped.
 */
namespace MonitoringService.DataTransferObjects;

using Enums;

public class OneClickSensorEntryHourlyDto(DateAndHour createdAt, string sessionId, OneClickMonitoringTriggerAction triggerAction, string triggerActionName)
{
    public DateAndHour CreatedAt { get; } = createdAt;

    public string SessionId { get; } = sessionId;

    public OneClickMonitoringTriggerAction TriggerAction { get; } = triggerAction;

    public string TriggerActionName { get; } = triggerActionName;
}
