// Stand-in for the diagnosis device platform's update service state: answers from standin.json.
using System.Collections.Generic;
using System.Threading.Tasks;
using Evlelix.DiagnosisPlatform.Interfaces;

namespace Evlelix.DiagnosisPlatform
{
    public class DownloadFactory
    {
        public static DownloadFactory CreateInstance(string dataDistributionType) => new DownloadFactory();

        public Task<IXusStateInformation> GetXusState() =>
            Task.FromResult<IXusStateInformation>(StandIn.Answer<XusStateInformation>(nameof(GetXusState)));
    }

    public enum XusMode
    {
        Unknown,
        OnPremise,
        Hybrid
    }

    public class XusStateInformation : IXusStateInformation
    {
        public XusLocalState LocalState { get; set; }

        public XusRdsState RdsState { get; set; }

        public string UpstreamOverallState { get; set; }
    }

    public class XusLocalState
    {
        public List<XusMetaStatus> MetaStatus { get; set; }

        public XusMode Mode { get; set; }

        public string State { get; set; }

        public string XusVersion { get; set; }
    }

    public class XusMetaStatus
    {
        public string CatalogVersion { get; set; }

        public string DataDistributionType { get; set; }
    }

    public class XusRdsState
    {
        public string State { get; set; }

        public string SystemNumber { get; set; }

        public string XusVersion { get; set; }
    }
}

namespace Evlelix.DiagnosisPlatform.Interfaces
{
    public interface IXusStateInformation
    {
        XusLocalState LocalState { get; }

        XusRdsState RdsState { get; }

        string UpstreamOverallState { get; }
    }
}
