/*
 * Turns platform network calls into values a download client can use directly: a WebProxy for a
 * URL, the proxy address and bypass list of the current desktop user's proxy configuration, and
 * the hardware ID of a network interface. All calls go through one static Network instance shared
 * by every NetworkHelper. The proxy configuration is fetched on first use and then kept on the
 * instance. Most platform failures are logged through LogDetailedExceptionMessage and turned into
 * null or an empty WebProxy; the hardware ID lookup instead wraps them in a
 * NetworkHelperException.
 */
using System;
using System.Net;
using Common.Logging;
using Evlelix.DiagnosisPlatform;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.NetworkInterface;
using Evlelix.DiagnosisPlatform.Proxy;
using MonitoringService.Exceptions;

namespace MonitoringService.Infrastructure
{
    /// <summary>
    /// Class to wrap DPF API calls in order to get network related stuff.
    /// </summary>
    public class NetworkHelper : INetworkHelper
    {
        #region Fields

        private static readonly ILog Logger = LogManager.GetLogger(typeof(NetworkHelper));
        /// <summary>
        /// Static and public, so every NetworkHelper instance and any outside caller share this
        /// single platform object.
        /// </summary>
        public static readonly Network Network = new Network();
        /// <summary>
        /// Backing field for CurrentProxyConfiguration; null means "not fetched yet or last fetch
        /// failed", so the next read calls the platform again.
        /// </summary>
        private ProxyConfiguration _currentProxyConfiguration;

        #endregion

        #region Properties

        private ProxyConfiguration CurrentProxyConfiguration
        {
            get
            {
                try
                {
                    // Once a configuration has been stored it is reused for the life of this
                    // instance, so later changes to the user's proxy settings are not picked up.
                    if (this._currentProxyConfiguration == null)
                    {
                        this._currentProxyConfiguration = Network.GetCurrentDesktopUserProxyConfiguration();
                    }
                }
                catch (Exception e)
                {
                    this.LogDetailedExceptionMessage(e, "GetCurrentDesktopUserProxyConfiguration()", string.Empty);
                    // Resetting to null on failure makes the next access retry the platform call
                    // instead of keeping a broken value.
                    this._currentProxyConfiguration = null;
                }

                return this._currentProxyConfiguration;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a webproxy object for a specific webpage url.
        /// </summary>
        /// <param name="url">The new download url which should be checked.</param>
        /// <returns>The WebProxy object which should be used for connecting to a certain webpage.</returns>
        public IWebProxy GetCurrentWebProxy(string url)
        {
            Proxy proxy;
            try
            {
                // GetProxyFromApi logs and rethrows platform errors; catching them here lets every
                // failure end in the empty-proxy branch below.
                proxy = this.GetProxyFromApi(url);
            }
            catch (Exception)
            {
                proxy = null;
            }
            // An empty address covers both an unset platform proxy and the blank Proxy that
            // GetProxyFromApi builds when the API returns null. A port of 0 passes this check;
            // only negative ports are rejected.
            if (proxy == null || string.IsNullOrEmpty(proxy.Address) || proxy.Port < 0)
            {
                Logger.Warn("Returning empty WebProxy.");
                // A WebProxy with no address, so callers always get a non-null object and can pass
                // it to a request without checking.
                return new WebProxy();
            }

            try
            {
                return new WebProxy(proxy.Address, proxy.Port)
                {
                    Credentials = new NetworkCredential(proxy.UserName, proxy.Password)
                };
            }
            catch (UriFormatException uriFormatException)
            {
                Logger.Error(
                    string.Format(
                        "Network API Wrapper threw an exception during creating a WebProxy with '{0}:{1}'.",
                        proxy.Address,
                        proxy.Port), uriFormatException);

                return new WebProxy();
            }
        }

        /// <summary>
        /// Gets the hardware ID of an network interface by its description.
        /// </summary>
        /// <param name="networkInterfaceDescription">The description of the network interface to return the
        /// corresponding hardware ID.</param>
        /// <returns>The hardware ID of the network interface for the given description.</returns>
        /// <exception cref="NetworkHelperException">Thrown when some problems occur.</exception>
        public string GetHardwareIdFromNetworkInterface(string networkInterfaceDescription)
        {
            try
            {
                // Interfaces are listed fresh on every call; nothing here is cached.
                NetworkInterface[] networkInterfaces = Network.GetNetworkInterfaces();
                if (networkInterfaces != null)
                {
                    foreach (NetworkInterface networkInterface in networkInterfaces)
                    {
                        // Exact, case-sensitive match on the description; the first matching
                        // interface wins. An interface with a null description throws here, which
                        // ends up as a NetworkHelperException.
                        if (networkInterface.Description.Equals(networkInterfaceDescription))
                        {
                            Logger.Info("Returning hardware id '" + networkInterface.HardwareId +
                                               "' for network interface '" + networkInterfaceDescription + "'.");

                            return networkInterface.HardwareId;
                        }
                    }
                }

                // Null covers both "the platform returned no list" and "no interface has this
                // description"; callers must check for it.
                return null;
            }
            catch (Exception e)
            {
                this.LogDetailedExceptionMessage(e, "GetNetworkInterfaces or networkInterface.HardwareId", networkInterfaceDescription);

                // The original exception is kept as the inner exception, so callers catching
                // NetworkHelperException still see the platform error.
                throw new NetworkHelperException("Error while getting hardware id for " + networkInterfaceDescription +
                                                     " from DPAPI.", e);
            }
        }

        /// <summary>
        /// Get Xentry proxy address.
        /// </summary>
        /// <returns>Uri that represents current proxy address</returns>
        public Uri GetProxyAddress()
        {
            var currentProxyConfiguration = this.CurrentProxyConfiguration;
            // A disabled proxy is reported the same way as a missing configuration, so callers
            // cannot tell the two apart from the null result.
            if (currentProxyConfiguration == null || !currentProxyConfiguration.ProxyEnabled)
            {
                return null;
            }

            try
            {
                // UriBuilder defaults to the http scheme. A port of -1 means "default port", while
                // a port below -1 or above 65535 throws and is turned into null below.
                var uriBuilder = new UriBuilder
                {
                    Host = this.CurrentProxyConfiguration.Proxy.Address,
                    Port = this.CurrentProxyConfiguration.Proxy.Port
                };
                return uriBuilder.Uri;
            }
            catch (Exception e)
            {
                this.LogDetailedExceptionMessage(e, "Access property 'Proxy.Address'/'Proxy.Port' from current proxy configuration", string.Empty);
                return null;
            }

        }

        /// <summary>
        /// Get Xentry proxy bpassList.
        /// </summary>
        /// <returns>A string with the bypass hosts or null</returns>
        public string GetProxyBypassList()
        {
            var currentProxyConfiguration = this.CurrentProxyConfiguration;
            if (currentProxyConfiguration == null || !currentProxyConfiguration.ProxyEnabled)
            {
                return null;
            }

            try
            {
                // A list that is empty or only whitespace is reported as null, so callers only
                // need one check for "no bypass hosts".
                return string.IsNullOrWhiteSpace(this.CurrentProxyConfiguration.BypassList) ? null : this.CurrentProxyConfiguration.BypassList;
            }
            catch (Exception e)
            {
                this.LogDetailedExceptionMessage(e, "Access property 'BypassList' from current proxy configuration", string.Empty);
                return null;
            }
        }

        #endregion

        #region Private Methods

        private Proxy GetProxyFromApi(string url)
        {
            try
            {
                // The URL is passed through so the platform can pick the proxy for that specific
                // target.
                var proxy = Network.GetProxy(url);

                Logger.Debug("Network API 'GetProxy' returned '" + proxy + "'");

                Proxy proxyCopy;
                if (proxy != null)
                {
                    // Copies the four fields into a new Proxy so the object handed back is
                    // separate from the one the API returned.
                    proxyCopy = new Proxy
                    {
                        Address = proxy.Address,
                        Password = proxy.Password,
                        Port = proxy.Port,
                        UserName = proxy.UserName
                    };
                }
                else
                {
                    // A blank Proxy instead of null; GetCurrentWebProxy then rejects it because
                    // its address is empty.
                    proxyCopy = new Proxy();
                }

                Logger.Debug("Received proxy for url '" + url + "':" + Environment.NewLine + "'" + proxyCopy + "'");

                return proxyCopy;
            }
            catch (Exception e)
            {
                this.LogDetailedExceptionMessage(e, "GetProxy" , url);
                // Rethrows after logging so the caller decides the fallback; GetCurrentWebProxy
                // turns it into an empty WebProxy.
                throw;
            }
        }

        /// <summary>
        /// Logs a detailed exception message.
        /// </summary>
        /// <param name="exception">The exception to log.</param>
        /// <param name="callerName">The name of the method which is calling the Network API.</param>
        /// <param name="parameter">The parameter of the method which is calling the Network API.</param>
        private void LogDetailedExceptionMessage(Exception exception, string callerName, string parameter)
        {
            var parameterText = string.IsNullOrEmpty(parameter) ? string.Empty : "with parameter '" + parameter + "'";

            // Cases are tested top to bottom and the first matching type wins, so a new, more
            // specific exception type has to be placed above any case for its base type.
            switch (exception)
            {
                // In this case and the ten that follow, only a short cause is logged at Error
                // level; the stack trace goes to the Trace level, so it shows up only when tracing
                // is enabled.
                case NullReferenceException nullReferenceException:
                    Logger.Error("In Network API '" + callerName + "' " + parameterText + " an error occurred, because the instance is not set.");
                    Logger.Trace("StackTrace:" + Environment.NewLine + nullReferenceException.StackTrace);
                    break;

                case NetworkConnectivityException connectivityException:
                    Logger.Error("In Network API '" + callerName + "' " + parameterText + " an error occurred, because a network connectivity issue exists.");
                    Logger.Trace("StackTrace:" + Environment.NewLine + connectivityException.StackTrace);
                    break;

                case NetworkNotSupportedException notSupportedException:
                    Logger.Error("In Network API '" + callerName + "' " + parameterText + " an error occurred, because a method was called that is not support on the current machine.");
                    Logger.Trace("StackTrace:" + Environment.NewLine + notSupportedException.StackTrace);
                    break;

                case NetworkWlanApiException wlanApiException:
                    Logger.Error("In Network API '" + callerName + "' " + parameterText + " an error occurred during using the WlanApi.dll.");
                    Logger.Trace("StackTrace:" + Environment.NewLine + wlanApiException.StackTrace);
                    break;

                case NetworkApplicationServerException appServerException:
                    Logger.Error("In Network API '" + callerName + "' " + parameterText + " an error occurred during an interaction with an application server.");
                    Logger.Trace("StackTrace:" + Environment.NewLine + appServerException.StackTrace);
                    break;

                case NetworkSettingsException settingsException:
                    Logger.Error("In Network API '" + callerName + "' " + parameterText + " an error occurred during writing or reading the settings file.");
                    Logger.Trace("StackTrace:" + Environment.NewLine + settingsException.StackTrace);
                    break;

                case NetworkRegistryException registryException:
                    Logger.Error("In Network API '" + callerName + "' " + parameterText + " an error occurred during reading the Windows Registry.");
                    Logger.Trace("StackTrace:" + Environment.NewLine + registryException.StackTrace);
                    break;

                case NetworkSetupApiException setupApiException:
                    Logger.Error("In Network API '" + callerName + "' " + parameterText + " an error occurred during using the SetupApi.dll.");
                    Logger.Trace("StackTrace:" + Environment.NewLine + setupApiException.StackTrace);
                    break;

                case NetworkProxyConfigException proxyConfigException:
                    Logger.Error("In Network API '" + callerName + "' " + parameterText + " an error occurred during reading or writing the proxy settings.");
                    Logger.Trace("StackTrace:" + Environment.NewLine + proxyConfigException.StackTrace);
                    break;

                case NetworkPlatformException platformException:
                    Logger.Error("In Network API '" + callerName + "' " + parameterText + " an error occurred, because a method was called on the wrong platform.");
                    Logger.Trace("StackTrace:" + Environment.NewLine + platformException.StackTrace);
                    break;

                case NetworkCoreException coreException:
                    Logger.Error("In Network API '" + callerName + "' " + parameterText + " an error occurred.");
                    Logger.Trace("StackTrace:" + Environment.NewLine + coreException.StackTrace);
                    break;

                // Any other exception type is passed whole to the logger, so its message and stack
                // trace are logged at Error level.
                default:
                    Logger.Error("Network API '" + callerName + "' " + parameterText + " threw an exception.", exception);
                    break;
            }
        }
        #endregion
    }
}
