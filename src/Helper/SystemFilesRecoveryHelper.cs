/*
 * Loads the system file recovery counters once and hands the same SystemFileRecoveriesFile to
 * every caller. The first call reads and maps the counter file through a loader and mapper; when
 * the file is absent, it stores an object built with -1 for each argument and logs a warning.
 * Later calls return the stored object.
 */
using System.IO;
using System.Reflection;
using Common.Logging;
using MonitoringService.DataTransferObjects.Loader;
using MonitoringService.DataTransferObjects.Mapper;
using MonitoringService.Entities;
using MonitoringService.Infrastructure;

namespace MonitoringService.Helper
{
    public static class SystemFilesRecoveryHelper
    {
        private static readonly object GetSync = new object();

        private static SystemFileRecoveriesFile _systemFileRecoveriesFile;

        private static readonly ILog Logger = LogManager.GetLogger(typeof(SystemFilesRecoveryHelper));

        public static SystemFileRecoveriesFile SystemFileRecoveriesFile(string recoveryCounterFile, string recoveryCounterFileTempFile, FileOperationHelper fileOperationHelper)
        {
            // The lock ensures concurrent first calls load only once; paths passed on later calls
            // are ignored, and a file created after a missing-file call is never read.
            lock (GetSync)
            {
                if (_systemFileRecoveriesFile == null)
                {
                    if (File.Exists(recoveryCounterFile))
                    {
                        var loader = new RecoverSystemFilesCounterLoader(recoveryCounterFile, recoveryCounterFileTempFile, fileOperationHelper);
                        var mapper = new RecoverSystemFilesCounterMapper();

                        _systemFileRecoveriesFile = mapper.FromDto(loader.Dto);
                    }
                    else
                    {
                        _systemFileRecoveriesFile = new SystemFileRecoveriesFile(-1, -1, -1);
                        Logger.Warn("Could not find " + recoveryCounterFile + " for " + MethodBase.GetCurrentMethod()?.Name + "!");
                    }
                }

                return _systemFileRecoveriesFile;
            }
        }
    }
}
