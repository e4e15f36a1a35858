/*
 * Immutable event record holding when it happened, its session id, the trigger action enum and a
 * separate action name string. The primary constructor sets all four.
 */
namespace MonitoringService.DataTransferObjects;

using System;
using Enums;

public class OneClickSensorEntryDto(DateTime createdAt, string sessionId, OneClickMonitoringTriggerAction triggerAction, string triggerActionName)
{
    public DateTime CreatedAt { get; } = createdAt;

    public string SessionId { get; } = sessionId;

    public OneClickMonitoringTriggerAction TriggerAction { get; } = triggerAction;

    public string TriggerActionName { get; } = triggerActionName;
}
