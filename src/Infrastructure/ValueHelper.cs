using AKKA.Evlelix.MountDriveLibrary;
using Common.Logging;
using Microsoft.Win32;
using MonitoringService.DataTransferObjects;
using MonitoringService.DataTransferObjects.AppSettings;
using MonitoringService.Entities;
using MonitoringService.Enums;
using MonitoringService.Helper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;

namespace MonitoringService.Infrastructure
{
    public class ValueHelper : IValueHelper
    {
        private const string BifXentryScopeNvh = "XENTRY Scope NVH"; // Bif-file constants
        private readonly AppSettings _currentAppSettings;
        private readonly FileOperationHelper _fileOperationHelper;
        private readonly ISystemUpdateSensorHelper _systemUpdateSensorHelper;
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ValueHelper));

        public ValueHelper(ISystemUpdateSensorHelper systemUpdateSensorHelper, AppSettings currentAppSettings)
        {
            _systemUpdateSensorHelper = systemUpdateSensorHelper;
            _currentAppSettings = currentAppSettings;
            _fileOperationHelper = new FileOperationHelper(currentAppSettings.UC1TempFolder);
        }

        public bool? AdditionalAdminUserAccountExists()
        {
            try
            {
                var value = Registry.GetValue(_currentAppSettings.RegistryAdminUserAccountKeyName, _currentAppSettings.RegistryAdminUserAccountValueName, null);
                return value != null;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return null;
            }
        }

        public bool? BlueScreenOfDeathOccurred()
        {
            try
            {
                if (Directory.Exists(_currentAppSettings.WindowsBSODPath))
                {
                    // Get all files inside the directory
                    var files = Directory.GetFiles(_currentAppSettings.WindowsBSODPath);

                    // Get file with recent creating datetime
                    foreach (var fileName in files)
                    {
                        var file = new FileInfo(fileName);

                        // Check if bsod occured today
                        if (file.CreationTime.ToShortDateString() == DateTime.Today.ToShortDateString())
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return null;
            }
        }

        public int CheckXentryLink(IDiagnosisPlatformApiHelper diagnosisPlatformApiHelper, string xentryPath)
        {
            try
            {
                var isXentryInstalled = diagnosisPlatformApiHelper.CheckInstallationFolderAvailability();

                if (isXentryInstalled)
                {
                    if (string.IsNullOrEmpty(xentryPath))
                    {
                        Logger.Error($"Configuration of '_currentAppSettings.XentryApplication' seems to be invalid - is null or empty: {xentryPath}");
                        return -1;
                    }

                    bool isXentryAccessible = File.Exists(xentryPath);

                    if (isXentryAccessible)
                    {
                        // Link is okay
                        return 1;
                    }

                    // Check accessibility
                    try
                    {
                        new FileInfo(xentryPath);
                    }
                    catch (Exception exc)
                    {
                        Logger.Warn($"Could not create a file info object from given path '{xentryPath}'.", exc);
                        // If the path is not accessible, link is broken
                        return -1;
                    }

                    return 0;
                }

                // No link available because Xentry is not installed
                return -2;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public int GetAddonInstallationIssueCounter()
        {
            try
            {
                var currentEntry = UpdateInformationHelper.UpdateInformationFile(_currentAppSettings.UpdateCenterSensorsFile, _currentAppSettings.UpdateCenterSensorsTempFile, _fileOperationHelper);

                return currentEntry.NumberOfAddonInstallationIssues ?? -2;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public Dictionary<string, string> GetApplicationVersionInformation()
        {
            var result = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> application in _currentAppSettings.ApplicationsForVersionSensor)
            {
                var assemblyVersion = GetAssemblyVersion(application.Value);
                if (assemblyVersion != null)
                {
                    result.Add(application.Key, assemblyVersion);
                }
            }

            if (result.Any())
            {
                return result;
            }

            return null;
        }

        public string GetBiosVersion()
        {
            try
            {
                var searcher = new ManagementObjectSearcher("\\\\.\\root\\cimv2", "SELECT * FROM Win32_BIOS");

                foreach (var o in searcher.Get())
                {
                    foreach (PropertyData p in o.Properties)
                    {
                        string name = p.Name;

                        if (p.Value != null && name.Contains("SoftwareElementID"))
                        {
                            return p.Value.ToString();
                        }
                    }
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return string.Empty;
            }
        }

        public int GetCounterOfSwitchesToNewRelease()
        {
            try
            {
                var currentEntry = UpdateInformationHelper.UpdateInformationFile(_currentAppSettings.UpdateCenterSensorsFile, _currentAppSettings.UpdateCenterSensorsTempFile, _fileOperationHelper);

                return currentEntry.NumberOfSwitchesToNewRelease ?? -2;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public int GetCounterOfSwitchesToOldRelease()
        {
            try
            {
                var currentEntry = UpdateInformationHelper.UpdateInformationFile(_currentAppSettings.UpdateCenterSensorsFile, _currentAppSettings.UpdateCenterSensorsTempFile, _fileOperationHelper);

                return currentEntry.NumberOfSwitchesToOldRelease ?? -2;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public IEnumerable<UpdateCenterIssueData> GetCustomInstallerIssueData()
        {
            return _systemUpdateSensorHelper.CustomInstallerIssueData;
        }

        public IEnumerable<UpdateCenterSuccessRateHourlyData> GetCustomInstallerSuccessRateData()
        {
            return _systemUpdateSensorHelper.CustomInstallerSuccessRateData;
        }

        public string GetDestinationVersionOfNewRelease()
        {
            try
            {
                var currentEntry = UpdateInformationHelper.UpdateInformationFile(_currentAppSettings.UpdateCenterSensorsFile, _currentAppSettings.UpdateCenterSensorsTempFile, _fileOperationHelper);

                return currentEntry.DestinationVersionOfNewRelease ?? string.Empty;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return string.Empty;
            }
        }

        public string GetDestinationVersionOfOldRelease()
        {
            try
            {
                var currentEntry = UpdateInformationHelper.UpdateInformationFile(_currentAppSettings.UpdateCenterSensorsFile, _currentAppSettings.UpdateCenterSensorsTempFile, _fileOperationHelper);

                return currentEntry.DestinationVersionOfOldRelease ?? string.Empty;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return string.Empty;
            }
        }

        public string GetFlashwareCatalogName(int xentryUpdateServiceMode, string xentryUpdateServiceIp)
        {
            string result;

            try
            {
                switch (xentryUpdateServiceMode)
                {
                    case (int)XentryUpdateServiceMode.OnPremiseService:
                    case (int)XentryUpdateServiceMode.HybridService:

                        var rdsCatalogueStateHelper = new RetailDataServiceFlashwareCatalogStateHelper(xentryUpdateServiceIp, _currentAppSettings.RetailTicketServiceApiUriPattern,
                                                                                                       _currentAppSettings.RetailTicketServiceApiCatalogueStateEndpoint);
                        result = rdsCatalogueStateHelper.Result.CatalogName;
                        break;
                    default:

                        Logger.Info("No RDS configured, will return fallback value '-1'");
                        return "-1";
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}. Will return fallback value '-2' (rds offline).", ex);
                result = "-2";
            }

            return result;
        }

        public long GetFlashwareCatalogTimeStamp(int xentryUpdateServiceMode, string xentryUpdateServiceIp)
        {
            long result;

            try
            {
                switch (xentryUpdateServiceMode)
                {
                    case (int)XentryUpdateServiceMode.OnPremiseService:
                    case (int)XentryUpdateServiceMode.HybridService:

                        var rdsCatalogueInfoHelper = new RetailDataServiceFlashwareCatalogHelper(xentryUpdateServiceIp, _currentAppSettings.RetailTicketServiceApiUriPattern,
                                                                                                 _currentAppSettings.RetailTicketServiceApiCatalogueInfoEndpoint);
                        result = rdsCatalogueInfoHelper.Result.CatalogTimeStamp;
                        break;
                    default:

                        Logger.Info("No RDS configured, will return fallback value '-1'");
                        return -1;
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}. Will return fallback value '-2' (rds offline).", ex);
                result = -2;
            }

            return result;
        }

        public long GetFreeSpace()
        {
            try
            {
                var partitionC = new DriveInfo("C");
                return partitionC.AvailableFreeSpace;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public IEnumerable<HhtWinHourlyData> GetHhtWinUsageData()
        {
            return HhtWinSensorHelper.UsageData(_currentAppSettings.HhtWinSensorLogFile, _currentAppSettings.HhtWinSensorLogTempFile, _fileOperationHelper, _currentAppSettings.HhtWinSensorReportTimeSpanInDays);
        }

        public IEnumerable<UpdateCenterIssueData> GetHybridUpdaterIssueData()
        {
            return _systemUpdateSensorHelper.HybridUpdaterIssueData;
        }

        public IEnumerable<UpdateCenterSuccessRateHourlyData> GetHybridUpdaterSuccessRateData()
        {
            return _systemUpdateSensorHelper.HybridUpdaterSuccessRateData;
        }

        public DateTime? GetLastFullRecoveryDateAndTime()
        {
            try
            {
                if (Directory.Exists(_currentAppSettings.RecoveryDirectory))
                {
                    var noRecoveryDate = new DateTime(2000, 1, 1);
                    var youngestRecoveryDate = noRecoveryDate;

                    // Get all files inside the directory
                    string[] allRecoveryFiles = Directory.GetFiles(_currentAppSettings.RecoveryDirectory);

                    // Get file with youngest modification date
                    foreach (var fileName in allRecoveryFiles)
                    {
                        try
                        {
                            var recoveryFile = new FileInfo(fileName);

                            // Check if filename starts with "recovery_20" to exclude other things like "partitonFS.txt"
                            if (recoveryFile.Name.ToLower().StartsWith("recovery_20"))
                            {
                                if (recoveryFile.LastWriteTime > youngestRecoveryDate)
                                {
                                    youngestRecoveryDate = recoveryFile.LastWriteTime;
                                }
                            }
                        }
                        catch (Exception fileException)
                        {
                            Logger.Warn($"Error @{MethodBase.GetCurrentMethod()?.Name}: Could not create file info from {fileName}");
                            Logger.Error(fileException.Message);
                        }
                    }

                    // Return "null" if no fitting file was found
                    if (youngestRecoveryDate.Equals(noRecoveryDate))
                    {
                        return null;
                    }

                    return youngestRecoveryDate;
                }

                return null;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return null;
            }
        }

        public IEnumerable<CanToolHourlyData> GetListOfCanToolStarts()
        {
            return CanToolSensorHelper.CanToolSensorData(_currentAppSettings.CanToolSensorLogFile, _currentAppSettings.CanToolSensorLogTempFile,
                                                         _currentAppSettings.CanToolSensorApplicationStartPattern, _fileOperationHelper,
                                                         _currentAppSettings.CanToolSensorReportTimeSpanInDays);
        }

        public IEnumerable<OneClickHourlyData> GetListOfCreatedRtsTickets()
        {
            return OneClickSensorHelper.OneClickSensorData(_currentAppSettings.OneClickSensorLogFile, _currentAppSettings.OneClickSensorLogTempFile,
                                                           _fileOperationHelper, _currentAppSettings.OneClickSensorReportTimeSpanInDays);
        }

        public IEnumerable<ApplicationUsageHourlyData> GetListOfXentryScopeNvhStarts()
        {
            // Bif-file constants
            return ApplicationUsageSensorHelper.GetApplicationUsageSensorData(BifXentryScopeNvh, ApplicationUsageTriggerAction.Started, _currentAppSettings.ApplicationUsageLogFile,
                                                                              _currentAppSettings.ApplicationUsageLogTempFile, _currentAppSettings.ApplicationUsageReportTimeSpanInDays,
                                                                              _fileOperationHelper);
        }

        public DateTime GetLocaleSystemTime()
        {
            var localeTime = DateTime.Now;

            Logger.Info($"LocaleSystemTime is {localeTime:yyyy-MM-dd HH:mm:ss \"UTC\"zzz}.");
            Logger.Info($"DateTime.Kind should be 'Local' and is '{localeTime.Kind}'.");

            return localeTime;
        }

        public IEnumerable<int> GetMinifiedListOfInstalledAddOns(IDiagnosisPlatformApiHelper diagnosisPlatformApiHelper)
        {
            var addOns = diagnosisPlatformApiHelper.GetInstalledAddOns();

            if (addOns != null && addOns.Length > 0)
            {
                var addOnHelper = new AddOnHelper();
                return addOnHelper.MinifyList(addOns);
            }

            Logger.Warn("The DPAPI list of installed AddOns is empty.");
            return null;
        }

        public string GetMonitoringServiceVersion()
        {
            try
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return string.Empty;
            }
        }

        public int GetNumberOfBitsJobDeletions()
        {
            try
            {
                var currentEntry = BitsJobsHelper.BitsJobErrorSolverCounterFile(_currentAppSettings.BitsJobFile, _currentAppSettings.BitsJobFileTempFile, _fileOperationHelper);

                return currentEntry.Uses ?? -2;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public int GetNumberOfFullRecoveries()
        {
            try
            {
                var fullRecoveriesCounter = 0;

                if (Directory.Exists(_currentAppSettings.RecoveryDirectory))
                {
                    // Get all files inside the directory
                    var allRecoveryFiles = Directory.GetFiles(_currentAppSettings.RecoveryDirectory);

                    // Get files with a "valid" pattern
                    foreach (var fileName in allRecoveryFiles)
                    {
                        try
                        {
                            var recoveryFile = new FileInfo(fileName);

                            // Check if filename starts with "recovery_20" to exclude other things like "partitonFS.txt"
                            if (recoveryFile.Name.ToLower().StartsWith("recovery_20"))
                            {
                                // Check if file is younger than one week
                                if (recoveryFile.CreationTime.Ticks > DateTime.Now.AddDays(-7).Ticks)
                                {
                                    fullRecoveriesCounter++;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            Logger.Warn($"Error @{MethodBase.GetCurrentMethod()?.Name}:  Could not create file info from {fileName}");
                        }
                    }
                }

                return fullRecoveriesCounter;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public long GetPartitionSizeDriveC()
        {
            try
            {
                var partitionC = new DriveInfo("C");
                return partitionC.TotalSize;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public PdfCenterApplicationDataDto GetPdfCenterApplicationData()
        {
            try
            {
                var pdfCenter = new PdfCenterHelper(_currentAppSettings.PdfCenterApplication);
                return pdfCenter.Result;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return null;
            }
        }

        public int GetReleaseInstallationIssueCounter()
        {
            try
            {
                var currentEntry = UpdateInformationHelper.UpdateInformationFile(_currentAppSettings.UpdateCenterSensorsFile, _currentAppSettings.UpdateCenterSensorsTempFile, _fileOperationHelper);

                return currentEntry.NumberOfReleaseInstallationIssues ?? -2;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public int GetReleaseUpdateCounter()
        {
            try
            {
                var currentEntry = UpdateInformationHelper.UpdateInformationFile(_currentAppSettings.UpdateCenterSensorsFile, _currentAppSettings.UpdateCenterSensorsTempFile, _fileOperationHelper);

                return currentEntry.NumberOfReleaseUpdates ?? -2;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public string GetRetailTicketServiceId(int xentryUpdateServiceMode, string xentryUpdateServiceIp)
        {
            string result;

            try
            {
                switch (xentryUpdateServiceMode)
                {
                    case (int)XentryUpdateServiceMode.OnPremiseService:

                        var rdsStateHelper = new RetailDataServiceStateHelper(xentryUpdateServiceIp, _currentAppSettings.RetailTicketServiceApiUriPattern, _currentAppSettings.RetailTicketServiceApiStateEndpoint);
                        result = rdsStateHelper.Result.RetailDataServiceId;

                        break;
                    default:

                        return "[no_rds]";
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                result = "[rds_offline]";
            }

            return result;
        }

        public long GetSizeSystemDrive()
        {
            string query = @"SELECT * FROM Win32_DiskDrive  WHERE Name like '%PHYSICALDRIVE0%'";

            try
            {
                var searcher = new ManagementObjectSearcher(query);
                long size = 0;

                foreach (ManagementObject diskDrive in searcher.Get())
                {
                    size += long.Parse(diskDrive["Size"].ToString());
                }

                return size;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public int GetSoftRecoveryCounter()
        {
            try
            {
                var currentEntry = UpdateInformationHelper.UpdateInformationFile(_currentAppSettings.UpdateCenterSensorsFile, _currentAppSettings.UpdateCenterSensorsTempFile, _fileOperationHelper);

                return currentEntry.NumberOfSoftRecoveries ?? -2;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public DateTime? GetSwitchToNewReleaseDate()
        {
            try
            {
                var currentEntry = UpdateInformationHelper.UpdateInformationFile(_currentAppSettings.UpdateCenterSensorsFile, _currentAppSettings.UpdateCenterSensorsTempFile, _fileOperationHelper);

                return currentEntry.SwitchToNewReleaseDate;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return null;
            }
        }

        public DateTime? GetSwitchToOldReleaseDate()
        {
            try
            {
                var currentEntry = UpdateInformationHelper.UpdateInformationFile(_currentAppSettings.UpdateCenterSensorsFile, _currentAppSettings.UpdateCenterSensorsTempFile, _fileOperationHelper);

                return currentEntry.SwitchToOldReleaseDate;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return null;
            }
        }

        public int GetSystemIdRecoveryCounter()
        {
            try
            {
                var counterEntry = SystemFilesRecoveryHelper.SystemFileRecoveriesFile(_currentAppSettings.RecoveryCounterFile, _currentAppSettings.RecoveryCounterFileTempFile, _fileOperationHelper);

                return counterEntry.NumberOfUses;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public string GetSystemTimeZone()
        {
            try
            {
                var localTimeZone = TimeZoneInfo.Local;

                Logger.Info($"The local time zone ID is {localTimeZone.Id}.");
                Logger.Info($"The local time zone Display Name is {localTimeZone.DisplayName}.");
                Logger.Info($"Its BaseUtcOffset is {localTimeZone.BaseUtcOffset}.");

                var closingParenthesisIndex = localTimeZone.DisplayName.IndexOf(")");
                var utcOffset = localTimeZone.DisplayName.Substring(1, closingParenthesisIndex - 1);

                Logger.Info($"UTC offset is {utcOffset}.");

                return utcOffset;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return string.Empty;
            }
        }

        public ulong GetUpTimeInMilliseconds()
        {
            try
            {
                return SafeNativeMethodsHelper.GetTickCount64();
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return 0;
            }
        }

        public string GetWindowsVersion()
        {
            try
            {
                var value = Registry.GetValue(_currentAppSettings.RegistryWindowsVersionKeyName, _currentAppSettings.RegistryWindowsVersionValueName, string.Empty);
                var result = value.ToString();

                if (string.IsNullOrWhiteSpace(result))
                {
                    result = Registry.GetValue(_currentAppSettings.RegistryWindowsVersionKeyName, _currentAppSettings.RegistryWindowsVersionHistoricValueName, string.Empty).ToString();
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return string.Empty;
            }
        }

        public int GetXus21CrashCount()
        {
            try
            {
                return Directory.Exists(_currentAppSettings.XentryUpdateServiceManagerCrashLogPath) ? Directory.GetFiles(_currentAppSettings.XentryUpdateServiceManagerCrashLogPath).Length : 0;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return -1;
            }
        }

        public bool? RecentBitsJobDeletionOccurred()
        {
            try
            {
                var bitsJobTimeStamp = BitsJobsHelper.BitsJobErrorSolverCounterFile(_currentAppSettings.BitsJobFile, _currentAppSettings.BitsJobFileTempFile, _fileOperationHelper);

                return bitsJobTimeStamp.Timestamp >= DateTime.Today;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return null;
            }
        }

        public bool? RecoveryPartitionIsValid()
        {
            try
            {
                var mountService = new MountService();
                var result = mountService.GetRecoveryPartitionId();

                if (result.ToString() != "{00000000-0000-0000-0000-000000000000}")
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return null;
            }
        }

        public bool? WisIsInstalled()
        {
            try
            {
                if (File.Exists(_currentAppSettings.WisBatchFile))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error @{MethodBase.GetCurrentMethod()?.Name}:  {ex.Message}", ex);
                return null;
            }
        }

        private string GetAssemblyVersion(string assemblyPath)
        {
            try
            {
                return FileVersionInfo.GetVersionInfo(assemblyPath).FileVersion?.Trim('"');
            }
            catch (FileNotFoundException fileNotFoundException)
            {
                Logger.Warn($"Error @{MethodBase.GetCurrentMethod()?.Name}. Could not determine the assembly version of '{assemblyPath}': {fileNotFoundException.Message}");
                return null;
            }
        }
    }
}
