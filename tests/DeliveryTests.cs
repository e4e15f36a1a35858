/*
 * Checks that a backend answering 500 gets the shutdown report once per allowed attempt and that
 * no exception reaches the caller.
 */
using System.Net;
using MonitoringService;
using MonitoringService.Factories;
using MonitoringService.Infrastructure;
using Xunit;

public class DeliveryTests
{
    [Fact]
    public void AFailingBackendIsTriedUpToTheRetryCountWithoutThrowing()
    {
        TestDevice.StandIn();
        TestDevice.Backend.Clear();
        TestDevice.Backend.StatusCode = HttpStatusCode.InternalServerError;
        try
        {
            var eventLogHelper = new EventLogHelper(new EventLogFactory());
            var factory = new SensorDataFactory(new DiagnosisPlatformApiHelper(), new InMemoryStore(), TestDevice.ValueHelper(), eventLogHelper,
                new NetworkHelper(), TestDevice.Settings);
            // The arguments are a one-hour interval, 3 attempts, 10000 ms per shutdown attempt and
            // 480000 ms per other attempt; only the shutdown path runs here.
            var application = new SensorDataApplication(
                new SensorDataTransmitter(new HttpClientFactory(new NetworkHelper(), TestDevice.Settings.MonitoringServiceBaseUrl).Create()),
                factory, TimeSpan.FromHours(1), 3, 10000, 480000);

            application.HandleShutdownEvent();

            // Each 500 answer makes the transmitter throw. Send catches that and tries again, so 3
            // attempts give 3 posts.
            Assert.Equal(3, TestDevice.Backend.Posts);
        }
        finally
        {
            TestDevice.Backend.StatusCode = null;
        }
    }
}
