using System;
using System.IO;
using System.Xml.Serialization;
using Common.Logging;
using MonitoringService.Infrastructure;

namespace MonitoringService.DataTransferObjects.Loader
{
	/// <summary>
	/// Reads an XML status file through a working copy. A copy that cannot be made throws; when
	/// the copy cannot be read or deserialized, Dto stays null.
	/// </summary>
	public abstract class XmlFileLoader<TDto> where TDto : class
	{
		private static readonly ILog Logger = LogManager.GetLogger(typeof(XmlFileLoader<TDto>));

		public TDto Dto { get; }

		protected XmlFileLoader(string file, string tempFile, FileOperationHelper fileOperationHelper)
		{
			fileOperationHelper.CreateWorkingCopy(file, tempFile);
			try
			{
				using (var reader = new StreamReader(tempFile))
				{
					Dto = (TDto)new XmlSerializer(typeof(TDto)).Deserialize(reader);
				}
			}
			catch (Exception e)
			{
				Logger.Error($"Could not deserialize {typeof(TDto).Name} from file '{tempFile}'.", e);
			}
		}
	}
}
