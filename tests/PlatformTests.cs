/*
 * Checks platform facts in the sensor data, the caching of update service state per data
 * distribution type, and how an Open Shell device gets its id from the minimal report through the
 * store. It also checks which report modes hold which values and how add-on names become numbers.
 */
using MonitoringService.Enums;
using MonitoringService.Infrastructure;
using Xunit;

/// <summary>
/// Device platform facts and the pad / Open Shell rules.
/// </summary>
public class PlatformTests
{
    [Fact]
    public void APadReportsItsPlatformFacts()
    {
        TestDevice.StandIn();

        var data = TestDevice.SensorData(DataAmountMode.Default);

        Assert.Equal("XENTRY Diagnosis Pad", data.DeviceName);
        // AppType is expected null on a pad; only the Open Shell test below expects a value.
        Assert.Null(data.AppType);
        Assert.Equal("SYS-100234", data.Id);
        Assert.Equal("HW-7F3A-0042", data.HardwareId);
        Assert.Equal("Image 24.3.1", data.ImageVersion);
        Assert.Equal("Release 2026.12 Build 3", data.XdRelease);
        Assert.Equal(new[] { 4711, 815 }, data.InstalledAddOnsMinified);
        Assert.Equal("PCI\\VEN_0003&DEV_0004", data.NetworkInterfaceHardwareId);
        Assert.Equal(new Uri("http://proxy.workshop.internal:3128"), data.ProxyAddressAndPort);
        // Meta status entries are written as [type]:[catalog version] and joined with semicolons.
        Assert.Equal("[Release]:[2026.12];[Flashware]:[2026.11.5]", data.Xus21MetaStatus);
        Assert.Equal("OnPremise", data.Xus21Mode);
        Assert.Equal("RDS-4711", data.Xus21RdsId);
        Assert.Equal("Online", data.Xus21RdsState);
    }

    [Fact]
    public void TheUpdateServiceStateIsKeptPerDataDistributionType()
    {
        TestDevice.StandIn();
        var platform = new DiagnosisPlatformApiHelper();
        Assert.Equal("RDS-4711", platform.GetXusStateInformationProperties("Release").RdsState.SystemNumber);

        // Only the answer changes and the helper stays the same instance, so getting the old
        // Release value back shows a cache keyed by type.
        TestDevice.StandIn(new { GetXusState = new { RdsState = new { SystemNumber = "RDS-0815" } } });

        // Flashware was not asked for before, so it gets the new answer, while Release keeps the
        // one read first.
        Assert.Equal("RDS-0815", platform.GetXusStateInformationProperties("Flashware").RdsState.SystemNumber);
        Assert.Equal("RDS-4711", platform.GetXusStateInformationProperties("Release").RdsState.SystemNumber);
    }

    [Fact]
    public void OpenShellTakesItsIdFromTheMinimalReport()
    {
        TestDevice.StandIn(new { GetPlatform = (int)MonitoringService.Enums.OperatingSystem.OpenShell });
        var store = new InMemoryStore();

        var before = TestDevice.SensorData(DataAmountMode.Default, store);
        // Before any minimal report the store holds no Open Shell number, so the id is empty.
        Assert.True(string.IsNullOrEmpty(before.Id));

        var minimal = TestDevice.SensorData(DataAmountMode.Minimal, store);
        Assert.Equal("SYS-100234", minimal.Id);
        Assert.Equal("Workshop", minimal.AppType);
        Assert.Equal("Open Shell", minimal.DeviceName);
        Assert.Null(minimal.ImageVersion);
        Assert.Null(minimal.ProxyAddressAndPort);

        // This default report reads the id that the minimal report stored.
        Assert.Equal("SYS-100234", TestDevice.SensorData(DataAmountMode.Default, store).Id);
    }

    [Fact]
    public void TheModeDecidesTheXentryLinkAndTheServiceState()
    {
        TestDevice.StandIn();

        var minimal = TestDevice.SensorData(DataAmountMode.Minimal);
        var standard = TestDevice.SensorData(DataAmountMode.Default);
        var shutdown = TestDevice.SensorData(DataAmountMode.Shutdown);

        // A minimal report has neither value, a default report has both, and a shutdown report has
        // the link only.
        Assert.Null(minimal.XentryLink);
        Assert.Null(minimal.XusServiceState);
        Assert.Equal(1, standard.XentryLink);
        Assert.Equal(2, standard.XusServiceState);
        Assert.Equal(1, shutdown.XentryLink);
        Assert.Null(shutdown.XusServiceState);
    }

    [Fact]
    public void TheStoreKeepsTheOpenShellNumberWhenTheNewOneIsBlank()
    {
        var store = new InMemoryStore();
        store.TryUpdateSystemNumberOpenShell("SYS-1");

        // Null and whitespace are ignored, so SYS-1 stays; a real number then replaces it.
        store.TryUpdateSystemNumberOpenShell(null);
        store.TryUpdateSystemNumberOpenShell("  ");

        Assert.Equal("SYS-1", store.SystemNumberOpenShell);
        store.TryUpdateSystemNumberOpenShell("SYS-2");
        Assert.Equal("SYS-2", store.SystemNumberOpenShell);
    }

    [Fact]
    public void AddOnNamesAreReducedToTheNumberTheyEndWith()
    {
        TestDevice.StandIn(new { GetInstalledAddOns = new[] { "AddOn_4711", "AddOn_12_7", "Documentation", "AddOn_99999999999" } });

        // 4711 and 7 are the numbers the names end with. Documentation ends in no number, and
        // 99999999999 exceeds Int32.MaxValue (2147483647), so both are dropped.
        Assert.Equal(new[] { 4711, 7 }, TestDevice.ValueHelper().GetMinifiedListOfInstalledAddOns(new DiagnosisPlatformApiHelper()));
    }
}
