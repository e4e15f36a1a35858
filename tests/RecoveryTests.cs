/*
 * Checks recovery and maintenance figures for the first pad and for XentryDiagnosisPad2, and reads
 * the last full recovery from files written into a recovery folder.
 */
using MonitoringService.Enums;
using Xunit;

/// <summary>
/// Recovery and maintenance facts.
/// </summary>
public class RecoveryTests
{
    [Fact]
    public void APadReportsItsRecoveriesAndMaintenance()
    {
        TestDevice.StandIn();

        var data = TestDevice.SensorData(DataAmountMode.Default);

        Assert.Equal(2, data.FullRecoveries);
        Assert.NotNull(data.LastFullRecovery);
        Assert.Equal(2, data.SystemIdRecoveries);
        Assert.Equal(4, data.BitsJobDeletions);
        Assert.True(data.RecentBitsJobDeletion);
        Assert.True(data.RecentBsodFile);
        Assert.True(data.ValidRecoveryPartition);
    }

    [Fact]
    public void OnlyTheFirstPadReportsFullRecoveries()
    {
        TestDevice.StandIn(new { GetPlatform = (int)MonitoringService.Enums.OperatingSystem.XentryDiagnosisPad2 });

        var data = TestDevice.SensorData(DataAmountMode.Default);

        // On XentryDiagnosisPad2 the three recovery fields are expected null, while the BITS job
        // deletion count is still reported.
        Assert.Null(data.FullRecoveries);
        Assert.Null(data.LastFullRecovery);
        Assert.Null(data.SystemIdRecoveries);
        Assert.Equal(4, data.BitsJobDeletions);
    }

    [Fact]
    public void OnlyRecoveryFilesCountAsFullRecoveries()
    {
        var recovery = TestDevice.CaseFile("recovery/recovery_20261101_0900.log", "recovery");
        // The date of the last full recovery is expected to be this last write time, three days
        // back.
        File.SetLastWriteTime(recovery, DateTime.Today.AddDays(-3));
        TestDevice.CaseFile("recovery/partitionFS.txt", "partition");
        var valueHelper = TestDevice.ValueHelper(TestDevice.SettingsWith(new { RecoveryDirectory = Path.GetDirectoryName(recovery) }));

        Assert.Equal(DateTime.Today.AddDays(-3), valueHelper.GetLastFullRecoveryDateAndTime());
        // partitionFS.txt lies in the same folder but is not counted, which gives 1.
        Assert.Equal(1, valueHelper.GetNumberOfFullRecoveries());
    }

    [Fact]
    public void AnEmptyRecoveryPartitionIdIsNotValid()
    {
        TestDevice.StandIn(new { GetRecoveryPartitionId = "{00000000-0000-0000-0000-000000000000}" });

        Assert.False(TestDevice.ValueHelper().RecoveryPartitionIsValid());
    }
}
