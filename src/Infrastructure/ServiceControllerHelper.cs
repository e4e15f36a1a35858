using System;
using System.ServiceProcess;
using Common.Logging;

namespace MonitoringService.Infrastructure
{
    /// <summary>
    /// Class to wrap ServiceController calls.
    /// </summary>
    public class ServiceControllerHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ServiceControllerHelper));

        /// <summary>
        /// Gets the service state for the service with the provided service name.
        /// </summary>
        /// <param name="serviceName">The name of the service to get the state for.</param>
        /// <returns>0 if the service state is equal to <see cref="ServiceControllerStatus.Running"/>, 1 if the service
        /// was found but is in a different state or <c>2</c>. <c>2</c> will be returned if the service does not exist
        /// or an exception occurs during the check. It is never null, despite the nullable type.</returns>
        public int? GetServiceState(string serviceName)
        {
            try
            {
                // Reading Status throws InvalidOperationException for an unknown service name,
                // which yields 2.
                using var serviceController = new ServiceController(serviceName);
                return serviceController.Status == ServiceControllerStatus.Running ? 0 : 1;
            }
            catch (Exception e)
            {
                Logger.Error("Error @ GetServiceState for '" + serviceName + "'.", e);

                return 2;
            }
        }
    }
}
