/*
 * Creates IEventLog instances, which are IDisposable and should be disposed by the caller.
 */
namespace MonitoringService.Factories
{
    public interface IEventLogFactory
    {
        IEventLog Create();
    }
}
