using MonitoringService.Enums;
using Xunit;

/// <summary>
/// Update-center counters, and system-update issues and success rates of the custom installer
/// (event log) and the hybrid updater (sysmon log).
/// </summary>
public class UpdateCenterTests
{
    [Fact]
    public void UpdateCenterCountersComeFromTheXmlFile()
    {
        // Restores the stub's unchanged answers.
        TestDevice.StandIn();

        var data = TestDevice.SensorData(DataAmountMode.Default);

        Assert.Equal(2, data.SoftRecoveries);
        Assert.Equal(3, data.AddOnIssues);
        Assert.Equal(1, data.ReleaseIssues);
        Assert.Equal(5, data.ReleaseUpdates);
        Assert.Equal(4, data.SwitchesToNewRelease);
        Assert.Equal(1, data.SwitchesToOldRelease);
        Assert.Equal("2026.12", data.SwitchToNewReleaseVer);
        Assert.Equal("2026.09", data.SwitchToOldReleaseVer);
        // The time in the file is local, and the sensor reports it in UTC, so the expected value
        // is converted.
        Assert.Equal(new DateTime(2026, 12, 1, 8, 30, 0, DateTimeKind.Local).ToUniversalTime(), data.SwitchToNewReleaseAt);
    }

    [Fact]
    public void SystemUpdatesOfBothInstallersGiveIssuesAndHourlySuccessRates()
    {
        TestDevice.StandIn();
        var yesterday = DateTime.Today.AddDays(-1);

        var data = TestDevice.SensorData(DataAmountMode.Default);

        // Assert.Single also fails unless exactly one issue is present.
        var custom = Assert.Single(data.SystemUpdateIssuesCustom);
        Assert.Equal((SystemUpdateType.Addon, "AddOn_4711", yesterday.AddHours(7)), (custom.Type, custom.UpdateId, custom.Timestamp));
        var customRate = Assert.Single(data.SystemUpdateSuccessRateCustom);
        // The tuple reads hour, add-on failures, add-on successes, release failures, release
        // successes: within the 07:00 hour of yesterday there is one add-on failure and one
        // release success.
        Assert.Equal((yesterday.AddHours(7), 1, 0, 0, 1),
            (customRate.When, customRate.AddOnFailure, customRate.AddOnSuccess, customRate.ReleaseFailure, customRate.ReleaseSuccess));

        var hybrid = Assert.Single(data.SystemUpdateIssuesHybrid);
        Assert.Equal((SystemUpdateType.Addon, "AddOn_4711", "E-0815", "Task-07"), (hybrid.Type, hybrid.UpdateId, hybrid.ErrorCode, hybrid.FailedTaskId));
        // Hybrid rates are one row per hour, in this order: an add-on failure at 09:00 and a
        // release success at 10:00.
        Assert.Equal(new[] { (yesterday.AddHours(9), 1, 0), (yesterday.AddHours(10), 0, 1) },
            data.SystemUpdateSuccessRateHybrid.Select(r => (r.When, r.AddOnFailure, r.ReleaseSuccess)));
    }

    [Fact]
    public void SysmonLinesAreJoinedByUuidAndKeptToTheirTimeSpans()
    {
        // Builds a semicolon-separated sysmon line whose second field is the time, hoursAgo before
        // now.
        string Line(double hoursAgo, string rest) => $"0;{DateTime.Now.AddHours(-hoursAgo):yyyy-MM-dd HH:mm:ss.ffffff};H;I;{rest}";
        var file = TestDevice.CaseFile("sysmon-join.log",
            Line(3, "Download_Started;S;u1;T;Release;Id;R-1"),
            Line(2.9, "Download_Started;S;u1;T;Addon;Id;A-9"),
            Line(2, "Systemupdate_Error;S;u1;C;E-1"),
            Line(2, "Systemupdate_Error;S;u-orphan;C;E-2;Task;T-1"),
            Line(72, "Download_Started;S;u2;T;Addon;Id;A-5"),
            Line(71.5, "Systemupdate_Error;S;u2;C;E-3;Task;T-3"),
            Line(192, "Download_Started;S;u3;T;Addon;Id;A-6"),
            Line(191.5, "Systemupdate_Error;S;u3;C;E-4;Task;T-4"),
            Line(1.5, "Download_Started;S;u4;T;Release;Id;R-4"),
            "0;not a time;H;I;Systemupdate_Finish;S;u4",
            "short;line",
            Line(1, "Download_Started;S;u5;T;Addon;Id;A-7"),
            $"0;{DateTime.Now.AddMinutes(-30):yyyy-MM-ddTHH:mm:ss};H;I;Systemupdate_Finish;S;u5");

        // Issues look back seven days and success rates look back one day, so the same lines land
        // in one list and not the other.
        var helper = TestDevice.SystemUpdateSensorHelper(file, issuesDays: 7, successRateDays: 1);

        // The test expects this trace. The u1 error takes R-1 and Release from u1's earlier start,
        // not A-9. The u-orphan error has no start and is dropped. The u2 error, 71.5 hours ago,
        // is inside seven days. The u3 error, 191.5 hours ago, is outside.
        Assert.Equal(new[] { ("R-1", SystemUpdateType.Release, "E-1", null), ("A-5", SystemUpdateType.Addon, "E-3", "T-3") },
            helper.HybridUpdaterIssueData.Select(i => (i.UpdateId, i.Type, i.ErrorCode, i.FailedTaskId)));
        var rates = helper.HybridUpdaterSuccessRateData.ToList();
        // Within the one-day window, u1's error counts as one release failure and u5's finish
        // counts as one add-on success, despite its T-separated time. u4's finish has no readable
        // time, the short line is skipped, and u2 is too old. That gives 0, 1, 1, 0.
        Assert.Equal((0, 1, 1, 0), (rates.Sum(r => r.AddOnFailure), rates.Sum(r => r.AddOnSuccess), rates.Sum(r => r.ReleaseFailure), rates.Sum(r => r.ReleaseSuccess)));
    }

    [Fact]
    public void AMissingSysmonFileGivesNoHybridData()
    {
        // A missing sysmon file yields null for both hybrid lists, while the custom-installer data
        // from the event log is still produced.
        var helper = TestDevice.SystemUpdateSensorHelper(Path.Combine(TestDevice.Data, "missing-sysmon.log"));

        Assert.Null(helper.HybridUpdaterIssueData);
        Assert.Null(helper.HybridUpdaterSuccessRateData);
        Assert.NotNull(helper.CustomInstallerIssueData);
    }
}
