/*
 * Reports proxy settings and a hardware id found by network interface description, and resolves
 * the IWebProxy for a URL.
 */
using System;
using System.Net;

namespace MonitoringService.Infrastructure
{
    public interface INetworkHelper
    {
        IWebProxy GetCurrentWebProxy(string url);
        string GetHardwareIdFromNetworkInterface(string networkInterfaceDescription);
        Uri GetProxyAddress();
        string GetProxyBypassList();
    }
}
