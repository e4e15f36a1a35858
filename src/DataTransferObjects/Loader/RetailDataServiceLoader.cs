using System;
using System.Net.Http;
using Common.Logging;

namespace MonitoringService.DataTransferObjects.Loader
{
	/// <summary>
	/// Gets one resource of the retail data service. When the service cannot be reached or its
	/// answer cannot be read, Dto stays null and the helpers use their fallback values.
	/// </summary>
	public abstract class RetailDataServiceLoader<TDto> where TDto : class
	{
		private static readonly ILog Logger = LogManager.GetLogger(typeof(RetailDataServiceLoader<TDto>));

		public TDto Dto { get; }

		protected RetailDataServiceLoader(string uri, Func<string, TDto> deserialize)
		{
			try
			{
				using (var client = new HttpClient())
				{
					Dto = deserialize(client.GetStringAsync(uri).Result);
				}
			}
			catch (Exception e)
			{
				Logger.Error($"Could not load {typeof(TDto).Name} from '{uri}'.", e);
			}
		}
	}
}
