/*
 * Loads the update center sensor values once and returns the same UpdateInformationFile to all
 * later callers. The first call maps the sensor file through a loader and mapper, using the temp
 * file path and file helper it is given; when the file is missing, it stores an object with -1 for
 * the numeric arguments and null for the other four, and logs a warning.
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
    public static class UpdateInformationHelper
    {
        private static readonly object Sync = new object();

        private static UpdateInformationFile _updateInformationFile;

        private static readonly ILog Logger = LogManager.GetLogger(typeof(UpdateInformationHelper));

        public static UpdateInformationFile UpdateInformationFile(string updateCenterSensorsFile, string updateCenterSensorsTempFile, FileOperationHelper fileOperationHelper)
        {
            // Serializes first loads so the file is read only once; the arguments of later calls
            // have no effect, and a missing-file result stays cached even if the file appears
            // later.
            lock (Sync)
            {
                if (_updateInformationFile == null)
                {
                    if (File.Exists(updateCenterSensorsFile))
                    {
                        var loader = new UpdateCenterSensorValuesLoader(updateCenterSensorsFile, updateCenterSensorsTempFile, fileOperationHelper);
                        var mapper = new UpdateCenterSensorValuesMapper();

                        _updateInformationFile = mapper.FromDto(loader.Dto);
                    }
                    else
                    {
                        _updateInformationFile = new UpdateInformationFile(-1, -1, -1, -1, null, null, null, null, -1, -1);
                        Logger.Warn("Could not find " + updateCenterSensorsFile + " for " + MethodBase.GetCurrentMethod()?.Name + "!");
                    }
                }

                return _updateInformationFile;
            }
        }
    }
}
