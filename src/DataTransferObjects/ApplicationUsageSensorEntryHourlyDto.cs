/*
 * Holds the same application usage event, but its time is a DateAndHour, so minutes and seconds
 * are not kept.
 */
namespace MonitoringService.DataTransferObjects;

using Enums;

public class ApplicationUsageSensorEntryHourlyDto(string applicationName, DateAndHour createdAt, ApplicationUsageTriggerAction triggerAction)
{
    public string ApplicationName { get; } = applicationName;

    public DateAndHour CreatedAt { get; } = createdAt;

    public ApplicationUsageTriggerAction TriggerAction { get; } = triggerAction;
}
