// Stand-in for the diagnosis device platform API: every call answers from standin.json.
namespace Evlelix.DiagnosisPlatform
{
    public class Platform
    {
        public string GetAppType() => StandIn.Answer<string>(nameof(GetAppType));

        public string GetCountryISO() => StandIn.Answer<string>(nameof(GetCountryISO));

        public int GetCurrentOS() => StandIn.Answer<int>(nameof(GetCurrentOS));

        public string GetHardwareId() => StandIn.Answer<string>(nameof(GetHardwareId));

        public string GetImageVersion() => StandIn.Answer<string>(nameof(GetImageVersion));

        public string GetLicenseHardwareId() => StandIn.Answer<string>(nameof(GetLicenseHardwareId));

        public int GetPlatform() => StandIn.Answer<int>(nameof(GetPlatform));

        public string GetRecoveryVersion() => StandIn.Answer<string>(nameof(GetRecoveryVersion));

        public string GetSystemId() => StandIn.Answer<string>(nameof(GetSystemId));

        public string GetSystemSerialNo() => StandIn.Answer<string>(nameof(GetSystemSerialNo));

        public bool IsInstallDirAvailable() => StandIn.Answer<bool>(nameof(IsInstallDirAvailable));
    }
}
