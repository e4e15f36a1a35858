/*
 * Checks the retail data service id and the flashware catalogue values. It also checks the
 * fallback values that tell a device without such a service from one whose service cannot be
 * reached.
 */
using System.Net;
using MonitoringService.Enums;
using Xunit;

/// <summary>
/// Retail data service id and flashware catalogue, and their fallbacks.
/// </summary>
public class RetailDataServiceTests
{
    [Fact]
    public void AnOnPremiseDeviceReportsTheRetailDataService()
    {
        TestDevice.StandIn();

        var data = TestDevice.SensorData(DataAmountMode.Default);

        Assert.Equal("RDS-4711", data.RdsId);
        Assert.Equal("Flashware_2026_12.cat", data.FlashwareCatalogName);
        Assert.Equal(1796882400, data.FlashwareCatalogDate);
    }

    [Fact]
    public void TheFallbacksTellAnOfflineServiceFromNone()
    {
        var valueHelper = TestDevice.ValueHelper();
        var hybrid = (int)XentryUpdateServiceMode.HybridService;
        var onPremise = (int)XentryUpdateServiceMode.OnPremiseService;

        // Hybrid mode gives [no_rds] as id but still a catalogue name, and mode 0 gives -1 for
        // both catalogue values. On premise without an address, the id is [rds_offline].
        Assert.Equal("[no_rds]", valueHelper.GetRetailTicketServiceId(hybrid, "127.0.0.1"));
        Assert.Equal("Flashware_2026_12.cat", valueHelper.GetFlashwareCatalogName(hybrid, "127.0.0.1"));
        Assert.Equal(("-1", -1L), (valueHelper.GetFlashwareCatalogName(0, "127.0.0.1"), valueHelper.GetFlashwareCatalogTimeStamp(0, "127.0.0.1")));
        Assert.Equal("[rds_offline]", valueHelper.GetRetailTicketServiceId(onPremise, ""));

        // With a 503 answer the service counts as unreachable: the id becomes [rds_offline] and
        // both catalogue values become -2.
        TestDevice.Backend.StatusCode = HttpStatusCode.ServiceUnavailable;
        try
        {
            Assert.Equal("[rds_offline]", valueHelper.GetRetailTicketServiceId(onPremise, "127.0.0.1"));
            Assert.Equal("-2", valueHelper.GetFlashwareCatalogName(onPremise, "127.0.0.1"));
            Assert.Equal(-2, valueHelper.GetFlashwareCatalogTimeStamp(onPremise, "127.0.0.1"));
        }
        finally
        {
            // Resetting the status keeps the 503 out of other tests.
            TestDevice.Backend.StatusCode = null;
        }
    }
}
