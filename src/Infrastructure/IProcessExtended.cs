/*
 * Extends IProcess with the event-based output and error reading members of
 * System.Diagnostics.Process. Attach the DataReceived handlers before calling the Begin methods,
 * and call the Cancel methods to stop reading.
 */
using System.Diagnostics;
using SystemInterface.Diagnostics;

namespace MonitoringService.Infrastructure
{
    public interface IProcessExtended : IProcess
    {
        event DataReceivedEventHandler ErrorDataReceived;
        event DataReceivedEventHandler OutputDataReceived;

        SystemInterface.IO.IStreamReader StandardError { get; }

        void BeginErrorReadLine();
        void BeginOutputReadLine();
        void CancelErrorRead();
        void CancelOutputRead();
    }
}
