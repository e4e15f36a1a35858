// Stand-in for the diagnosis device platform's network API: every call answers from standin.json.
namespace Evlelix.DiagnosisPlatform
{
    public class Network
    {
        public Proxy.ProxyConfiguration GetCurrentDesktopUserProxyConfiguration() =>
            StandIn.Answer<Proxy.ProxyConfiguration>(nameof(GetCurrentDesktopUserProxyConfiguration));

        public NetworkInterface.NetworkInterface[] GetNetworkInterfaces() =>
            StandIn.Answer<NetworkInterface.NetworkInterface[]>(nameof(GetNetworkInterfaces));

        public Proxy.Proxy GetProxy(string url) => StandIn.Answer<Proxy.Proxy>(nameof(GetProxy));

        public string GetXentryUpdateServiceIp() => StandIn.Answer<string>(nameof(GetXentryUpdateServiceIp));

        public int GetXentryUpdateServiceMode() => StandIn.Answer<int>(nameof(GetXentryUpdateServiceMode));
    }
}

namespace Evlelix.DiagnosisPlatform.Proxy
{
    public class Proxy
    {
        public string Address { get; set; }

        public string Password { get; set; }

        public int Port { get; set; }

        public string UserName { get; set; }
    }

    public class ProxyConfiguration
    {
        public string BypassList { get; set; }

        public Proxy Proxy { get; set; }

        public bool ProxyEnabled { get; set; }
    }
}

namespace Evlelix.DiagnosisPlatform.NetworkInterface
{
    public class NetworkInterface
    {
        public string Description { get; set; }

        public string HardwareId { get; set; }
    }
}
