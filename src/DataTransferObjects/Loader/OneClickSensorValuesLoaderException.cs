/*
 * Exception for OneClick sensor value loading failures, keeping the cause as inner exception.
 */
using System;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class OneClickSensorValuesLoaderException : Exception
	{
		public OneClickSensorValuesLoaderException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
