/*
 * Returns hourly CAN tool data. If the log exists, it builds a loader with the start pattern over
 * the temp copy, maps its entries to CanToolHourlyData, and keeps rows inside the report span. A
 * missing or unreadable log gives null.
 */
using System.Collections.Generic;
using MonitoringService.DataTransferObjects.Loader;
using MonitoringService.DataTransferObjects.Mapper;
using MonitoringService.Entities;
using MonitoringService.Infrastructure;

namespace MonitoringService.Helper
{
    /// <summary>
    /// Hourly CAN tool starts of the last days.
    /// </summary>
    public static class CanToolSensorHelper
    {
        public static IEnumerable<CanToolHourlyData> CanToolSensorData(string canToolSensorLogFile, string canToolSensorLogTempFile,
            string canToolSensorApplicationStartPattern, FileOperationHelper fileOperationHelper, int reportTimeSpanInDays)
        {
            // Unlike the HHTWin helper's UsageData, here the file helper comes before the day
            // span.
            return UsageLogReader.HourlyRows(canToolSensorLogFile, reportTimeSpanInDays, row => row.When,
                () => new CanToolSensorValuesMapper().FromDto(
                    new CanToolSensorValuesLoader(canToolSensorApplicationStartPattern, canToolSensorLogFile, canToolSensorLogTempFile, fileOperationHelper)
                        .SensorEntries));
        }
    }
}
