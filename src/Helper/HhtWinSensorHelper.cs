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
    /// Hourly HHTWin start results of the last days.
    /// </summary>
    public static class HhtWinSensorHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(HhtWinSensorHelper));

        public static IEnumerable<HhtWinHourlyData> UsageData(string hhtWinSensorLogFile, string hhtWinSensorLogTempFile, FileOperationHelper fileOperationHelper,
            int reportTimeSpanInDays)
        {
            if (!File.Exists(hhtWinSensorLogFile))
            {
                Logger.Warn("Could not find " + hhtWinSensorLogFile + ". Will return null.");
                return null;
            }

            try
            {
                var loader = new HhtWinSensorValuesLoader(hhtWinSensorLogFile, hhtWinSensorLogTempFile, fileOperationHelper);

                // An hour that reaches into the time span counts.
                return new HhtWinSensorValuesMapper().FromDto(loader.SensorEntries)
                    .Where(row => row.When > DateTime.Now.AddDays(-reportTimeSpanInDays).AddHours(-1))
                    .ToList();
            }
            catch (Exception e)
            {
                Logger.Error("Could not read HHTWin sensor data. Will return null.", e);
                return null;
            }
        }
    }
}
