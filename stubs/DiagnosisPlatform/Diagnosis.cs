// Stand-in for the diagnosis device platform API: every call answers from standin.json.
namespace Evlelix.DiagnosisPlatform
{
    public class Diagnosis
    {
        public int CheckStartKeyValidityXD() => StandIn.Answer<int>(nameof(CheckStartKeyValidityXD));

        public long GetAllAddonsInstalledDate() => StandIn.Answer<long>(nameof(GetAllAddonsInstalledDate));

        public string GetAppIdXentry() => StandIn.Answer<string>(nameof(GetAppIdXentry));

        public long GetInstallationDate() => StandIn.Answer<long>(nameof(GetInstallationDate));

        public string[] GetInstalledAddOns() => StandIn.Answer<string[]>(nameof(GetInstalledAddOns));

        public DiagnosisReleaseInfo GetRelease() => StandIn.Answer<DiagnosisReleaseInfo>(nameof(GetRelease));

        public StartKeyProperties GetStartKeyProperties(string appId) => StandIn.Answer<StartKeyProperties>(nameof(GetStartKeyProperties));
    }

    public class DiagnosisReleaseInfo
    {
        public string ReleaseStringFull { get; set; }
    }

    public class StartKeyProperties
    {
        public string ExpirationDate { get; set; }
    }
}
