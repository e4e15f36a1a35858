using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Logging;

using Evlelix.DiagnosisPlatform;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Interfaces;
using MonitoringService.Enums;

namespace MonitoringService.Infrastructure
{
    /// <summary>
    /// Class to wrap DPF API calls.
    /// Every platform call below is caught and logged with the exception message; most methods
    /// then return a fallback (empty string, null, -1 or -2) instead of throwing, so callers
    /// must treat those values as "unknown".
    /// </summary>
    public class DiagnosisPlatformApiHelper : IDiagnosisPlatformApiHelper
    {
        #region Fields

        private static readonly ILog Logger = LogManager.GetLogger(typeof(DiagnosisPlatformApiHelper));
        /// <summary>
        /// Upper bound for the blocking wait in GetXusStateInformationProperties; the XUS state
        /// download itself is not cancelled when this elapses.
        /// </summary>
        private const double BifXusStateTimeoutInSeconds = 2;

        private readonly Diagnosis _diagnosisApi;
        private readonly Network _networkApi;
        private readonly Platform _platformApi;

        /// <summary>
        /// One state per data distribution type; a type without a state is not fetched yet. Once a
        /// state object is stored it is returned for the life of this instance and never refreshed.
        /// </summary>
        private readonly ConcurrentDictionary<string, IXusStateInformation> _cachedXusStateInfo = new ConcurrentDictionary<string, IXusStateInformation>();
        /// <summary>
        /// -1 marks "not fetched"; a failed call leaves it at -1 so the next read retries the
        /// platform call.
        /// </summary>
        private int _cachedPlatformId = -1;
        /// <summary>
        /// Same sentinel scheme as _cachedPlatformId: -1 is both "not fetched" and the failure
        /// value, so a genuine mode of -1 from the API would be re-queried on every call.
        /// </summary>
        private int _cachedXusMode = -1;
        #endregion

        #region Constructors

        public DiagnosisPlatformApiHelper()
        {
            _diagnosisApi = new Diagnosis();
            _platformApi = new Platform();
            _networkApi = new Network();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Cached after the first successful read. Any negative value, including one returned by
        /// the API itself, causes another call on the next access.
        /// </summary>
        public int PlatformId
        {
            get
            {
                if (_cachedPlatformId < 0)
                {
                    try
                    {
                        _cachedPlatformId = _platformApi.GetPlatform();
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Error @ _platformApi.GetPlatform: " + e.Message);
                        _cachedPlatformId = -1;
                    }
                }
                return _cachedPlatformId;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Check installation folder availability
        /// </summary>
        /// <returns>True if installation folder exist</returns>
        public bool CheckInstallationFolderAvailability()
        {
            // Unlike the other wrappers, this one rethrows after logging, so callers must handle
            // the exception.
            try
            {
                return _platformApi.IsInstallDirAvailable();
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _platformApi.IsInstallDirAvailable:  " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns -1 when the platform call throws, which callers cannot distinguish from a -1
        /// returned by the API itself.
        /// </summary>
        public int CheckStartKeyValidation()
        {
            try
            {
                return _diagnosisApi.CheckStartKeyValidityXD();
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _diagnosisApi.CheckStartKeyValidityXD:  " + e.Message);
                return -1;
            }
        }

        /// <summary>
        /// Get variant
        /// </summary>
        /// <returns>System variant name</returns>
        public string GetAppType()
        {
            try
            {
                return _platformApi.GetAppType();
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _platformApi.GetAppType:  " + e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the ISO 3166-1 Alpha-2 country code.
        /// </summary>
        /// <returns>A two letter country code like DE</returns>
        public string GetCountry()
        {
            try
            {
                // A null country code from the API is mapped to an empty string, the same result
                // as a failed call.
                var countryCode = _platformApi.GetCountryISO();
                if (countryCode != null) return countryCode;
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _platformApi.GetCountryISO:  " + e.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// Get Hardware ID
        /// </summary>
        /// <returns>Hardware ID string</returns>
        public string GetHardwareId()
        {
            try
            {
                return _platformApi.GetHardwareId();
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _platformApi.GetHardwareId:  " + e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Get image version
        /// </summary>
        /// <returns>Image version string</returns>
        public string GetImageVersion()
        {
            try
            {
                return _platformApi.GetImageVersion();
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _platformApi.GetImageVersion:  " + e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Get installed add-on names
        /// </summary>
        /// <returns>Addon names in an array</returns>
        public string[] GetInstalledAddOns()
        {
            try
            {
                // Returns null, not an empty array, on failure, so callers must null-check before
                // iterating.
                return _diagnosisApi.GetInstalledAddOns();
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _diagnosisApi.GetInstalledAddOns:  " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Get the installed windows version.
        /// </summary>
        /// <returns>The version of the installed windows as an integer.</returns>
        public int GetInstalledWindowsVersion()
        {
            try
            {
                // -2 is used as the failure value here, not -1 as elsewhere in this class.
                return _platformApi.GetCurrentOS();
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Error @ _platformApi.GetCurrentOS:  {0}", e));
                return -2;
            }
        }

        /// <summary>
        /// Get license hardware ID
        /// </summary>
        /// <returns>License hardware ID string</returns>
        public string GetLicenseHardwareId()
        {
            try
            {
                return _platformApi.GetLicenseHardwareId();
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _platformApi.GetLicenseHardwareId:  " + e.Message);
                return string.Empty;
            }

        }

        /// <summary>
        /// Get recovery version
        /// </summary>
        /// <returns>Recovery version string</returns>
        public string GetRecoveryVersion()
        {
            try
            {
                return _platformApi.GetRecoveryVersion();
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _platformApi.GetRecoveryVersion:  " + e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Get release installation date
        /// </summary>
        /// <returns>release installation date</returns>
        public DateTime? GetReleaseInstallationDate()
        {
            try
            {
                // The API value is taken as Unix seconds and converted to local time, e.g. 0
                // becomes 1970-01-01 00:00 UTC shifted to the machine's zone. An out-of-range
                // value throws inside FromUnixTimeSeconds and yields null.
                return DateTimeOffset.FromUnixTimeSeconds(_diagnosisApi.GetInstallationDate()).LocalDateTime;
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _platformApi.GetReleaseInstallationDate:  " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Get release string full
        /// </summary>
        /// <returns>Release string full</returns>
        public string GetReleaseString()
        {
            // Stays null when either catch runs, which makes the method return an empty string.
            DiagnosisReleaseInfo releaseInfo = null;
            try
            {
                releaseInfo = _diagnosisApi.GetRelease();
            }
            catch (DiagnosisReleaseInfoException exc)
            {
                Logger.Error("Error @ _diagnosisApi.GetRelease:  " + exc.Message);
                Logger.Error(exc.Message);
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _diagnosisApi.GetRelease:  " + e.Message);
            }

            if (releaseInfo != null)
            {
                return releaseInfo.ReleaseStringFull;
            }

            return string.Empty;
        }

        /// <summary>
        /// Get vehicle factory number (serial number)
        /// </summary>
        /// <returns>serial number string</returns>
        public string GetSerialNumber()
        {
            var serialNo = string.Empty;
            try
            {

                serialNo = _platformApi.GetSystemSerialNo();
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _platformApi.GetSystemSerialNo:  " + e.Message);
            }

            return serialNo;
        }

        /// <summary>
        /// Get the expiration date of the start key.
        /// </summary>
        /// <returns>The expiration date as a string.</returns>
        public string GetStartKeyExpirationDate()
        {
            try
            {
                // Both calls share one catch, so a failure in either yields an empty string; a
                // null start-key object also ends up there through the NullReferenceException.
                var appid = _diagnosisApi.GetAppIdXentry();
                var sk = _diagnosisApi.GetStartKeyProperties(appid);
                return sk.ExpirationDate;
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _diagnosisApi.GetAppIdXentry or @ _diagnosisApi.GetStartKeyProperties:  " +
                             e.Message);
                return "";
            }
        }

        /// <summary>
        /// Get system ID
        /// </summary>
        /// <returns>systemId string</returns>
        public string GetSystemId()
        {
            var systemId = string.Empty;
            try
            {
                systemId = _platformApi.GetSystemId();
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _platformApi.GetSystemId:  " + e.Message);
            }

            return systemId;
        }

        /// <summary>
        /// Gets the service address of the xentry update service.
        /// </summary>
        /// <returns>Host (IP) of the xentry update service.</returns>
        public string GetXentryUpdateServiceAddress()
        {
            var serviceAddress = string.Empty;

            try
            {
                // A null address from the API is normalised to an empty string, the same as a
                // failed call.
                serviceAddress = _networkApi.GetXentryUpdateServiceIp() ?? string.Empty;
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _networkApi.GetXentryUpdateServiceAddress:  " + e.Message);
            }
            return serviceAddress;
        }

        /// <summary>
        /// Gets xentry update service mode.
        /// </summary>
        /// <returns> mode </returns>
        public int GetXentryUpdateServiceMode()
        {
            // Only -1 triggers a call, so other negative values returned by the API are cached
            // permanently.
            if (_cachedXusMode == -1)
            {
                try
                {
                    _cachedXusMode = _networkApi.GetXentryUpdateServiceMode();
                }
                catch (Exception e)
                {
                    Logger.Error("Error @ _networkApi.GetXentryUpdateServiceMode:  " + e.Message);
                    _cachedXusMode = -1;
                }
            }

            return _cachedXusMode;
        }

        /// <summary>
        /// Gets XUS 21 MetaStatus.
        /// </summary>
        public string GetXus21MetaStatus()
        {
            var metaStatusInfo = new List<string>();

            // Uses the cached state of the default data distribution type if present.
            var xusStateInfo = GetXusStateInformationProperties("");
            if (xusStateInfo == null)
            {
                return string.Empty;
            }

            //Get the meta status information from the local state
            foreach (var metaInformation in xusStateInfo.LocalState.MetaStatus)
            {
                metaStatusInfo.Add(String.Format("[{0}]:[{1}]", metaInformation.DataDistributionType,
                    metaInformation.CatalogVersion));
            }

            return string.Join(";", metaStatusInfo);
        }

        /// <summary>
        /// Gets XUS 21 State Information values.
        /// </summary>
        public string GetXus21StateValue(IXusStateInformation source, XusStateInformationProperty property)
        {
            var result = string.Empty;

            try
            {
                // A null source yields an empty string, while an unhandled property yields "-" and
                // an exception while reading yields empty string as well.
                if (source == null) return result;
                switch (property)
                {
                    case XusStateInformationProperty.LocalStateMode:
                        // "G" formats the enum by its name, or by its number when the value has no
                        // defined name.
                        result = source.LocalState.Mode.ToString("G");
                        break;
                    case XusStateInformationProperty.LocalStateState:
                        result = source.LocalState.State.ToString();
                        break;
                    case XusStateInformationProperty.LocalStateXusVersion:
                        result = source.LocalState.XusVersion;
                        break;
                    case XusStateInformationProperty.RdsStateState:
                        result = source.RdsState.State.ToString();
                        break;
                    case XusStateInformationProperty.RdsStateSystemNumber:
                        result = source.RdsState.SystemNumber;
                        break;
                    case XusStateInformationProperty.RdsStateXusVersion:
                        result = source.RdsState.XusVersion;
                        break;
                    case XusStateInformationProperty.UpstreamOverallState:
                        result = source.UpstreamOverallState.ToString();
                        break;

                    default:
                        Logger.Error("Error @ GetXus21StateValue");
                        Logger.Error(string.Format(
                            "Unknown property name given for xus state information query: '{0}'.",
                            property));
                        result = "-";
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.Error("Error @ GetXus21StateValue: Unexpected exception while getting a property from IXusStateInformation source.", e);
            }

            return result;
        }

        /// <summary>
        /// Get the XUS 21 state.
        /// </summary>
        /// <param name="dataDistributionType"></param>
        /// <returns></returns>
        public IXusStateInformation GetXusStateInformationProperties(string dataDistributionType = "")
        {
            // The check and the assignment inside the task are not synchronized, so concurrent
            // callers can start several downloads.
            if (!_cachedXusStateInfo.TryGetValue(dataDistributionType, out var cachedXusStateInfo) || cachedXusStateInfo == null)
            {
                //Get Xus State Information properties (Including local and rds state information)
                //Due to an long running/unexpected wait with a timeout exception call the state information asynchronous
                var task = Task.Run(async () =>
                {
                    try
                    {
                        var xusStateInfo = await DownloadFactory
                            .CreateInstance(dataDistributionType)
                            .GetXusState();
                        // Written from the background task; if this happens after the timeout, the
                        // current call still returns null but later calls see the value.
                        _cachedXusStateInfo[dataDistributionType] = xusStateInfo;
                    }
                    catch (TaskCanceledException)
                    {
                        Logger.Error("Error @ GetXusStateInformationProperties: Could not retrieve XUS 21 state data for ddt '" +
                            dataDistributionType + "'. The task was canceled.");
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Error @ GetXusStateInformationProperties: Could not retrieve XUS 21 state data for ddt '" +
                            dataDistributionType + "'. An unexpected exception was thrown.", e);
                    }
                });
                try
                {
                    //Wait for maximum 2 seconds to get the xus state information 
                    if (!task.Wait(TimeSpan.FromSeconds(BifXusStateTimeoutInSeconds)))
                    {
                        Logger.Error(String.Format("Error @ GetXusStateInformationProperties: Could not retrieve XUS 21 state data for ddt '{0}'. The timeout interval of {1} seconds elapsed.",
                            dataDistributionType, BifXusStateTimeoutInSeconds));
                    }
                }
                catch (OperationCanceledException e)
                {
                    Logger.Error("Error @ GetXusStateInformationProperties: Could not retrieve XUS 21 state data for ddt '" +
                        dataDistributionType + "'.");
                    Logger.Warn(
                        string.Format("{0}: The wait has been canceled. Task status: {1:G}", e.GetType().Name, task.Status));
                }
                catch (Exception e)
                {
                    Logger.Error("Error @ GetXusStateInformationProperties: Could not retrieve XUS 21 state data for ddt '" +
                                 dataDistributionType + "'.");
                    Logger.Warn("An unexpected exception was thrown", e);
                }
            }

            return _cachedXusStateInfo.TryGetValue(dataDistributionType, out cachedXusStateInfo) ? cachedXusStateInfo : null;
        }

        /// <summary>
        /// To get the addons installed date
        /// </summary> <returns>Installed date of the addons</returns>
        public long InstalledAddOnDate()
        {
            try
            {
                // -1 is the failure value; a real -1 from the API cannot be told apart from it.
                return _diagnosisApi.GetAllAddonsInstalledDate();
            }
            catch (Exception e)
            {
                Logger.Error("Error @ _diagnosisApi.GetAllAddonsInstalledDate:  " + e.Message);
                return -1;
            }
        }
        #endregion
    }
}
