/*
 * Gathers the single readings that fill ISensorData, one method per value: nullable bool checks,
 * counters, dates, version strings, sizes and hourly usage lists. Some methods take inputs from
 * IDiagnosisPlatformApiHelper, either the helper itself or the update service mode and address
 * that it returns. Several return plain value types where ISensorData holds nullable ones.
 */
using Evlelix.DiagnosisPlatform.Interfaces;
using MonitoringService.DataTransferObjects;
using MonitoringService.Entities;
using System;
using System.Collections.Generic;

namespace MonitoringService.Infrastructure
{
    public interface IValueHelper
    {
        bool? AdditionalAdminUserAccountExists();
        bool? BlueScreenOfDeathOccurred();
        /// <summary>
        /// Takes the platform helper and a path and returns an int, the type of
        /// ISensorData.XentryLink.
        /// </summary>
        int CheckXentryLink(IDiagnosisPlatformApiHelper diagnosisPlatformApiHelper, string xentryPath);
        int GetAddonInstallationIssueCounter();
        Dictionary<string, string> GetApplicationVersionInformation();
        string GetBiosVersion();
        int GetCounterOfSwitchesToNewRelease();
        int GetCounterOfSwitchesToOldRelease();
        IEnumerable<UpdateCenterIssueData> GetCustomInstallerIssueData();
        IEnumerable<UpdateCenterSuccessRateHourlyData> GetCustomInstallerSuccessRateData();
        string GetDestinationVersionOfNewRelease();
        string GetDestinationVersionOfOldRelease();
        /// <summary>
        /// This method, GetFlashwareCatalogTimeStamp and GetRetailTicketServiceId take the values
        /// from IDiagnosisPlatformApiHelper.GetXentryUpdateServiceMode and
        /// GetXentryUpdateServiceAddress.
        /// </summary>
        string GetFlashwareCatalogName(int xentryUpdateServiceMode, string xentryUpdateServiceIp);
        long GetFlashwareCatalogTimeStamp(int xentryUpdateServiceMode, string xentryUpdateServiceIp);
        /// <summary>
        /// The size methods return a plain long, while ISensorData holds nullable longs.
        /// </summary>
        long GetFreeSpace();
        IEnumerable<HhtWinHourlyData> GetHhtWinUsageData();
        IEnumerable<UpdateCenterIssueData> GetHybridUpdaterIssueData();
        IEnumerable<UpdateCenterSuccessRateHourlyData> GetHybridUpdaterSuccessRateData();
        DateTime? GetLastFullRecoveryDateAndTime();
        IEnumerable<CanToolHourlyData> GetListOfCanToolStarts();
        IEnumerable<OneClickHourlyData> GetListOfCreatedRtsTickets();
        IEnumerable<ApplicationUsageHourlyData> GetListOfXentryScopeNvhStarts();
        DateTime GetLocaleSystemTime();
        IEnumerable<int> GetMinifiedListOfInstalledAddOns(IDiagnosisPlatformApiHelper diagnosisPlatformApiHelper);
        string GetMonitoringServiceVersion();
        int GetNumberOfBitsJobDeletions();
        int GetNumberOfFullRecoveries();
        long GetPartitionSizeDriveC();
        PdfCenterApplicationDataDto GetPdfCenterApplicationData();
        int GetReleaseInstallationIssueCounter();
        int GetReleaseUpdateCounter();
        string GetRetailTicketServiceId(int xentryUpdateServiceMode, string xentryUpdateServiceIp);
        long GetSizeSystemDrive();
        int GetSoftRecoveryCounter();
        DateTime? GetSwitchToNewReleaseDate();
        DateTime? GetSwitchToOldReleaseDate();
        int GetSystemIdRecoveryCounter();
        string GetSystemTimeZone();
        /// <summary>
        /// Returns ulong, the type of SafeNativeMethodsHelper.GetTickCount64 and of
        /// ISensorData.UpTime.
        /// </summary>
        ulong GetUpTimeInMilliseconds();
        string GetWindowsVersion();
        /// <summary>
        /// A non-nullable int, like IInMemoryStore.Xus21CrashCount and ISensorData.Xus21CrashCount.
        /// </summary>
        int GetXus21CrashCount();
        bool? RecentBitsJobDeletionOccurred();
        bool? RecoveryPartitionIsValid();
        bool? WisIsInstalled();
    }
}
