/*
 * Keeps one BitsJobErrorSolverCounterFile in a static field guarded by a lock. The first call
 * either maps the loaded XML or stores a placeholder when the file is missing. Every later call
 * returns that stored object whatever paths it passes.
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
    /// <summary>
    /// Process-wide cache for the BITS job error solver counter file; it is loaded at most once and then reused.
    /// </summary>
    public static class BitsJobsHelper
    {
        /// <summary>
        /// Lets concurrent first calls wait instead of loading the file twice.
        /// </summary>
        private static readonly object GetSync = new object();

        private static BitsJobErrorSolverCounterFile _bitsJobErrorSolverCounterFile;

        private static readonly ILog Logger = LogManager.GetLogger(typeof(BitsJobsHelper));

        public static BitsJobErrorSolverCounterFile BitsJobErrorSolverCounterFile(string bitsJobFile, string bitsJobFileTempFile, FileOperationHelper fileOperationHelper)
        {
            lock (GetSync)
            {
                // Only the first call's paths are used; later arguments are ignored once the field
                // is set.
                if (_bitsJobErrorSolverCounterFile == null)
                {
                    if (File.Exists(bitsJobFile))
                    {
                        var loader = new BitsJobErrorSolverCounterLoader(bitsJobFile, bitsJobFileTempFile, fileOperationHelper);
                        var mapper = new BitsJobErrorSolverCounterMapper();

                        // loader.Dto is null when the working copy could not be deserialized, and
                        // that null is passed to the mapper as is.
                        _bitsJobErrorSolverCounterFile = mapper.FromDto(loader.Dto);
                    }
                    else
                    {
                        // The placeholder of -1 values and a null last argument is cached too, so
                        // a file that appears later is not read while the process runs.
                        _bitsJobErrorSolverCounterFile = new BitsJobErrorSolverCounterFile(-1, -1, -1, null);
                        Logger.Warn("Could not find " + bitsJobFile + " for " + MethodBase.GetCurrentMethod()?.Name + "!");
                    }
                }

                return _bitsJobErrorSolverCounterFile;
            }
        }
    }
}
