/*
 * Immutable trio of non-nullable int counts: errors, application executions and uses.
 */
namespace MonitoringService.Entities;

public class SystemFileRecoveriesFile
{
    /// <summary>
    /// Argument order is errors, executions, uses; all three are ints, so a swap still compiles.
    /// </summary>
    public SystemFileRecoveriesFile(int numberOfErrors, int numberOfApplicationExecutions, int numberOfUses)
    {
        this.NumberOfErrors = numberOfErrors;
        this.NumberOfApplicationExecutions = numberOfApplicationExecutions;
        this.NumberOfUses = numberOfUses;
    }

    public int NumberOfApplicationExecutions { get; }

    public int NumberOfErrors { get; }

    public int NumberOfUses { get; }
}
