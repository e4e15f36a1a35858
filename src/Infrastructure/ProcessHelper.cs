using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Logging;
using SystemInterface.Diagnostics;

namespace MonitoringService.Infrastructure
{
    /// <summary>
    /// Runs a process to its end and collects what it writes to standard output.
    /// </summary>
    public class ProcessHelper : IProcessHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ProcessHelper));
        private readonly IProcessExtended _process;

        public ProcessHelper(IProcessExtended process)
        {
            _process = process;
        }

        /// <summary>
        /// The timeout is given in seconds; a process still running then is killed. False when the
        /// process could not be started, ran too long or answered with one of the fault responses.
        /// </summary>
        public bool RunProcess(IProcessStartInfo startInfo, int timeout, IEnumerable<string> faultProcessResponses, out string output)
        {
            var outputBuilder = new StringBuilder();
            output = string.Empty;

            try
            {
                _process.StartInfo = startInfo;
                _process.OutputDataReceived += (sender, e) =>
                {
                    if (e.Data != null)
                    {
                        lock (outputBuilder)
                        {
                            outputBuilder.AppendLine(e.Data);
                        }
                    }
                };
                _process.ErrorDataReceived += (sender, e) =>
                {
                    if (!string.IsNullOrWhiteSpace(e.Data))
                    {
                        Logger.Warn("Process error output: " + e.Data);
                    }
                };

                if (!_process.Start())
                {
                    Logger.Warn("Process could not be started.");
                    return false;
                }

                _process.BeginOutputReadLine();
                _process.BeginErrorReadLine();

                if (!_process.WaitForExit(timeout * 1000))
                {
                    Logger.Warn($"Process did not end within {timeout} seconds and will be killed.");
                    _process.Kill();
                    return false;
                }

                // Waits until the redirected output has been read to its end.
                _process.WaitForExit();
            }
            catch (Exception e)
            {
                Logger.Error("Error while running process.", e);
                return false;
            }
            finally
            {
                lock (outputBuilder)
                {
                    output = outputBuilder.ToString();
                }
            }

            return !faultProcessResponses.Any(output.Contains);
        }
    }
}
