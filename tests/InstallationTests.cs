/*
 * Checks installation facts of a minimal report, the codes CheckXentryLink returns, and how the
 * crash count moves between reports through a shared store.
 */
using MonitoringService.Enums;
using MonitoringService.Factories;
using MonitoringService.Infrastructure;
using Xunit;

/// <summary>
/// Installation checks of the diagnosis application and its neighbours.
/// </summary>
public class InstallationTests
{
    [Fact]
    public void APadReportsItsInstallation()
    {
        TestDevice.StandIn();

        var data = TestDevice.SensorData(DataAmountMode.Minimal);

        Assert.True(data.Wiso);
        Assert.Equal(2, data.Xus21CrashCount);
        Assert.Equal(new Dictionary<string, string> { ["MonitoringService"] = "1.0.0.0" }, data.AssemblyNameAndVersion);
        Assert.Equal((1, 2), (data.XentryStartMode.Offline, data.XentryStartMode.Online));
        using (var log = new EventLogFactory().Create())
        {
            log.Log = "Application";
            var entries = log.ReducedEventLogEntries.Count;
            // Reading ReducedEventLogEntries twice must give the same count, so reading leaves the
            // log unchanged.
            Assert.Equal(entries, log.ReducedEventLogEntries.Count);
        }
    }

    [Fact]
    public void TheXentryLinkTellsItsState()
    {
        var valueHelper = TestDevice.ValueHelper();
        TestDevice.StandIn();
        var platform = new DiagnosisPlatformApiHelper();

        // The expected codes are 1 for the configured application, 0 for a path that is not there
        // and -1 for an empty path. They become -2 once IsInstallDirAvailable answers false.
        Assert.Equal(1, valueHelper.CheckXentryLink(platform, TestDevice.Settings.XentryApplication));
        Assert.Equal(0, valueHelper.CheckXentryLink(platform, TestDevice.Settings.XentryApplication + ".missing"));
        Assert.Equal(-1, valueHelper.CheckXentryLink(platform, ""));

        TestDevice.StandIn(new { IsInstallDirAvailable = false });
        Assert.Equal(-2, valueHelper.CheckXentryLink(platform, TestDevice.Settings.XentryApplication));
    }

    [Fact]
    public void TheCrashCountOfTheMinimalReportIsSharedWithTheLaterOnes()
    {
        TestDevice.StandIn();
        var store = new InMemoryStore();

        // A default report on a fresh store gives 0. The minimal report finds 2 and stores it, and
        // later default reports read it from the same store.
        Assert.Equal(0, TestDevice.SensorData(DataAmountMode.Default, store).Xus21CrashCount);
        Assert.Equal(2, TestDevice.SensorData(DataAmountMode.Minimal, store).Xus21CrashCount);
        Assert.Equal(2, TestDevice.SensorData(DataAmountMode.Default, store).Xus21CrashCount);
    }
}
