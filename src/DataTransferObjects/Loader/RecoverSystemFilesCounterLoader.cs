/*
 * Loads the recover system files counter XML into a RecoverSystemFilesCounter through
 * XmlFileLoader's temp working copy.
 */
using MonitoringService.Infrastructure;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class RecoverSystemFilesCounterLoader : XmlFileLoader<RecoverSystemFilesCounter>
	{
		public RecoverSystemFilesCounterLoader(string file, string tempFile, FileOperationHelper fileOperationHelper)
			: base(file, tempFile, fileOperationHelper)
		{
		}
	}
}
