/*
 * Holds the service configuration as plain properties: log and status file paths, each paired with
 * a temp path, plus registry key and value names, retail data service endpoints, and day spans and
 * an interval in seconds.
 */
using System.Collections.Generic;

namespace MonitoringService.DataTransferObjects.AppSettings
{
    /// <summary>
    /// Settings read from appsettings.json beside the service executable.
    /// </summary>
    public class AppSettings
    {
        public string ApplicationUsageLogFile { get; set; }
        public string ApplicationUsageLogTempFile { get; set; }
        /// <summary>
        /// Usage day spans go to UsageLogReader.HourlyRows, which keeps rows later than now minus
        /// the days minus one hour; e.g. 7 keeps rows from 7 days and 1 hour back onward.
        /// </summary>
        public int ApplicationUsageReportTimeSpanInDays { get; set; }
        /// <summary>
        /// Starts as an empty dictionary, so it is not null when nothing assigns it.
        /// </summary>
        public Dictionary<string, string> ApplicationsForVersionSensor { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// For the XML status files, XmlFileLoader first copies the file to its temp path and then
        /// deserializes the copy.
        /// </summary>
        public string BitsJobFile { get; set; }
        public string BitsJobFileTempFile { get; set; }
        public string CanToolSensorApplicationStartPattern { get; set; }
        public string CanToolSensorLogFile { get; set; }
        public string CanToolSensorLogTempFile { get; set; }
        public int CanToolSensorReportTimeSpanInDays { get; set; }
        public string HhtWinSensorLogFile { get; set; }
        public string HhtWinSensorLogTempFile { get; set; }
        public int HhtWinSensorReportTimeSpanInDays { get; set; }
        public string MonitoringServiceBaseUrl { get; set; }
        public string NetworkInterfaceForHardwareId { get; set; }
        public string OneClickSensorLogFile { get; set; }
        public string OneClickSensorLogTempFile { get; set; }
        public int OneClickSensorReportTimeSpanInDays { get; set; }
        public string PdfCenterApplication { get; set; }
        public string RecoveryCounterFile { get; set; }
        public string RecoveryCounterFileTempFile { get; set; }
        public string RecoveryDirectory { get; set; }
        public string RegistryAdminUserAccountKeyName { get; set; }
        public string RegistryAdminUserAccountValueName { get; set; }
        public string RegistryWindowsVersionHistoricValueName { get; set; }
        public string RegistryWindowsVersionKeyName { get; set; }
        public string RegistryWindowsVersionValueName { get; set; }
        public string RetailTicketServiceApiCatalogueInfoEndpoint { get; set; }
        public string RetailTicketServiceApiCatalogueStateEndpoint { get; set; }
        public string RetailTicketServiceApiStateEndpoint { get; set; }
        public string RetailTicketServiceApiUriPattern { get; set; }
        /// <summary>
        /// Both system update spans filter entries with Timestamp at or after now minus the days;
        /// issues and success rates may look back differently.
        /// </summary>
        public int SystemUpdateIssuesReportTimeSpanInDays { get; set; }
        public int SystemUpdateSuccessRateReportTimeSpanInDays { get; set; }
        public int TimerIntervalInSec { get; set; }
        public string UC1TempFolder { get; set; }
        public string UpdateCenterSensorsFile { get; set; }
        public string UpdateCenterSensorsTempFile { get; set; }
        /// <summary>
        /// SystemUpdateSensorHelper throws if this file is missing, and its Read turns that into a
        /// logged error and a null result.
        /// </summary>
        public string UpdateCenterSysMonSensorsFile { get; set; }
        public string UpdateCenterSysMonSensorsTempFile { get; set; }
        public string WindowsBSODPath { get; set; }
        public string WisBatchFile { get; set; }
        public string XentryApplication { get; set; }
        public string XentryUpdateServiceLightName { get; set; }
        public string XentryUpdateServiceManagerCrashLogPath { get; set; }
    }
}
