/*
 * Loads the update center sensor values XML into UpdateCenterSensorValues through XmlFileLoader's
 * temp working copy.
 */
using MonitoringService.Infrastructure;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class UpdateCenterSensorValuesLoader : XmlFileLoader<UpdateCenterSensorValues>
	{
		public UpdateCenterSensorValuesLoader(string file, string tempFile, FileOperationHelper fileOperationHelper)
			: base(file, tempFile, fileOperationHelper)
		{
		}
	}
}
