/*
 * Exception for failures while loading application usage sensor values, keeping the cause as the
 * inner exception.
 */
using System;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class ApplicationUsageSensorValuesLoaderException : Exception
	{
		public ApplicationUsageSensorValuesLoaderException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
