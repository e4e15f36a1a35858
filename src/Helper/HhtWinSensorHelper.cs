/*
 * Returns hourly HHTWin data. When the log exists, it loads entries through the temp copy, maps
 * them to HhtWinHourlyData and keeps rows inside the report span; otherwise, or on any exception,
 * the result is null.
 */
using System.Collections.Generic;
using MonitoringService.DataTransferObjects.Loader;
using MonitoringService.DataTransferObjects.Mapper;
using MonitoringService.Entities;
using MonitoringService.Infrastructure;

namespace MonitoringService.Helper
{
    /// <summary>
    /// Hourly HHTWin start results of the last days.
    /// </summary>
    public static class HhtWinSensorHelper
    {
        public static IEnumerable<HhtWinHourlyData> UsageData(string hhtWinSensorLogFile, string hhtWinSensorLogTempFile, FileOperationHelper fileOperationHelper,
            int reportTimeSpanInDays)
        {
            return UsageLogReader.HourlyRows(hhtWinSensorLogFile, reportTimeSpanInDays, row => row.When,
                () => new HhtWinSensorValuesMapper().FromDto(
                    new HhtWinSensorValuesLoader(hhtWinSensorLogFile, hhtWinSensorLogTempFile, fileOperationHelper).SensorEntries));
        }
    }
}
