/*
 * Builds HttpClient instances bound to one base URL, each using the proxy that INetworkHelper
 * reports for that URL.
 */
using System.Net.Http;
using MonitoringService.Infrastructure;

namespace MonitoringService.Factories
{
    public class HttpClientFactory
    {
        public HttpClientFactory(INetworkHelper networkHelperInstance, string baseUrl)
        {
            _networkHelperInstance = networkHelperInstance;
            _baseUrl = baseUrl;
        }

        /// <summary>
        /// Returns a network-specific pre-configured http client with the base URL already set.
        /// </summary>
        public HttpClient Create()
        {
            // The proxy is looked up on every Create call, so a change in network setup affects
            // only clients created afterwards.
            return new HttpClient(new HttpClientHandler
            {
                Proxy = _networkHelperInstance.GetCurrentWebProxy(_baseUrl)
            }, false)
            {
                // A base URL that is not an absolute URI makes the Uri constructor throw here.
                BaseAddress = new System.Uri(_baseUrl)
            };
        }

        private readonly INetworkHelper _networkHelperInstance;
        private readonly string _baseUrl;
    }
}
