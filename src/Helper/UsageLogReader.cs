using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Logging;

namespace MonitoringService.Helper
{
    /// <summary>
    /// Reads a usage log into the hourly rows of its last days. A missing log or one that cannot be
    /// read gives null.
    /// </summary>
    internal static class UsageLogReader
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(UsageLogReader));

        internal static List<T> HourlyRows<T>(string logFile, int reportTimeSpanInDays, Func<T, DateTime> hourOf, Func<IEnumerable<T>> read)
        {
            if (!File.Exists(logFile))
            {
                Logger.Warn("Could not find " + logFile + ". Will return null.");
                return null;
            }

            try
            {
                // An hour that reaches into the time span counts.
                var firstHourStart = DateTime.Now.AddDays(-reportTimeSpanInDays).AddHours(-1);
                return read().Where(row => hourOf(row) > firstHourStart).ToList();
            }
            catch (Exception e)
            {
                Logger.Error("Could not read usage data from " + logFile + ". Will return null.", e);
                return null;
            }
        }
    }
}
