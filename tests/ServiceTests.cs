/*
 * Runs the service through OnStart and OnStop, with settings written beside the program, and
 * checks what the backend receives. It expects a minimal report at start, default ones each
 * interval, a shutdown one at stop, and none when the settings are null.
 */
using MonitoringService.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// The service as its host runs it: settings beside the program, OnStart, the timed runs, OnStop.
/// </summary>
public class ServiceTests
{
    /// <summary>
    /// OnStart and OnStop are protected ServiceBase members, so this subclass exposes them to the
    /// tests.
    /// </summary>
    private sealed class Service : MonitoringService.MonitoringService
    {
        public void RunOnStart() => OnStart(new string[0]);

        public void RunOnStop() => OnStop();
    }

    // A minimal report leaves out the XENTRY link and the update service state; only a default
    // report holds the service state.
    private static bool IsMinimal(JObject report) => report["K53"] == null && report["K65"] == null;
    private static bool IsDefault(JObject report) => report["K53"] != null && report["K65"] != null;
    /// <summary>
    /// A shutdown report keeps K53 but drops K65, as the mode test in PlatformTests expects.
    /// </summary>
    private static bool IsShutdown(JObject report) => report["K53"] != null && report["K65"] == null;

    private static Service StartService()
    {
        // The settings file must exist before OnStart; a one-second interval keeps the timed tests
        // short.
        File.WriteAllText(Path.Combine(TestDevice.BaseDirectory, "appsettings.json"),
            JsonConvert.SerializeObject(TestDevice.SettingsWith(new { TimerIntervalInSec = 1 })));
        TestDevice.StandIn();
        // Clearing the backend drops reports from earlier tests, so counts start at zero.
        TestDevice.Backend.Clear();
        var service = new Service();
        service.RunOnStart();
        return service;
    }

    [Fact]
    public void StartSendsAMinimalReport()
    {
        var service = StartService();
        try
        {
            var report = TestDevice.Backend.WaitForReports(1).First();

            Assert.True(IsMinimal(report));
            Assert.Equal("SYS-100234", (string)report["K18"]);
        }
        finally
        {
            service.RunOnStop();
        }
    }

    [Fact]
    public void DefaultReportsFollowEveryInterval()
    {
        var service = StartService();
        try
        {
            var reports = TestDevice.Backend.WaitForReports(3);

            Assert.True(IsMinimal(reports[0]));
            Assert.True(IsDefault(reports[1]) && IsDefault(reports[2]));
            // Each one-second interval starts after the previous send ends. The 0.9 s floor allows
            // for clock rounding and the 5 s ceiling for a slow send.
            Assert.InRange((DateTime)reports[2]["K22"] - (DateTime)reports[1]["K22"], TimeSpan.FromSeconds(0.9), TimeSpan.FromSeconds(5));
        }
        finally
        {
            service.RunOnStop();
        }
    }

    [Fact]
    public void StopSendsAShutdownReportAndEndsTheTimedRuns()
    {
        var service = StartService();
        TestDevice.Backend.WaitForReports(1);

        service.RunOnStop();
        var count = TestDevice.Backend.Reports.Count;
        // 2.5 s spans two intervals, so a timed run that kept going would add a report and change
        // the count.
        Thread.Sleep(2500);

        var reports = TestDevice.Backend.Reports;
        Assert.True(IsShutdown(reports.Last()));
        Assert.Equal(count, reports.Count);
    }

    [Fact]
    public void SettingsHoldingNullStopTheServiceBeforeAnyReport()
    {
        File.WriteAllText(Path.Combine(TestDevice.BaseDirectory, "appsettings.json"), "null");
        TestDevice.Backend.Clear();
        TestDevice.Log.Clear();

        var service = new Service();
        service.RunOnStart();
        service.RunOnStop();

        // The pause gives any worker that started time to post, so an empty report list means
        // nothing was sent.
        Thread.Sleep(500);
        Assert.Contains(TestDevice.Log.LoggerEvents, e => e.RenderedMessage.StartsWith("Application settings not available."));
        Assert.Empty(TestDevice.Backend.Reports);
    }
}
