/*
 * Supplies issue lists and hourly success rates for two update sources: custom installer entries
 * from the event log, and hybrid updater entries from the sysmon sensor file through its temp
 * copy. Each property access reloads its source, keeps entries within its own day span and maps
 * them with a new UpdateCenterSensorValuesMapper. All four properties go through Read, so any
 * exception, including a missing sysmon file, becomes a logged error and a null result.
 */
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
    /// Reads the custom installer's updates from the event log and the hybrid updater's from the
    /// sysmon log, anew on every read, each kept to its last days.
    /// </summary>
    public class SystemUpdateSensorHelper : ISystemUpdateSensorHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(SystemUpdateSensorHelper));

        private readonly IEventLogHelper _eventLogHelper;
        /// <summary>
        /// Issues and success rates look back separately, so each data method takes the span as an
        /// argument.
        /// </summary>
        private readonly int _issuesReportTimeSpanInDays;
        private readonly int _successRateReportTimeSpanInDays;
        private readonly string _sysMonSensorsFile;
        private readonly string _sysMonSensorsTempFile;
        private readonly FileOperationHelper _fileOperationHelper;

        public SystemUpdateSensorHelper(IEventLogHelper eventLogHelper, int issuesReportTimeSpanInDays, int successRateReportTimeSpanInDays,
            string sysMonSensorsFile, string sysMonSensorsTempFile, FileOperationHelper fileOperationHelper)
        {
            _eventLogHelper = eventLogHelper;
            _issuesReportTimeSpanInDays = issuesReportTimeSpanInDays;
            _successRateReportTimeSpanInDays = successRateReportTimeSpanInDays;
            _sysMonSensorsFile = sysMonSensorsFile;
            _sysMonSensorsTempFile = sysMonSensorsTempFile;
            _fileOperationHelper = fileOperationHelper;
        }

        /// <summary>
        /// Each get runs a full load, so reading a property twice reads the event log twice.
        /// </summary>
        public IEnumerable<UpdateCenterIssueData> CustomInstallerIssueData =>
            Read("custom installer issues", () => new UpdateCenterSensorValuesMapper().ToIssueList(CustomInstallerData(_issuesReportTimeSpanInDays)));

        /// <summary>
        /// ToList makes the mapping run inside Read, so its exceptions are caught there and not
        /// when the caller enumerates.
        /// </summary>
        public IEnumerable<UpdateCenterSuccessRateHourlyData> CustomInstallerSuccessRateData =>
            Read("custom installer success rates",
                () => new UpdateCenterSensorValuesMapper().ToHourlySuccessRateData(CustomInstallerData(_successRateReportTimeSpanInDays)).ToList());

        public IEnumerable<UpdateCenterIssueData> HybridUpdaterIssueData =>
            Read("hybrid updater issues", () => new UpdateCenterSensorValuesMapper().ToIssueList(HybridUpdaterData(_issuesReportTimeSpanInDays)));

        public IEnumerable<UpdateCenterSuccessRateHourlyData> HybridUpdaterSuccessRateData =>
            Read("hybrid updater success rates",
                () => new UpdateCenterSensorValuesMapper().ToHourlySuccessRateData(HybridUpdaterData(_successRateReportTimeSpanInDays)).ToList());

        private IEnumerable<UpdateCenterIncomingBase> CustomInstallerData(int reportTimeSpanInDays)
        {
            var loader = new UpdateCenterEventlogSensorValuesLoader(_eventLogHelper);
            // Keeps entries at or after now minus the span; e.g. with 30 days at noon, from noon
            // 30 days earlier. ToList filters now, inside Read's try.
            return loader.RawData.Where(e => e.Timestamp >= DateTime.Now.AddDays(-reportTimeSpanInDays)).ToList();
        }

        private IEnumerable<UpdateCenterSysmonIncoming> HybridUpdaterData(int reportTimeSpanInDays)
        {
            // Throws so that Read logs an error and the hybrid updater property returns null.
            if (!File.Exists(_sysMonSensorsFile))
            {
                throw new FileNotFoundException("Could not find " + _sysMonSensorsFile + ".");
            }

            var loader = new UpdateCenterSysmonSensorValuesLoader(_sysMonSensorsFile, _sysMonSensorsTempFile, _fileOperationHelper);
            return loader.RawData.Where(e => e.Timestamp >= DateTime.Now.AddDays(-reportTimeSpanInDays)).ToList();
        }

        /// <summary>
        /// The class constraint lets null be returned as the failure value.
        /// </summary>
        private static T Read<T>(string what, Func<T> read) where T : class
        {
            try
            {
                return read();
            }
            catch (Exception e)
            {
                Logger.Error($"Could not read {what}. Will return null.", e);
                return null;
            }
        }
    }
}
