using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Logging;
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
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ApplicationUsageSensorHelper));

        public static IEnumerable<ApplicationUsageHourlyData> GetApplicationUsageSensorData(string applicationName, ApplicationUsageTriggerAction triggerAction,
            string applicationUsageLogFile, string applicationUsageLogTempFile, int reportTimeSpanInDays, FileOperationHelper fileOperationHelper)
        {
            if (!File.Exists(applicationUsageLogFile))
            {
                Logger.Warn("Could not find " + applicationUsageLogFile + ". Will return null.");
                return null;
            }

            try
            {
                var loader = new ApplicationUsageSensorValuesLoader(applicationName, triggerAction, applicationUsageLogFile, applicationUsageLogTempFile,
                    fileOperationHelper);

                // An hour that reaches into the time span counts.
                return new ApplicationUsageSensorValuesMapper().FromDto(loader.SensorEntries)
                    .Where(row => row.When > DateTime.Now.AddDays(-reportTimeSpanInDays).AddHours(-1))
                    .ToList();
            }
            catch (Exception e)
            {
                Logger.Error($"Could not read application usage data of '{applicationName}'. Will return null.", e);
                return null;
            }
        }
    }
}
