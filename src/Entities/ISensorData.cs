/*
 * Defines the read-only snapshot of device readings that ISensorDataFactory builds for a
 * DataAmountMode and ISensorDataTransmitter sends asynchronously. Most scalar members are
 * nullable, so a consumer must handle an absent value rather than assume a default. Only LocalTime
 * and Xus21CrashCount are plain value types with no null case; the rest are reference-typed
 * strings, collections and objects. Every member is get-only, so a snapshot cannot be changed
 * through this interface.
 */
using MonitoringService.DataTransferObjects;
using System;
using System.Collections.Generic;

namespace MonitoringService.Entities
{
    public interface ISensorData
    {
        /// <summary>
        /// Its type matches IValueHelper.AdditionalAdminUserAccountExists, which also returns a
        /// nullable bool.
        /// </summary>
        bool? AddAdminExists { get; }
        int? AddOnIssues { get; }
        long? AddOnTopicality { get; }
        Dictionary<string, string> AssemblyNameAndVersion { get; }
        string AppType { get; }
        string BaseBoardSerial { get; }
        string BiosVersion { get; }
        int? BitsJobDeletions { get; }
        IEnumerable<CanToolHourlyData> CanToolUsage { get; }
        string Country { get; }
        int? CurrentOperatingSystem { get; }
        string DeviceName { get; }
        long? DriveSize { get; }
        long? EmptySpaceDriveC { get; }
        long? FlashwareCatalogDate { get; }
        string FlashwareCatalogName { get; }
        int? FullRecoveries { get; }
        string HardwareId { get; }
        IEnumerable<HhtWinHourlyData> HhtWinUsage { get; }
        string Id { get; }
        string ImageVersion { get; }
        /// <summary>
        /// Holds integers, not the string array that IDiagnosisPlatformApiHelper.GetInstalledAddOns
        /// returns; IValueHelper.GetMinifiedListOfInstalledAddOns takes that helper and yields this
        /// element type.
        /// </summary>
        IEnumerable<int> InstalledAddOnsMinified { get; }
        DateTime? LastFullRecovery { get; }
        string LicenseHardwareId { get; }
        DateTime LocalTime { get; }
        string MemorySerial { get; }
        string MonitorVersion { get; }
        string NetworkInterfaceHardwareId { get; }
        IEnumerable<OneClickHourlyData> NewRtsTickets { get; }
        long? PartitionSizeDriveC { get; }
        PdfCenterApplicationDataDto PdfCenterApplicationData { get; }
        Uri ProxyAddressAndPort { get; }
        string ProxyBypassList { get; }
        string RdsId { get; }
        bool? RecentBitsJobDeletion { get; }
        bool? RecentBsodFile { get; }
        string RecoveryVersion { get; }
        int? ReleaseIssues { get; }
        int? ReleaseUpdates { get; }
        string SerialNo { get; }
        int? SoftRecoveries { get; }
        string StartKeyExpirationDate { get; }
        int? StartKeyValidity { get; }
        int? SwitchesToNewRelease { get; }
        int? SwitchesToOldRelease { get; }
        DateTime? SwitchToNewReleaseAt { get; }
        string SwitchToNewReleaseVer { get; }
        DateTime? SwitchToOldReleaseAt { get; }
        string SwitchToOldReleaseVer { get; }
        int? SystemIdRecoveries { get; }
        /// <summary>
        /// The custom and hybrid issue and success-rate lists use the same element types as the
        /// four collections of ISystemUpdateSensorHelper.
        /// </summary>
        IEnumerable<UpdateCenterIssueData> SystemUpdateIssuesCustom { get; }
        IEnumerable<UpdateCenterIssueData> SystemUpdateIssuesHybrid { get; }
        IEnumerable<UpdateCenterSuccessRateHourlyData> SystemUpdateSuccessRateCustom { get; }
        IEnumerable<UpdateCenterSuccessRateHourlyData> SystemUpdateSuccessRateHybrid { get; }
        /// <summary>
        /// Unsigned, like IValueHelper.GetUpTimeInMilliseconds and the Windows GetTickCount64 call,
        /// which counts milliseconds since system start.
        /// </summary>
        ulong? UpTime { get; }
        string UtcOffset { get; }
        bool? ValidRecoveryPartition { get; }
        string WindowsVersion { get; }
        bool? Wiso { get; }
        string XdRelease { get; }
        DateTime? XdReleaseInstalledAt { get; }
        int? XentryLink { get; }
        IEnumerable<ApplicationUsageHourlyData> XentryScopeNvhUsage { get; }
        StartXentrySensorData XentryStartMode { get; }
        /// <summary>
        /// Unlike the other counters it is not nullable, matching the int from IInMemoryStore and
        /// IValueHelper.GetXus21CrashCount.
        /// </summary>
        int Xus21CrashCount { get; }
        string Xus21MetaStatus { get; }
        string Xus21Mode { get; }
        string Xus21RdsId { get; }
        string Xus21RdsState { get; }
        string Xus21RdsVersion { get; }
        string Xus21State { get; }
        string Xus21UpstreamState { get; }
        string Xus21Version { get; }
        int? XusMode { get; }
        int? XusServiceState { get; }
    }
}
