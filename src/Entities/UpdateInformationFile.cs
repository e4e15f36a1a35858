/*
 * Immutable snapshot of update counters, release switch targets and switch dates. Every value is
 * nullable, so a missing one stays null instead of becoming 0 or an empty string.
 */
namespace MonitoringService.Entities;

public class UpdateInformationFile
{
    /// <summary>
    /// Takes ten positional nullable arguments, many of which share a type. Swapping
    /// numberOfSwitchesToNewRelease with numberOfSwitchesToOldRelease, or the two destination
    /// versions, still compiles and silently crosses the values.
    /// </summary>
    public UpdateInformationFile(
        int? numberOfSoftRecoveries,
        int? numberOfAddonInstallationIssues,
        int? numberOfReleaseInstallationIssues,
        int? numberOfReleaseUpdates,
        string? destinationVersionOfNewRelease,
        string? destinationVersionOfOldRelease,
        DateTime? switchToNewReleaseDate,
        DateTime? switchToOldReleaseDate,
        int? numberOfSwitchesToNewRelease,
        int? numberOfSwitchesToOldRelease)
    {
        this.NumberOfSoftRecoveries = numberOfSoftRecoveries;
        this.NumberOfAddonInstallationIssues = numberOfAddonInstallationIssues;
        this.NumberOfReleaseInstallationIssues = numberOfReleaseInstallationIssues;
        this.NumberOfReleaseUpdates = numberOfReleaseUpdates;
        this.DestinationVersionOfNewRelease = destinationVersionOfNewRelease;
        this.DestinationVersionOfOldRelease = destinationVersionOfOldRelease;
        this.SwitchToNewReleaseDate = switchToNewReleaseDate;
        this.SwitchToOldReleaseDate = switchToOldReleaseDate;
        this.NumberOfSwitchesToNewRelease = numberOfSwitchesToNewRelease;
        this.NumberOfSwitchesToOldRelease = numberOfSwitchesToOldRelease;
    }

    /// <summary>
    /// Properties are declared alphabetically rather than in constructor order, so match them by
    /// name when mapping.
    /// </summary>
    public string? DestinationVersionOfNewRelease { get; }

    public string? DestinationVersionOfOldRelease { get; }

    public int? NumberOfAddonInstallationIssues { get; }

    public int? NumberOfReleaseInstallationIssues { get; }

    public int? NumberOfReleaseUpdates { get; }

    public int? NumberOfSoftRecoveries { get; }

    public int? NumberOfSwitchesToNewRelease { get; }

    public int? NumberOfSwitchesToOldRelease { get; }

    /// <summary>
    /// Both dates keep the Kind the caller passed, with no conversion here.
    /// </summary>
    public DateTime? SwitchToNewReleaseDate { get; }

    public DateTime? SwitchToOldReleaseDate { get; }
}
