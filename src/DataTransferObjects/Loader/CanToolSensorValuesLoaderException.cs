/*
 * Exception for CAN tool sensor value loading failures, keeping the cause as inner exception.
 */
using System;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class CanToolSensorValuesLoaderException : Exception
	{
		public CanToolSensorValuesLoaderException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
