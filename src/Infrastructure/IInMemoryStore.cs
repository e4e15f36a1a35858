/*
 * Keeps a system number string and a crash count in memory; each is read through a getter and
 * changed through its own method.
 */
namespace MonitoringService.Infrastructure
{
    public interface IInMemoryStore
    {
        string SystemNumberOpenShell { get; }
        int Xus21CrashCount { get; }

        void TryUpdateSystemNumberOpenShell(string newValue);
        void UpdateXus21CrashCount(int newValue);
    }
}
