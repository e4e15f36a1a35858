/*
 * Loads the BITS job error solver counter XML into a BitsJobErrorSolverCounter through
 * XmlFileLoader's temp working copy.
 */
using MonitoringService.Infrastructure;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class BitsJobErrorSolverCounterLoader : XmlFileLoader<BitsJobErrorSolverCounter>
	{
		public BitsJobErrorSolverCounterLoader(string file, string tempFile, FileOperationHelper fileOperationHelper)
			: base(file, tempFile, fileOperationHelper)
		{
		}
	}
}
