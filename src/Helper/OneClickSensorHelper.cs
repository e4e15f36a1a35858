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
    /// Hourly counts of the RTS tickets that OneClick created in the last days.
    /// </summary>
    public static class OneClickSensorHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(OneClickSensorHelper));

        public static IEnumerable<OneClickHourlyData> OneClickSensorData(string oneClickSensorLogFile, string oneClickSensorLogTempFile,
            FileOperationHelper fileOperationHelper, int reportTimeSpanInDays)
        {
            if (!File.Exists(oneClickSensorLogFile))
            {
                Logger.Warn("Could not find " + oneClickSensorLogFile + ". Will return null.");
                return null;
            }

            try
            {
                var loader = new OneClickSensorValuesLoader(oneClickSensorLogFile, oneClickSensorLogTempFile, fileOperationHelper);
                var createdTickets = loader.SensorEntries.Where(entry => entry?.TriggerAction == OneClickMonitoringTriggerAction.TicketCreated);

                // An hour that reaches into the time span counts.
                return new OneClickSensorValuesMapper().FromDto(createdTickets)
                    .Where(row => row.When > DateTime.Now.AddDays(-reportTimeSpanInDays).AddHours(-1))
                    .ToList();
            }
            catch (Exception e)
            {
                Logger.Error("Could not read OneClick sensor data. Will return null.", e);
                return null;
            }
        }
    }
}
