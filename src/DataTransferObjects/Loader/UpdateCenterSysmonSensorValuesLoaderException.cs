/*
 * Exception for update center sysmon sensor value loading failures, keeping the cause as inner
 * exception.
 */
using System;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class UpdateCenterSysmonSensorValuesLoaderException : Exception
	{
		public UpdateCenterSysmonSensorValuesLoaderException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
