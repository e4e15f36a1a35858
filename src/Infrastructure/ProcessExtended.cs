/*
 * Adapts a Process to IProcessExtended so code can drive processes through an interface. Events
 * and methods forward straight to one inner Process created with the wrapper. StartInfo keeps the
 * interface object and hands its underlying ProcessStartInfo to the inner Process.
 */
using System.Diagnostics;
using SystemInterface.Diagnostics;
using SystemInterface.IO;
using SystemWrapper.IO;

namespace MonitoringService.Infrastructure
{
    /// <summary>
    /// Wraps a System.Diagnostics.Process behind IProcessExtended.
    /// </summary>
    public class ProcessExtended : IProcessExtended
    {
        /// <summary>
        /// The inner Process is never replaced, so every handler added through the events stays on
        /// this same instance.
        /// </summary>
        private readonly Process _process = new Process();
        private IProcessStartInfo _startInfo;

        public event DataReceivedEventHandler ErrorDataReceived
        {
            add => _process.ErrorDataReceived += value;
            remove => _process.ErrorDataReceived -= value;
        }

        public event DataReceivedEventHandler OutputDataReceived
        {
            add => _process.OutputDataReceived += value;
            remove => _process.OutputDataReceived -= value;
        }

        /// <summary>
        /// Each read wraps the current StandardError in a new StreamReaderWrap.
        /// </summary>
        public IStreamReader StandardError => new StreamReaderWrap(_process.StandardError);

        public IProcessStartInfo StartInfo
        {
            get => _startInfo;
            set
            {
                _startInfo = value;
                // A null value throws here, because its ProcessStartInfoInstance is read at once,
                // after _startInfo was already assigned.
                _process.StartInfo = value.ProcessStartInfoInstance;
            }
        }

        public void BeginErrorReadLine() => _process.BeginErrorReadLine();

        public void BeginOutputReadLine() => _process.BeginOutputReadLine();

        public void CancelErrorRead() => _process.CancelErrorRead();

        public void CancelOutputRead() => _process.CancelOutputRead();

        public void Kill() => _process.Kill();

        public bool Start() => _process.Start();

        public void WaitForExit() => _process.WaitForExit();

        /// <summary>
        /// Returns false if the process is still running after the given number of milliseconds.
        /// </summary>
        public bool WaitForExit(int milliseconds) => _process.WaitForExit(milliseconds);
    }
}
