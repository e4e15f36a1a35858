using MonitoringService.Entities;

namespace MonitoringService.DataTransferObjects.Mapper
{
    /// <summary>
    /// Copies every sensor field one to one; the argument order must match the SensorDataDto
    /// constructor exactly, as many neighbouring arguments share a type and a swap would still
    /// compile.
    /// </summary>
    public class SensorDataDtoMapper : ISensorDataDtoMapper
    {
        public SensorDataDto FromEntity(ISensorData entity)
        {
            var dto = new SensorDataDto(entity.AddAdminExists, 
                                        entity.AddOnIssues, 
                                        entity.AddOnTopicality, 
                                        entity.AppType, 
                                        entity.BaseBoardSerial, 
                                        entity.BiosVersion, 
                                        entity.BitsJobDeletions, 
                                        entity.Country, 
                                        entity.CurrentOperatingSystem, 
                                        entity.DeviceName, 
                                        entity.DriveSize, 
                                        entity.EmptySpaceDriveC, 
                                        entity.FlashwareCatalogDate, 
                                        entity.FlashwareCatalogName, 
                                        entity.FullRecoveries, 
                                        entity.HardwareId, 
                                        entity.HhtWinUsage, 
                                        entity.Id, 
                                        entity.ImageVersion, 
                                        entity.LastFullRecovery, 
                                        entity.LicenseHardwareId, 
                                        entity.LocalTime, 
                                        entity.MemorySerial, 
                                        entity.MonitorVersion, 
                                        entity.NewRtsTickets, 
                                        entity.PartitionSizeDriveC, 
                                        entity.RdsId, 
                                        entity.RecentBitsJobDeletion,
                                        entity.RecentBsodFile,
                                        entity.RecoveryVersion, 
                                        entity.ReleaseIssues, 
                                        entity.ReleaseUpdates, 
                                        entity.SerialNo, 
                                        entity.SoftRecoveries, 
                                        entity.StartKeyExpirationDate, 
                                        entity.StartKeyValidity, 
                                        entity.SwitchesToNewRelease, 
                                        entity.SwitchesToOldRelease, 
                                        entity.SwitchToNewReleaseAt, 
                                        entity.SwitchToNewReleaseVer, 
                                        entity.SwitchToOldReleaseAt, 
                                        entity.SwitchToOldReleaseVer, 
                                        entity.SystemIdRecoveries, 
                                        entity.SystemUpdateIssuesCustom, 
                                        entity.SystemUpdateSuccessRateCustom, 
                                        entity.UpTime, 
                                        entity.UtcOffset, 
                                        entity.ValidRecoveryPartition, 
                                        entity.WindowsVersion, 
                                        entity.Wiso, 
                                        entity.XdRelease, 
                                        entity.XentryLink, 
                                        entity.XentryStartMode.Offline, 
                                        entity.XentryStartMode.Online, 
                                        entity.Xus21MetaStatus, 
                                        entity.Xus21Mode, 
                                        entity.Xus21RdsId, 
                                        entity.Xus21RdsState, 
                                        entity.Xus21RdsVersion, 
                                        entity.Xus21State, 
                                        entity.Xus21UpstreamState, 
                                        entity.Xus21Version, 
                                        entity.XusMode, 
                                        entity.XusServiceState,
                                        entity.InstalledAddOnsMinified,
                                        entity.PdfCenterApplicationData,
                                        entity.SystemUpdateIssuesHybrid,
                                        entity.SystemUpdateSuccessRateHybrid,
                                        entity.Xus21CrashCount,
                                        entity.XdReleaseInstalledAt,
                                        entity.CanToolUsage,
                                        entity.NetworkInterfaceHardwareId,
                                        entity.XentryScopeNvhUsage,
                                        entity.ProxyAddressAndPort,
                                        entity.ProxyBypassList,
                                        entity.AssemblyNameAndVersion);
            return dto;
        }
    }
}
