/*
 * Fetches the retail data service state from the URI and parses its JSON with Json.NET.
 */
using Newtonsoft.Json;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class RetailDataServiceStateLoader : RetailDataServiceLoader<RetailDataServiceState>
	{
		public RetailDataServiceStateLoader(string uri)
			: base(uri, JsonConvert.DeserializeObject<RetailDataServiceState>)
		{
		}
	}
}
