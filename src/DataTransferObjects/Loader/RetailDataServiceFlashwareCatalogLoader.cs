/*
 * Fetches the flashware catalog from the given URI and parses its JSON with Json.NET; any failure
 * leaves Dto null.
 */
using Newtonsoft.Json;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class RetailDataServiceFlashwareCatalogLoader : RetailDataServiceLoader<RetailDataServiceFlashwareCatalog>
	{
		public RetailDataServiceFlashwareCatalogLoader(string uri)
			: base(uri, JsonConvert.DeserializeObject<RetailDataServiceFlashwareCatalog>)
		{
		}
	}
}
