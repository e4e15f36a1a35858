/*
 * Hands a MonitoringService to ServiceBase.Run, which blocks until the service stops.
 */
using System.ServiceProcess;

namespace MonitoringService
{
    public static class Program
    {
        public static void Main()
        {
            ServiceBase.Run(new MonitoringService());
        }
    }
}
