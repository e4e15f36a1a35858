/*
 * Reads platform facts that feed sensor data: identifiers, versions, start key state, installed
 * add-ons and update service settings.
 */
using Evlelix.DiagnosisPlatform.Interfaces;
using MonitoringService.Enums;
using System;

namespace MonitoringService.Infrastructure
{
    public interface IDiagnosisPlatformApiHelper
    {
        int PlatformId { get; }

        bool CheckInstallationFolderAvailability();
        int CheckStartKeyValidation();
        string GetAppType();
        string GetCountry();
        string GetHardwareId();
        string GetImageVersion();
        string[] GetInstalledAddOns();
        int GetInstalledWindowsVersion();
        string GetLicenseHardwareId();
        string GetRecoveryVersion();
        DateTime? GetReleaseInstallationDate();
        string GetReleaseString();
        string GetSerialNumber();
        string GetStartKeyExpirationDate();
        string GetSystemId();
        /// <summary>
        /// The string address and the int mode from GetXentryUpdateServiceMode are the inputs that
        /// IValueHelper's flashware and retail ticket methods expect.
        /// </summary>
        string GetXentryUpdateServiceAddress();
        int GetXentryUpdateServiceMode();
        string GetXus21MetaStatus();
        string GetXus21StateValue(IXusStateInformation source, XusStateInformationProperty property);
        /// <summary>
        /// The dataDistributionType parameter defaults to an empty string. Pass the returned object
        /// to GetXus21StateValue to read single values from it.
        /// </summary>
        IXusStateInformation GetXusStateInformationProperties(string dataDistributionType = "");
        long InstalledAddOnDate();
    }
}
