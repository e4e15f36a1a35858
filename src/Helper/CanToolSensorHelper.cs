using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Logging;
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
        private static readonly ILog Logger = LogManager.GetLogger(typeof(CanToolSensorHelper));

        public static IEnumerable<CanToolHourlyData> CanToolSensorData(string canToolSensorLogFile, string canToolSensorLogTempFile,
            string canToolSensorApplicationStartPattern, FileOperationHelper fileOperationHelper, int reportTimeSpanInDays)
        {
            if (!File.Exists(canToolSensorLogFile))
            {
                Logger.Warn("Could not find " + canToolSensorLogFile + ". Will return null.");
                return null;
            }

            try
            {
                var loader = new CanToolSensorValuesLoader(canToolSensorApplicationStartPattern, canToolSensorLogFile, canToolSensorLogTempFile, fileOperationHelper);

                // An hour that reaches into the time span counts.
                return new CanToolSensorValuesMapper().FromDto(loader.SensorEntries)
                    .Where(row => row.When > DateTime.Now.AddDays(-reportTimeSpanInDays).AddHours(-1))
                    .ToList();
            }
            catch (Exception e)
            {
                Logger.Error("Could not read CAN tool sensor data. Will return null.", e);
                return null;
            }
        }
    }
}
