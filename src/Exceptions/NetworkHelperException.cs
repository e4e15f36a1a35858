/*
 * Exception for network helper failures, keeping the cause as inner exception.
 */
using System;

namespace MonitoringService.Exceptions
{
    public class NetworkHelperException : Exception
    {
        public NetworkHelperException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
