// Stand-in for the SystemInterface / SystemWrapper process wrappers: thin wrappers over
// System.Diagnostics, only the members that the service's process helper uses.
using System.Diagnostics;
using System.IO;

namespace SystemInterface.Diagnostics
{
    public interface IProcess
    {
        IProcessStartInfo StartInfo { get; set; }

        void Kill();

        bool Start();

        void WaitForExit();

        bool WaitForExit(int milliseconds);
    }

    public interface IProcessStartInfo
    {
        ProcessStartInfo ProcessStartInfoInstance { get; }
    }
}

namespace SystemInterface.IO
{
    public interface IStreamReader
    {
    }
}

namespace SystemWrapper.Diagnostics
{
    public class ProcessStartInfoWrap : SystemInterface.Diagnostics.IProcessStartInfo
    {
        public ProcessStartInfoWrap(ProcessStartInfo processStartInfo)
        {
            ProcessStartInfoInstance = processStartInfo;
        }

        public ProcessStartInfo ProcessStartInfoInstance { get; }
    }
}

namespace SystemWrapper.IO
{
    public class StreamReaderWrap : SystemInterface.IO.IStreamReader
    {
        public StreamReaderWrap(StreamReader streamReader)
        {
            StreamReaderInstance = streamReader;
        }

        public StreamReader StreamReaderInstance { get; }
    }
}
