// Stand-in for the diagnosis device platform's exception types, which the callers catch.
using System;

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    public class DiagnosisReleaseInfoException : Exception { }

    public class NetworkCoreException : Exception { }

    public class NetworkApplicationServerException : NetworkCoreException { }

    public class NetworkConnectivityException : NetworkCoreException { }

    public class NetworkNotSupportedException : NetworkCoreException { }

    public class NetworkPlatformException : NetworkCoreException { }

    public class NetworkProxyConfigException : NetworkCoreException { }

    public class NetworkRegistryException : NetworkCoreException { }

    public class NetworkSettingsException : NetworkCoreException { }

    public class NetworkSetupApiException : NetworkCoreException { }

    public class NetworkWlanApiException : NetworkCoreException { }
}
