/*
 * Builds one application's hourly usage rows for a name and trigger action. UsageLogReader first
 * checks that the log exists and only then runs the callback, which loads entries through the temp
 * working copy and maps them to ApplicationUsageHourlyData. Rows older than the report span are
 * then dropped.
 */
using System.Collections.Generic;
using MonitoringService.DataTransferObjects.Loader;
using MonitoringService.DataTransferObjects.Mapper;
using MonitoringService.Entities;
using MonitoringService.Enums;
using MonitoringService.Infrastructure;

namespace MonitoringService.Helper
{
    /// <summary>
    /// Hourly counts of one application's usage events of the last days.
    /// </summary>
    public static class ApplicationUsageSensorHelper
    {
        public static IEnumerable<ApplicationUsageHourlyData> GetApplicationUsageSensorData(string applicationName, ApplicationUsageTriggerAction triggerAction,
            string applicationUsageLogFile, string applicationUsageLogTempFile, int reportTimeSpanInDays, FileOperationHelper fileOperationHelper)
        {
            // A missing log or any exception while loading or mapping gives null rather than an
            // empty list.
            return UsageLogReader.HourlyRows(applicationUsageLogFile, reportTimeSpanInDays, row => row.When,
                () => new ApplicationUsageSensorValuesMapper().FromDto(
                    new ApplicationUsageSensorValuesLoader(applicationName, triggerAction, applicationUsageLogFile, applicationUsageLogTempFile, fileOperationHelper)
                        .SensorEntries));
        }
    }
}
