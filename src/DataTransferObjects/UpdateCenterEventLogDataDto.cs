/*
 * Immutable event log entry holding an add-on id, a release id, a status as free text and its
 * DateTime.
 */
namespace MonitoringService.DataTransferObjects;

using System;

public class UpdateCenterEventLogDataDto(string addonId, string releaseId, string status, DateTime time)
{
    public string AddonId { get; } = addonId;

    public string ReleaseId { get; } = releaseId;

    public string Status { get; } = status;

    public DateTime Time { get; } = time;
}
