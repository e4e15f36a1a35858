using MonitoringService.DataTransferObjects;
using MonitoringService.DataTransferObjects.Loader;
using MonitoringService.Enums;
using MonitoringService.Helper;
using MonitoringService.Infrastructure;
using Xunit;

/// <summary>
/// Usage statistics: hourly counts within their day windows.
/// </summary>
public class UsageTests
{
    /// <summary>
    /// Shared by all tests here; working copies go under the data folder's temp directory.
    /// </summary>
    private static readonly FileOperationHelper FileOperationHelper = new FileOperationHelper(Path.Combine(TestDevice.Data, "temp"));

    [Fact]
    public void UsageStatisticsAreCountedPerHour()
    {
        TestDevice.StandIn();
        var yesterday = DateTime.Today.AddDays(-1);

        var data = TestDevice.SensorData(DataAmountMode.Default);

        var hhtWin = Assert.Single(data.HhtWinUsage);
        // One row for the 08:00 hour of yesterday, with one failure and one success.
        Assert.Equal((yesterday.AddHours(8), 1, 1), (hhtWin.When, hhtWin.Failure, hhtWin.Success));
        var canTool = Assert.Single(data.CanToolUsage);
        Assert.Equal((yesterday.AddHours(11), 2), (canTool.When, canTool.Count));
        var tickets = Assert.Single(data.NewRtsTickets);
        // Written as 2L because the ticket count is a long.
        Assert.Equal((yesterday.AddHours(13), 2L), (tickets.When, tickets.Count));
        var scopeNvh = Assert.Single(data.XentryScopeNvhUsage);
        Assert.Equal((yesterday.AddHours(15), 2), (scopeNvh.When, scopeNvh.Count));
    }

    [Fact]
    public void OnlyHoursWithinTheDayWindowAreReported()
    {
        // Builds one JSON line with CreatedAt in the sortable "s" format; the braces are doubled
        // because the string is interpolated.
        string Entry(DateTime at) => $"{{\"CreatedAt\":\"{at:s}\",\"SessionId\":\"S\",\"TriggerAction\":\"TicketCreated\",\"TriggerActionName\":\"TicketCreated\"}}";
        var now = DateTime.Now;
        var file = TestDevice.CaseFile("window.log",
            Entry(now.AddDays(-2).AddHours(-2)),
            Entry(now.AddDays(-2).AddMinutes(90)),
            Entry(now.AddHours(-1)),
            Entry(now.AddDays(-3)));

        // With a two-day window, the entries from 2 days plus 2 hours ago and from 3 days ago fall
        // outside. The entry from 2 days minus 90 minutes ago and the one from an hour ago fall
        // inside, in different hours, so there are two rows of one each.
        var rows = OneClickSensorHelper.OneClickSensorData(file, file + ".tmp", FileOperationHelper, 2).ToList();

        Assert.Equal(2, rows.Count);
        Assert.Equal(2, rows.Sum(r => r.Count));
    }

    [Fact]
    public void EntriesOfOneHourFormOneRowAndUnreadableOnesAreLeftOut()
    {
        // Five hours before today's midnight, which is 19:00 yesterday; every entry below stays
        // within that hour.
        var hour = DateTime.Today.AddHours(-5);
        var file = TestDevice.CaseFile("hhtwin.log",
            $"H;{hour.AddMinutes(5):yyyy-MM-dd HH:mm:ss};W;1;S;Startup_completed",
            $"H;{hour.AddMinutes(55):yyyy-MM-dd HH:mm:ss};W;1;S;Startup_completed",
            $"H;{hour.AddMinutes(56):s};W;1;S;Startup_error",
            $"H;{hour.AddMinutes(57):yyyy-MM-dd HH:mm:ss};too;short",
            $"H;not a time;W;1;S;Startup_error");
        var canTool = TestDevice.CaseFile("cantool.log",
            $"{hour.AddMinutes(1):dd.MM.yyyy HH:mm:ss.fff} Application started",
            $"{hour.AddMinutes(2):yyyy-MM-dd HH:mm:ss} Application started");

        // The two completed lines give two successes. The error line with a T-separated time still
        // counts as one failure. The short line and the line with no readable time are left out.
        var row = Assert.Single(HhtWinSensorHelper.UsageData(file, file + ".tmp", FileOperationHelper, 7));
        Assert.Equal((hour, 1, 2), (row.When, row.Failure, row.Success));
        // Only the dd.MM.yyyy line counts; the line with a yyyy-MM-dd time is not counted.
        Assert.Equal(1, Assert.Single(CanToolSensorHelper.CanToolSensorData(canTool, canTool + ".tmp", @"^(\S+ \S+) Application started",
            FileOperationHelper, 7)).Count);
        // DateAndHour compares by its fields, not by reference.
        Assert.Equal(new DateAndHour(2026, 12, 1, 8), new DateAndHour(2026, 12, 1, 8));
        Assert.NotEqual(new DateAndHour(2026, 12, 1, 8), new DateAndHour(2026, 12, 1, 9));
    }

    [Fact]
    public void AMissingOrUnreadableLogGivesNoUsageData()
    {
        var broken = TestDevice.CaseFile("broken.log", "{ not json");

        // A log that does not exist gives null rather than an exception.
        Assert.Null(OneClickSensorHelper.OneClickSensorData(Path.Combine(TestDevice.Data, "missing.log"), "x.tmp", FileOperationHelper, 7));
        // The helper returns null for the unparsable file, while the loader constructed directly
        // throws.
        Assert.Null(ApplicationUsageSensorHelper.GetApplicationUsageSensorData("XENTRY Scope NVH", ApplicationUsageTriggerAction.Started, broken,
            broken + ".tmp", 7, FileOperationHelper));
        Assert.Throws<ApplicationUsageSensorValuesLoaderException>(() => new ApplicationUsageSensorValuesLoader("XENTRY Scope NVH",
            ApplicationUsageTriggerAction.Started, broken, broken + ".tmp", FileOperationHelper));
    }

    [Fact]
    public void AWorkingCopyThatCannotBeMadeIsAnError()
    {
        var missing = Path.Combine(TestDevice.Data, "missing.log");

        // Assert.Throws matches the exact type, so a missing source must surface as IOException
        // itself, not as a subclass such as FileNotFoundException.
        Assert.Throws<IOException>(() => new FileOperationHelper(Path.Combine(TestDevice.Data, "temp")).CreateWorkingCopy(missing, missing + ".tmp"));
    }
}
