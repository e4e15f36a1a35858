/*
 * Collects device and application telemetry on demand. Most public properties ask one of the
 * helpers for their value on the first read and keep the result in a backing field. A value is
 * therefore fetched once per instance, unless the helper returned null, in which case the next
 * read asks again. Many getters first switch on the platform id from the diagnosis platform
 * helper: they fetch only on the two pad platforms and report null on Open Shell. Other getters
 * depend on the data amount mode. Id and Xus21CrashCount pass values between instances through the
 * in-memory store: a Minimal-mode instance writes them and instances in other modes read them
 * back, so the Minimal read must happen first for the others to see a value.
 */
namespace MonitoringService.Entities
{
    using System;
    using System.Collections.Generic;
    using DataTransferObjects;
    using DataTransferObjects.AppSettings;
    using Enums;
    using Infrastructure;

    public class SensorData : ISensorData
    {
        /// <summary>
        /// Fixed at construction. Id, XentryLink, Xus21CrashCount and XusServiceState change
        /// behaviour on it. The Minimal value in particular decides whether a reading comes from
        /// the device or from the in-memory store.
        /// </summary>
        private readonly DataAmountMode _dataAmountMode;

        /// <summary>
        /// Read by NetworkInterfaceHardwareId, XentryLink and XusServiceState to name the network
        /// interface, application and service they query.
        /// </summary>
        private readonly AppSettings _currentAppSettings;

        /// <summary>
        /// As with the other nullable backing fields, null here means nothing has been fetched yet.
        /// A helper result of null is therefore not kept, and the next read calls the helper again.
        /// </summary>
        private bool? _addAdminExists;

        private int? _addOnIssues;

        private long? _addOnTopicality;

        private string _appType;

        private string _baseBoardSerial;

        private string _biosVersion;

        private int? _bitsJobDeletions;

        /// <summary>
        /// Sequence fields like this one keep whatever reference the helper returned. If that is a
        /// deferred enumerable, it is evaluated again each time a caller enumerates it, even though
        /// the getter does not call the helper again.
        /// </summary>
        private IEnumerable<CanToolHourlyData> _canToolUsage;

        private string _country;

        private int? _currentOperatingSystem;

        private IEnumerable<UpdateCenterIssueData> _customInstallerIssues;

        private IEnumerable<UpdateCenterSuccessRateHourlyData> _customInstallerSuccessRate;

        private string _deviceName;

        private long? _driveSize;

        private long? _emptySpaceDriveC;

        private long? _flashwareCatalogDate;

        private string _flashwareCatalogName;

        private int? _fullRecoveries;

        private string _hardwareId;

        private IEnumerable<HhtWinHourlyData> _hhtWinUsage;

        private IEnumerable<UpdateCenterIssueData> _hybridUpdaterIssues;

        private IEnumerable<UpdateCenterSuccessRateHourlyData> _hybridUpdaterSuccessRate;

        private string _id;

        private string _imageVersion;

        private IEnumerable<int> _installedAddOnsMinified;

        private DateTime? _lastFullRecovery;

        private string _licenseHardwareId;

        private string _memorySerial;

        private string _monitorVersion;

        private string _networkInterfaceHardwareId;

        private IEnumerable<OneClickHourlyData> _newRtsTickets;

        private long? _partitionSizeDriveC;

        private PdfCenterApplicationDataDto _pdfCenterApplicationData;

        private string _rdsId;

        private bool? _recentBitsJobDeletion;

        private bool? _recentBsodFile;

        private string _recoveryVersion;

        private int? _releaseIssues;

        private int? _releaseUpdates;

        private string _serialNo;

        private int? _softRecoveries;

        private string _startKeyExpirationDate;

        private int? _startKeyValidity;

        private int? _switchesToNewRelease;

        private int? _switchesToOldRelease;

        private DateTime? _switchToNewReleaseAt;

        private string _switchToNewReleaseVer;

        private DateTime? _switchToOldReleaseAt;

        private string _switchToOldReleaseVer;

        private int? _systemIdRecoveries;

        private ulong? _upTime;

        private string _utcOffset;

        private bool? _validRecoveryPartition;

        private string _windowsVersion;

        private bool? _wiso;

        private string _xdRelease;

        private DateTime? _xdReleaseInstalledAt;

        private int? _xentryLink;

        private IEnumerable<ApplicationUsageHourlyData> _xentryScopeNvhUsage;

        private StartXentrySensorData _xentryStartMode;

        /// <summary>
        /// Unlike most backing fields this one is a plain int and acts as no cache: the getter
        /// overwrites it on every read.
        /// </summary>
        private int _xus21CrashCount;

        private string _xus21MetaStatus;

        private string _xus21Mode;

        private string _xus21RdsId;

        private string _xus21RdsState;

        private string _xus21RdsVersion;

        private string _xus21State;

        private string _xus21UpstreamState;

        private string _xus21Version;

        private int? _xusMode;

        private int? _xusServiceState;

        /// <summary>
        /// Backs AssemblyNameAndVersion and is filled on that property's first read.
        /// </summary>
        private Dictionary<string, string> _applicationVersion;

        /// <summary>
        /// Source of PlatformId, which most getters switch on, and of many platform-specific
        /// readings. PlatformId is asked for again on every getter call; it is not copied into this
        /// class.
        /// </summary>
        private readonly IDiagnosisPlatformApiHelper _diagnosisPlatformApiHelper;

        /// <summary>
        /// Used only by XentryStartMode.
        /// </summary>
        private readonly IEventLogHelper _eventLogHelper;

        /// <summary>
        /// Shared store through which Minimal-mode instances publish the Open Shell system number
        /// and the XUS21 crash count, so that instances in other modes can read them.
        /// </summary>
        private readonly IInMemoryStore _inMemoryStore;

        /// <summary>
        /// Used by NetworkInterfaceHardwareId and by the two proxy properties.
        /// </summary>
        private readonly INetworkHelper _networkHelper;

        /// <summary>
        /// Used only by XusServiceState.
        /// </summary>
        private readonly ServiceControllerHelper _serviceControllerHelper;

        /// <summary>
        /// Supplies most of the device readings, including counters, dates, sizes and usage lists.
        /// </summary>
        private readonly IValueHelper _valueHelper;

        /// <summary>
        /// Created by the constructor rather than injected, like the service controller helper
        /// above.
        /// </summary>
        private readonly WmiHelper _wmiHelper;

        /// <summary>
        /// Stores the injected helpers, the mode and the settings. The WMI and service controller
        /// helpers are built here with their parameterless constructors, so callers of this
        /// constructor cannot replace them.
        /// </summary>
        public SensorData(
            IDiagnosisPlatformApiHelper diagnosisPlatformApiHelper,
            IInMemoryStore inMemoryStore,
            IValueHelper valueHelper,
            IEventLogHelper eventLogHelper,
            INetworkHelper networkHelper,
            DataAmountMode dataAmountMode,
            AppSettings currentAppSettings)
        {
            this._diagnosisPlatformApiHelper = diagnosisPlatformApiHelper;
            this._dataAmountMode = dataAmountMode;
            this._currentAppSettings = currentAppSettings;
            this._eventLogHelper = eventLogHelper;
            this._valueHelper = valueHelper;
            this._networkHelper = networkHelper;
            this._wmiHelper = new WmiHelper();
            this._serviceControllerHelper = new ServiceControllerHelper();
            this._inMemoryStore = inMemoryStore;
        }

        public bool? AddAdminExists
        {
            // Fetches only on the two pad platforms and caches the answer there. Open Shell yields
            // null without touching the cache. Any other platform id returns whatever an earlier
            // pad-platform read cached, which is null on a fresh instance. The other platform
            // switch expressions in this class follow the same three-way pattern.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._addAdminExists
                                                                ?? (this._addAdminExists =
                                                                        this._valueHelper.AdditionalAdminUserAccountExists()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._addAdminExists
                                                               ?? (this._addAdminExists =
                                                                       this._valueHelper
                                                                           .AdditionalAdminUserAccountExists()),

                (int)Enums.OperatingSystem.OpenShell             => null,
                _                                                => this._addAdminExists
            };

            private set => this._addAdminExists = value;
        }

        public int? AddOnIssues
        {
            // Add-on installation issue counter: read on either pad platform and cached, null on
            // Open Shell, cached value for other ids.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._addOnIssues ??
                                                                (this._addOnIssues =
                                                                    this._valueHelper
                                                                        .GetAddonInstallationIssueCounter()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._addOnIssues ??
                                                               (this._addOnIssues =
                                                                   this._valueHelper
                                                                       .GetAddonInstallationIssueCounter()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._addOnIssues
            };

            private set => this._addOnIssues = value;
        }

        public long? AddOnTopicality
        {
            // Cached on every platform. While the platform helper keeps returning null, each read
            // calls it again.
            get => this._addOnTopicality ?? (this._addOnTopicality =
                                                this._diagnosisPlatformApiHelper.InstalledAddOnDate());
            private set => this._addOnTopicality = value;
        }

        public string AppType
        {
            // On the pad platforms the field is cleared on every read, so they report null even
            // after an earlier Open Shell lookup. Open Shell fetches the app type once. Other
            // platform ids fall through the switch and return the cached value unchanged.
            get
            {
                switch (this._diagnosisPlatformApiHelper.PlatformId)
                {
                    case (int)Enums.OperatingSystem.XentryDiagnosisPad:
                    case (int)Enums.OperatingSystem.XentryDiagnosisPad2:
                        this._appType = null;
                        break;

                    case (int)Enums.OperatingSystem.OpenShell:
                        if (this._appType == null)
                        {
                            this._appType = this._diagnosisPlatformApiHelper.GetAppType();
                        }

                        break;
                }

                return this._appType;
            }

            private set => this._appType = value;
        }

        public string BaseBoardSerial
        {
            // WMI lookup on every platform, kept once a non-null serial comes back.
            get => this._baseBoardSerial ?? (this._baseBoardSerial = this._wmiHelper.GetBaseBoardSerialNumber());
            private set => this._baseBoardSerial = value;
        }

        public string BiosVersion
        {
            // BIOS version is read only on the pad platforms; Open Shell reports null.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._biosVersion ??
                                                                (this._biosVersion =
                                                                    this._valueHelper.GetBiosVersion()),

                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._biosVersion ??
                                                               (this._biosVersion =
                                                                   this._valueHelper.GetBiosVersion()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._biosVersion
            };

            private set => this._biosVersion = value;
        }

        public int? BitsJobDeletions
        {
            // BITS job deletion count, fetched and cached on the pad platforms only.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._bitsJobDeletions ??
                                                                (this._bitsJobDeletions =
                                                                    this._valueHelper.GetNumberOfBitsJobDeletions()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._bitsJobDeletions ??
                                                               (this._bitsJobDeletions =
                                                                   this._valueHelper.GetNumberOfBitsJobDeletions()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._bitsJobDeletions
            };

            private set => this._bitsJobDeletions = value;
        }

        public IEnumerable<CanToolHourlyData> CanToolUsage
        {
            get
            {
                // Only null triggers the query. An empty sequence from the helper is kept and
                // returned as is, so later CAN tool starts do not appear through this instance.
                if (this._canToolUsage == null)
                {
                    this._canToolUsage = this._valueHelper.GetListOfCanToolStarts();
                }

                return this._canToolUsage;
            }
            private set => this._canToolUsage = value;
        }

        public string Country
        {
            // Country from the platform helper on any platform, cached after the first non-null
            // answer.
            get => this._country ?? (this._country = this._diagnosisPlatformApiHelper.GetCountry());
            private set => this._country = value;
        }

        public int? CurrentOperatingSystem
        {
            // Installed Windows version as an int from the platform helper, cached on every
            // platform.
            get => this._currentOperatingSystem ?? (this._currentOperatingSystem =
                                                this._diagnosisPlatformApiHelper.GetInstalledWindowsVersion());
            private set => this._currentOperatingSystem = value;
        }

        public string DeviceName
        {
            get
            {
                // Null, empty or whitespace names are replaced. Any platform id other than the two
                // pads, not only Open Shell itself, gets the Open Shell label. Once set, the name
                // is not recomputed even if PlatformId later reports something else.
                if (string.IsNullOrWhiteSpace(this._deviceName))
                {
                    switch (this._diagnosisPlatformApiHelper.PlatformId)
                    {
                        case (int)Enums.OperatingSystem.XentryDiagnosisPad:
                            this._deviceName = "XENTRY Diagnosis Pad";
                            break;

                        case (int)Enums.OperatingSystem.XentryDiagnosisPad2:
                            this._deviceName = "XENTRY Diagnosis Pad 2";
                            break;

                        default:
                            this._deviceName = "Open Shell";
                            break;
                    }
                }

                return this._deviceName;
            }

            private set => this._deviceName = value;
        }

        public long? DriveSize
        {
            // System drive size, cached after the first non-null value.
            get => this._driveSize ?? (this._driveSize = this._valueHelper.GetSizeSystemDrive());
            private set => this._driveSize = value;
        }

        public long? EmptySpaceDriveC
        {
            // Cached like the other values, so this free-space figure is the one seen at the first
            // read; later reads of the same instance do not reflect space freed or used since.
            get => this._emptySpaceDriveC ?? (this._emptySpaceDriveC = this._valueHelper.GetFreeSpace());
            private set => this._emptySpaceDriveC = value;
        }

        public long? FlashwareCatalogDate
        {
            // Both the update service mode and its address are requested from the platform helper
            // before the catalog lookup, on each read that still finds the field null. A cached
            // result therefore belongs to the mode and address in effect at that read.
            get => this._flashwareCatalogDate ?? (this._flashwareCatalogDate =
                                                this._valueHelper.GetFlashwareCatalogTimeStamp(
                                                    this._diagnosisPlatformApiHelper.GetXentryUpdateServiceMode(),
                                                    this._diagnosisPlatformApiHelper
                                                        .GetXentryUpdateServiceAddress()));
            private set => this._flashwareCatalogDate = value;
        }

        public string FlashwareCatalogName
        {
            // Same two inputs as FlashwareCatalogDate, requested separately here rather than
            // shared with that property.
            get => this._flashwareCatalogName ?? (this._flashwareCatalogName =
                                                this._valueHelper.GetFlashwareCatalogName(
                                                    this._diagnosisPlatformApiHelper.GetXentryUpdateServiceMode(),
                                                    this._diagnosisPlatformApiHelper
                                                        .GetXentryUpdateServiceAddress()));
            private set => this._flashwareCatalogName = value;
        }

        public int? FullRecoveries
        {
            get
            {
                // Only the first pad platform counts full recoveries. The second pad and Open
                // Shell clear the field and return null. Unknown platform ids leave the switch
                // without a match and return any cached count.
                switch (this._diagnosisPlatformApiHelper.PlatformId)
                {
                    case (int)Enums.OperatingSystem.XentryDiagnosisPad:
                        this._fullRecoveries ??= this._valueHelper.GetNumberOfFullRecoveries();
                        break;

                    case (int)Enums.OperatingSystem.XentryDiagnosisPad2:
                    case (int)Enums.OperatingSystem.OpenShell:
                        this._fullRecoveries = null;
                        break;
                }

                return this._fullRecoveries;
            }

            private set => this._fullRecoveries = value;
        }

        public string HardwareId
        {
            // Tested with IsNullOrWhiteSpace rather than a null check, so an empty or blank id
            // from the helper is not kept and triggers a fresh lookup on the next read.
            get => string.IsNullOrWhiteSpace(this._hardwareId)
                       ? this._hardwareId = this._diagnosisPlatformApiHelper.GetHardwareId()
                       : this._hardwareId;

            private set => this._hardwareId = value;
        }

        public IEnumerable<HhtWinHourlyData> HhtWinUsage
        {
            get
            {
                // HHT-WIN usage list from the value helper, fetched when the field is null and
                // then kept even if empty.
                if (this._hhtWinUsage == null)
                {
                    this._hhtWinUsage = this._valueHelper.GetHhtWinUsageData();
                }

                return this._hhtWinUsage;
            }
            private set => this._hhtWinUsage = value;
        }

        public string Id
        {
            get
            {
                // A non-blank cached id returns at once; otherwise the source of the id depends on
                // platform and mode.
                if (!string.IsNullOrWhiteSpace(this._id))
                {
                    return this._id;
                }

                // On Open Shell, a Minimal-mode instance reads the system id from the platform
                // helper and offers it to the shared store. Instances in any other mode take
                // whatever the store holds, so they only see a real id after some Minimal instance
                // has stored one.
                if (this._diagnosisPlatformApiHelper.PlatformId == (int)Enums.OperatingSystem.OpenShell)
                {
                    if (this._dataAmountMode == DataAmountMode.Minimal)
                    {
                        this._id = this._diagnosisPlatformApiHelper.GetSystemId();
                        this._inMemoryStore.TryUpdateSystemNumberOpenShell(this._id);
                    }
                    else
                    {
                        // If the store holds a blank value, it is returned but not treated as
                        // cached, and the next read asks the store again.
                        this._id = this._inMemoryStore.SystemNumberOpenShell;
                    }
                }
                else
                {
                    // Pad platforms and unknown ids read the system id straight from the platform
                    // helper, whatever the mode.
                    this._id = this._diagnosisPlatformApiHelper.GetSystemId();
                }

                return this._id;
            }
            private set => this._id = value;
        }

        public string ImageVersion
        {
            // Image version comes from the platform helper and only on the pad platforms.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._imageVersion ??
                                                                (this._imageVersion =
                                                                    this._diagnosisPlatformApiHelper
                                                                        .GetImageVersion()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._imageVersion ??
                                                               (this._imageVersion =
                                                                   this._diagnosisPlatformApiHelper.GetImageVersion()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._imageVersion
            };

            private set => this._imageVersion = value;
        }

        public IEnumerable<int> InstalledAddOnsMinified
        {
            get
            {
                // Reads Id first, which may call the platform helper or the store. Without a
                // non-blank id, no add-on list is fetched and null is returned, and the field
                // stays untouched for a later attempt.
                if (string.IsNullOrWhiteSpace(this.Id))
                {
                    return null;
                }

                if (this._installedAddOnsMinified == null)
                {
                    // The platform helper itself is passed in, so the value helper can query
                    // add-on details through it.
                    this._installedAddOnsMinified = this._valueHelper
                        .GetMinifiedListOfInstalledAddOns(this._diagnosisPlatformApiHelper);
                }

                return this._installedAddOnsMinified;
            }
        }

        public DateTime? LastFullRecovery
        {
            get
            {
                switch (this._diagnosisPlatformApiHelper.PlatformId)
                {
                    case (int)Enums.OperatingSystem.XentryDiagnosisPad:
                        // Same platform rule as FullRecoveries: only the first pad reads and
                        // caches the date; the second pad and Open Shell clear it.
                        this._lastFullRecovery ??= this._valueHelper.GetLastFullRecoveryDateAndTime();
                        break;

                    case (int)Enums.OperatingSystem.XentryDiagnosisPad2:
                    case (int)Enums.OperatingSystem.OpenShell:
                        this._lastFullRecovery = null;
                        break;
                }

                return this._lastFullRecovery;
            }

            private set => this._lastFullRecovery = value;
        }

        public string LicenseHardwareId
        {
            // License hardware id from the platform helper, cached on all platforms.
            get => this._licenseHardwareId ?? (this._licenseHardwareId =
                                               this._diagnosisPlatformApiHelper.GetLicenseHardwareId());
            private set => this._licenseHardwareId = value;
        }

        /// <summary>
        /// Not cached: each read asks the value helper for the current local time.
        /// </summary>
        public DateTime LocalTime => this._valueHelper.GetLocaleSystemTime();

        public string MemorySerial
        {
            // WMI memory chip serial, fetched on any platform and cached.
            get => this._memorySerial ?? (this._memorySerial = this._wmiHelper.GetMemoryChipSerialNumber());
            private set => this._memorySerial = value;
        }

        public string MonitorVersion
        {
            // Version of the monitoring service, read once and kept.
            get => this._monitorVersion ?? (this._monitorVersion =
                                                this._valueHelper.GetMonitoringServiceVersion());
            private set => this._monitorVersion = value;
        }

        public string NetworkInterfaceHardwareId
        {
            // The interface used for the id comes from the app settings held since construction. A
            // non-null result is cached, so a later settings change has no effect on this
            // instance.
            get => this._networkInterfaceHardwareId ?? (this._networkInterfaceHardwareId =
                                                           this._networkHelper.GetHardwareIdFromNetworkInterface(
                                                               this._currentAppSettings
                                                                   .NetworkInterfaceForHardwareId));
            private set => this._networkInterfaceHardwareId = value;
        }

        public IEnumerable<OneClickHourlyData> NewRtsTickets
        {
            get
            {
                if (this._newRtsTickets == null)
                {
                    // RTS ticket list, fetched while the field is null and then kept.
                    this._newRtsTickets = this._valueHelper.GetListOfCreatedRtsTickets();
                }

                return this._newRtsTickets;
            }
            private set => this._newRtsTickets = value;
        }

        public long? PartitionSizeDriveC
        {
            // Partition size of drive C, cached on every platform.
            get => this._partitionSizeDriveC ?? (this._partitionSizeDriveC =
                                                this._valueHelper.GetPartitionSizeDriveC());
            private set => this._partitionSizeDriveC = value;
        }

        public PdfCenterApplicationDataDto PdfCenterApplicationData
        {
            // PDF center data object, fetched once; the same reference is handed to every caller.
            get => this._pdfCenterApplicationData ?? (this._pdfCenterApplicationData =
                                                      this._valueHelper.GetPdfCenterApplicationData());
            private set => this._pdfCenterApplicationData = value;
        }

        public Uri ProxyAddressAndPort
        {
            // Not cached: on either pad platform, each read queries the network helper again, so a
            // changed proxy shows up immediately. Open Shell and unknown platform ids get null.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad  => this._networkHelper.GetProxyAddress(),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._networkHelper.GetProxyAddress(),
                (int)Enums.OperatingSystem.OpenShell           => null,
                _                                              => null
            };
        }

        public string ProxyBypassList
        {
            // Same platform rule as ProxyAddressAndPort, and also read afresh on every access.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad  => this._networkHelper.GetProxyBypassList(),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._networkHelper.GetProxyBypassList(),
                (int)Enums.OperatingSystem.OpenShell           => null,
                _                                              => null
            };
        }

        public string RdsId
        {
            // Takes the same update service mode and address as the flashware catalog properties,
            // each requested again on any read that finds the field null.
            get => this._rdsId ?? (this._rdsId = this._valueHelper.GetRetailTicketServiceId(
                                      this._diagnosisPlatformApiHelper.GetXentryUpdateServiceMode(),
                                      this._diagnosisPlatformApiHelper.GetXentryUpdateServiceAddress()));
            private set => this._rdsId = value;
        }

        public bool? RecentBitsJobDeletion
        {
            // BITS deletion flag, pad platforms only; null on Open Shell.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._recentBitsJobDeletion ??
                                                                (this._recentBitsJobDeletion =
                                                                    this._valueHelper
                                                                        .RecentBitsJobDeletionOccurred()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._recentBitsJobDeletion ??
                                                               (this._recentBitsJobDeletion =
                                                                   this._valueHelper
                                                                       .RecentBitsJobDeletionOccurred()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._recentBitsJobDeletion
            };

            private set => this._recentBitsJobDeletion = value;
        }

        public bool? RecentBsodFile
        {
            // Blue screen flag, fetched and cached on the pad platforms only.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._recentBsodFile ??
                                                                (this._recentBsodFile =
                                                                    this._valueHelper.BlueScreenOfDeathOccurred()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._recentBsodFile ??
                                                               (this._recentBsodFile =
                                                                   this._valueHelper.BlueScreenOfDeathOccurred()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._recentBsodFile
            };

            private set => this._recentBsodFile = value;
        }

        public string RecoveryVersion
        {
            // Recovery version from the platform helper, pad platforms only.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._recoveryVersion ??
                                                                (this._recoveryVersion =
                                                                    this._diagnosisPlatformApiHelper
                                                                        .GetRecoveryVersion()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._recoveryVersion ??
                                                               (this._recoveryVersion =
                                                                   this._diagnosisPlatformApiHelper
                                                                       .GetRecoveryVersion()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._recoveryVersion
            };

            private set => this._recoveryVersion = value;
        }

        public int? ReleaseIssues
        {
            // Release installation issue counter; Open Shell reports null.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._releaseIssues ??
                                                                (this._releaseIssues =
                                                                    this._valueHelper
                                                                        .GetReleaseInstallationIssueCounter()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._releaseIssues ??
                                                               (this._releaseIssues =
                                                                   this._valueHelper
                                                                       .GetReleaseInstallationIssueCounter()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._releaseIssues
            };

            private set => this._releaseIssues = value;
        }

        public int? ReleaseUpdates
        {
            // Release update counter, pad platforms only, cached after the first non-null value.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._releaseUpdates ??
                                                                (this._releaseUpdates =
                                                                    this._valueHelper.GetReleaseUpdateCounter()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._releaseUpdates ??
                                                               (this._releaseUpdates =
                                                                   this._valueHelper.GetReleaseUpdateCounter()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._releaseUpdates
            };

            private set => this._releaseUpdates = value;
        }

        public string SerialNo
        {
            // Serial number from the platform helper, cached on every platform.
            get => this._serialNo ?? (this._serialNo = this._diagnosisPlatformApiHelper.GetSerialNumber());
            private set => this._serialNo = value;
        }

        public int? SoftRecoveries
        {
            // Soft recovery counter, pad platforms only.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._softRecoveries ??
                                                                (this._softRecoveries =
                                                                    this._valueHelper.GetSoftRecoveryCounter()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._softRecoveries ??
                                                               (this._softRecoveries =
                                                                   this._valueHelper.GetSoftRecoveryCounter()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._softRecoveries
            };

            private set => this._softRecoveries = value;
        }

        public string StartKeyExpirationDate
        {
            // Expiration date is kept as the string the platform helper returns; it is not parsed
            // here.
            get => this._startKeyExpirationDate ?? (this._startKeyExpirationDate =
                                                       this._diagnosisPlatformApiHelper.GetStartKeyExpirationDate());
            private set => this._startKeyExpirationDate = value;
        }

        public int? StartKeyValidity
        {
            // Start key validation result as an int, cached after the first non-null value.
            get => this._startKeyValidity ?? (this._startKeyValidity =
                                                 this._diagnosisPlatformApiHelper.CheckStartKeyValidation());
            private set => this._startKeyValidity = value;
        }

        public int? SwitchesToNewRelease
        {
            // Count of switches to a new release, pad platforms only.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._switchesToNewRelease ??
                                                                (this._switchesToNewRelease =
                                                                    this._valueHelper
                                                                        .GetCounterOfSwitchesToNewRelease()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._switchesToNewRelease ??
                                                               (this._switchesToNewRelease =
                                                                   this._valueHelper
                                                                       .GetCounterOfSwitchesToNewRelease()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._switchesToNewRelease
            };

            private set => this._switchesToNewRelease = value;
        }

        public int? SwitchesToOldRelease
        {
            // Count of switches back to an old release, pad platforms only.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._switchesToOldRelease ??
                                                                (this._switchesToOldRelease =
                                                                    this._valueHelper
                                                                        .GetCounterOfSwitchesToOldRelease()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._switchesToOldRelease ??
                                                               (this._switchesToOldRelease =
                                                                   this._valueHelper
                                                                       .GetCounterOfSwitchesToOldRelease()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._switchesToOldRelease
            };

            private set => this._switchesToOldRelease = value;
        }

        public DateTime? SwitchToNewReleaseAt
        {
            // Date of the last switch to a new release; null on Open Shell.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._switchToNewReleaseAt ??
                                                                (this._switchToNewReleaseAt =
                                                                    this._valueHelper.GetSwitchToNewReleaseDate()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._switchToNewReleaseAt ??
                                                               (this._switchToNewReleaseAt =
                                                                   this._valueHelper.GetSwitchToNewReleaseDate()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._switchToNewReleaseAt
            };

            private set => this._switchToNewReleaseAt = value;
        }

        public string SwitchToNewReleaseVer
        {
            // Target version of the new-release switch, pad platforms only.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._switchToNewReleaseVer ??
                                                                (this._switchToNewReleaseVer =
                                                                    this._valueHelper
                                                                        .GetDestinationVersionOfNewRelease()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._switchToNewReleaseVer ??
                                                               (this._switchToNewReleaseVer =
                                                                   this._valueHelper
                                                                       .GetDestinationVersionOfNewRelease()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._switchToNewReleaseVer
            };

            private set => this._switchToNewReleaseVer = value;
        }

        public DateTime? SwitchToOldReleaseAt
        {
            // Date of the last switch to an old release, pad platforms only.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._switchToOldReleaseAt ??
                                                                (this._switchToOldReleaseAt =
                                                                    this._valueHelper.GetSwitchToOldReleaseDate()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._switchToOldReleaseAt ??
                                                               (this._switchToOldReleaseAt =
                                                                   this._valueHelper.GetSwitchToOldReleaseDate()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._switchToOldReleaseAt
            };

            private set => this._switchToOldReleaseAt = value;
        }

        public string SwitchToOldReleaseVer
        {
            // Target version of the old-release switch; null on Open Shell.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._switchToOldReleaseVer ??
                                                                (this._switchToOldReleaseVer =
                                                                    this._valueHelper
                                                                        .GetDestinationVersionOfOldRelease()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._switchToOldReleaseVer ??
                                                               (this._switchToOldReleaseVer =
                                                                   this._valueHelper
                                                                       .GetDestinationVersionOfOldRelease()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._switchToOldReleaseVer
            };

            private set => this._switchToOldReleaseVer = value;
        }

        public int? SystemIdRecoveries
        {
            get
            {
                // Same platform rule as FullRecoveries: counted only on the first pad, cleared to
                // null on the second pad and Open Shell, cached value for other ids.
                switch (this._diagnosisPlatformApiHelper.PlatformId)
                {
                    case (int)Enums.OperatingSystem.XentryDiagnosisPad:
                        this._systemIdRecoveries ??= this._valueHelper.GetSystemIdRecoveryCounter();
                        break;

                    case (int)Enums.OperatingSystem.XentryDiagnosisPad2:
                    case (int)Enums.OperatingSystem.OpenShell:
                        this._systemIdRecoveries = null;
                        break;
                }

                return this._systemIdRecoveries;
            }

            private set => this._systemIdRecoveries = value;
        }

        public IEnumerable<UpdateCenterIssueData> SystemUpdateIssuesCustom
        {
            get
            {
                // Custom installer issues, fetched while the field is null and kept afterwards.
                if (this._customInstallerIssues == null)
                {
                    this._customInstallerIssues = this._valueHelper.GetCustomInstallerIssueData();
                }

                return this._customInstallerIssues;
            }
            private set => this._customInstallerIssues = value;
        }

        public IEnumerable<UpdateCenterIssueData> SystemUpdateIssuesHybrid
        {
            get
            {
                // Hybrid updater issues, same lazy null check as the custom variant.
                if (this._hybridUpdaterIssues == null)
                {
                    this._hybridUpdaterIssues = this._valueHelper.GetHybridUpdaterIssueData();
                }

                return this._hybridUpdaterIssues;
            }
            private set => this._hybridUpdaterIssues = value;
        }

        public IEnumerable<UpdateCenterSuccessRateHourlyData> SystemUpdateSuccessRateCustom
        {
            get
            {
                // Custom installer success rate data, fetched once per instance unless the helper
                // returns null.
                if (this._customInstallerSuccessRate == null)
                {
                    this._customInstallerSuccessRate = this._valueHelper.GetCustomInstallerSuccessRateData();
                }

                return this._customInstallerSuccessRate;
            }
            private set => this._customInstallerSuccessRate = value;
        }

        public IEnumerable<UpdateCenterSuccessRateHourlyData> SystemUpdateSuccessRateHybrid
        {
            get
            {
                // Hybrid updater success rate data, cached the same way.
                if (this._hybridUpdaterSuccessRate == null)
                {
                    this._hybridUpdaterSuccessRate = this._valueHelper.GetHybridUpdaterSuccessRateData();
                }

                return this._hybridUpdaterSuccessRate;
            }
            private set => this._hybridUpdaterSuccessRate = value;
        }

        /// <summary>
        /// Up time in msecs.
        /// </summary>
        public ulong? UpTime
        {
            // Cached, so this is the uptime at the first read; later reads of the same instance
            // return the same milliseconds and do not advance.
            get => this._upTime ?? (this._upTime = this._valueHelper.GetUpTimeInMilliseconds());
            private set => this._upTime = value;
        }

        public string UtcOffset
        {
            // Time zone string from the value helper, kept after the first non-null answer.
            get => this._utcOffset ?? (this._utcOffset = this._valueHelper.GetSystemTimeZone());
            private set => this._utcOffset = value;
        }

        public bool? ValidRecoveryPartition
        {
            get
            {
                // Same platform rule as FullRecoveries: only the first pad checks the recovery
                // partition.
                switch (this._diagnosisPlatformApiHelper.PlatformId)
                {
                    case (int)Enums.OperatingSystem.XentryDiagnosisPad:
                        this._validRecoveryPartition ??= this._valueHelper.RecoveryPartitionIsValid();
                        break;

                    case (int)Enums.OperatingSystem.XentryDiagnosisPad2:
                    case (int)Enums.OperatingSystem.OpenShell:
                        this._validRecoveryPartition = null;
                        break;
                }

                return this._validRecoveryPartition;
            }

            private set => this._validRecoveryPartition = value;
        }

        public string WindowsVersion
        {
            get
            {
                // Unlike most platform switches, here the second pad is the one cleared to null on
                // every read. The first pad and Open Shell fetch the Windows version once, and
                // unknown ids return the cached value.
                switch (this._diagnosisPlatformApiHelper.PlatformId)
                {
                    case (int)Enums.OperatingSystem.XentryDiagnosisPad2:
                        this._windowsVersion = null;
                        break;

                    case (int)Enums.OperatingSystem.XentryDiagnosisPad:
                    case (int)Enums.OperatingSystem.OpenShell:
                        if (this._windowsVersion == null)
                        {
                            this._windowsVersion = this._valueHelper.GetWindowsVersion();
                        }

                        break;
                }

                return this._windowsVersion;
            }

            private set => this._windowsVersion = value;
        }

        public bool? Wiso
        {
            // Installation check, pad platforms only; Open Shell reports null.
            get => this._diagnosisPlatformApiHelper.PlatformId switch
            {
                (int)Enums.OperatingSystem.XentryDiagnosisPad => this._wiso ?? (this._wiso =
                                                                    this._valueHelper.WisIsInstalled()),
                (int)Enums.OperatingSystem.XentryDiagnosisPad2 => this._wiso ?? (this._wiso =
                                                                   this._valueHelper.WisIsInstalled()),

                (int)Enums.OperatingSystem.OpenShell => null,
                _                                    => this._wiso
            };

            private set => this._wiso = value;
        }

        public string XdRelease
        {
            // Release string from the platform helper, cached on all platforms.
            get => this._xdRelease ?? (this._xdRelease = this._diagnosisPlatformApiHelper.GetReleaseString());
            private set => this._xdRelease = value;
        }

        public DateTime? XdReleaseInstalledAt
        {
            // Release installation date, cached after the first non-null value.
            get => this._xdReleaseInstalledAt ?? (this._xdReleaseInstalledAt =
                                                      this._diagnosisPlatformApiHelper.GetReleaseInstallationDate());
            private set => this._xdReleaseInstalledAt = value;
        }

        public int? XentryLink
        {
            get
            {
                // In Minimal mode the link check is skipped and any cached result is dropped.
                // Because the mode is fixed at construction, a Minimal instance never runs the
                // check.
                if (this._dataAmountMode == DataAmountMode.Minimal)
                {
                    this._xentryLink = null;
                    return this._xentryLink;
                }

                // Other modes run the check once, passing the platform helper and the configured
                // application, and keep a non-null result.
                this._xentryLink ??= this._valueHelper.CheckXentryLink(
                    this._diagnosisPlatformApiHelper,
                    this._currentAppSettings.XentryApplication);

                return this._xentryLink;
            }

            private set => this._xentryLink = value;
        }

        public IEnumerable<ApplicationUsageHourlyData> XentryScopeNvhUsage
        {
            get
            {
                // XENTRY Scope NVH start list, fetched while the field is null.
                if (this._xentryScopeNvhUsage == null)
                {
                    this._xentryScopeNvhUsage = this._valueHelper.GetListOfXentryScopeNvhStarts();
                }

                return this._xentryScopeNvhUsage;
            }
            private set => this._xentryScopeNvhUsage = value;
        }

        public StartXentrySensorData XentryStartMode
        {
            // Reads the startup events from the event log once; a null result leads to another
            // read next time.
            get => this._xentryStartMode ??
                   (this._xentryStartMode = this._eventLogHelper.ReadXentryStartupEvents());
            private set => this._xentryStartMode = value;
        }

        public int Xus21CrashCount
        {
            get
            {
                // A Minimal instance reads the crash count from the device on every access and
                // publishes it to the shared store. Other modes take the store's count instead.
                // The field is overwritten each time, so nothing is cached.
                if (this._dataAmountMode == DataAmountMode.Minimal)
                {
                    this._xus21CrashCount = this._valueHelper.GetXus21CrashCount();
                    this._inMemoryStore.UpdateXus21CrashCount(this._xus21CrashCount);
                }
                else
                {
                    this._xus21CrashCount = this._inMemoryStore.Xus21CrashCount;
                }

                return this._xus21CrashCount;
            }

            private set => this._xus21CrashCount = value;
        }

        public string Xus21MetaStatus
        {
            get => this._xus21MetaStatus ?? (this._xus21MetaStatus = this._diagnosisPlatformApiHelper.GetXus21MetaStatus());
            private set => this._xus21MetaStatus = value;
        }

        public string Xus21Mode
        {
            // Each XUS21 state property requests the state information properties from the
            // platform helper on its own first read and picks one entry out of them; the six
            // properties do not share that request.
            get => this._xus21Mode ??
                   (this._xus21Mode = this._diagnosisPlatformApiHelper.GetXus21StateValue(
                       this._diagnosisPlatformApiHelper
                           .GetXusStateInformationProperties(""),
                       XusStateInformationProperty.LocalStateMode));

            private set => this._xus21Mode = value;
        }

        public string Xus21RdsId
        {
            // Picks the RDS system number entry from a fresh state information request.
            get => this._xus21RdsId ??
                   (this._xus21RdsId = this._diagnosisPlatformApiHelper.GetXus21StateValue(this._diagnosisPlatformApiHelper
                       .GetXusStateInformationProperties(""), XusStateInformationProperty.RdsStateSystemNumber));

            private set => this._xus21RdsId = value;
        }

        public string Xus21RdsState
        {
            // Picks the RDS state entry, cached after the first non-null value.
            get => this._xus21RdsState ?? (this._xus21RdsState = this._diagnosisPlatformApiHelper.GetXus21StateValue(this._diagnosisPlatformApiHelper
                       .GetXusStateInformationProperties(""), XusStateInformationProperty.RdsStateState));
            private set => this._xus21RdsState = value;
        }

        public string Xus21RdsVersion
        {
            // Picks the RDS XUS version entry.
            get => this._xus21RdsVersion ?? (this._xus21RdsVersion = this._diagnosisPlatformApiHelper.GetXus21StateValue(this._diagnosisPlatformApiHelper
                       .GetXusStateInformationProperties(""), XusStateInformationProperty.RdsStateXusVersion));

            private set => this._xus21RdsVersion = value;
        }

        public string Xus21State
        {
            // Picks the local state entry.
            get => this._xus21State ?? (this._xus21State = this._diagnosisPlatformApiHelper.GetXus21StateValue(this._diagnosisPlatformApiHelper
                       .GetXusStateInformationProperties(""), XusStateInformationProperty.LocalStateState));

            private set => this._xus21State = value;
        }

        public string Xus21UpstreamState
        {
            // Picks the overall upstream state entry.
            get => this._xus21UpstreamState ?? (this._xus21UpstreamState = this._diagnosisPlatformApiHelper.GetXus21StateValue(
                       this._diagnosisPlatformApiHelper
                           .GetXusStateInformationProperties(""), XusStateInformationProperty.UpstreamOverallState));

            private set => this._xus21UpstreamState = value;
        }

        public string Xus21Version
        {
            // Picks the local XUS version entry.
            get => this._xus21Version ??
                   (this._xus21Version = this._diagnosisPlatformApiHelper.GetXus21StateValue(
                       this._diagnosisPlatformApiHelper
                           .GetXusStateInformationProperties(""), XusStateInformationProperty.LocalStateXusVersion));

            private set => this._xus21Version = value;
        }

        public int? XusMode
        {
            // Update service mode from the platform helper, the same call the catalog and RDS
            // lookups make, cached here on its own.
            get => this._xusMode ??
                   (this._xusMode = this._diagnosisPlatformApiHelper.GetXentryUpdateServiceMode());
            private set => this._xusMode = value;
        }

        public int? XusServiceState
        {
            get
            {
                // Minimal mode never queries the service and returns null. Default mode queries
                // the state of the service named in the app settings once and caches it. A mode
                // matching neither case returns the field unchanged.
                switch (this._dataAmountMode)
                {
                    case DataAmountMode.Minimal:
                        this._xusServiceState = null;
                        break;

                    case DataAmountMode.Default:
                        this._xusServiceState ??= this._serviceControllerHelper.GetServiceState(
                            this._currentAppSettings.XentryUpdateServiceLightName);
                        break;
                }

                return this._xusServiceState;
            }

            private set => this._xusServiceState = value;
        }

        public Dictionary<string, string> AssemblyNameAndVersion
        {
            // Name-to-version map from the value helper, fetched once; callers share the same
            // dictionary instance.
            get => this._applicationVersion ?? (this._applicationVersion =
                                                    this._valueHelper.GetApplicationVersionInformation());
            private set => this._applicationVersion = value;
        }
    }
}
