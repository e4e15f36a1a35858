/*
 * Returns hourly OneClick rows built only from ticket creation entries. The entries come through
 * the temp copy of the log and are kept within the report span. A missing log or a failed read
 * gives null.
 */
using System.Collections.Generic;
using System.Linq;
using MonitoringService.DataTransferObjects.Loader;
using MonitoringService.DataTransferObjects.Mapper;
using MonitoringService.Entities;
using MonitoringService.Enums;
using MonitoringService.Infrastructure;

namespace MonitoringService.Helper
{
    /// <summary>
    /// Hourly counts of the RTS tickets that OneClick created in the last days.
    /// </summary>
    public static class OneClickSensorHelper
    {
        public static IEnumerable<OneClickHourlyData> OneClickSensorData(string oneClickSensorLogFile, string oneClickSensorLogTempFile,
            FileOperationHelper fileOperationHelper, int reportTimeSpanInDays)
        {
            // Null entries drop out of the filter because entry?.TriggerAction is then null, which
            // does not equal TicketCreated.
            return UsageLogReader.HourlyRows(oneClickSensorLogFile, reportTimeSpanInDays, row => row.When,
                () => new OneClickSensorValuesMapper().FromDto(
                    new OneClickSensorValuesLoader(oneClickSensorLogFile, oneClickSensorLogTempFile, fileOperationHelper).SensorEntries
                        .Where(entry => entry?.TriggerAction == OneClickMonitoringTriggerAction.TicketCreated)));
        }
    }
}
