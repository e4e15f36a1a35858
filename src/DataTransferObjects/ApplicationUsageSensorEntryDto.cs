/*
 * Immutable record of one application usage event: application name, full timestamp and trigger
 * action, fixed once by the primary constructor.
 */
namespace MonitoringService.DataTransferObjects;

using Enums;

public class ApplicationUsageSensorEntryDto(string applicationName, DateTime createdAt, ApplicationUsageTriggerAction triggerAction)
{
    public string ApplicationName { get; } = applicationName;

    public DateTime CreatedAt { get; } = createdAt;

    public ApplicationUsageTriggerAction TriggerAction { get; } = triggerAction;
}
