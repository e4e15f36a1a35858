/*
 * Exception for HHTWin sensor value loading failures, keeping the cause as inner exception.
 */
using System;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class HhtWinSensorValuesLoaderException : Exception
	{
		public HhtWinSensorValuesLoaderException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
