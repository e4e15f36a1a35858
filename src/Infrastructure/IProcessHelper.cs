using SystemInterface.Diagnostics;
using System.Collections.Generic;

namespace MonitoringService.Infrastructure
{
    /// <summary>
    /// The output parameter returns the captured text for callers to inspect.
    /// </summary>
    public interface IProcessHelper
    {
        /// <summary>
        /// Starts a given process and waits for given timeout
        /// </summary>
        /// <returns>Returns true, if the process could be started</returns>
        bool RunProcess(
            IProcessStartInfo startInfo,
            int timeout,
            IEnumerable<string> faultProcessResponses,
            out string output);
    }
}
