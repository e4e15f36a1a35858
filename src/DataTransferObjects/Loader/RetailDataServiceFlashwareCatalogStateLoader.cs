/*
 * Fetches the flashware catalog state from the URI and parses the body as XML with XmlSerializer
 * over a StringReader, unlike the JSON loaders; any failure leaves Dto null.
 */
using System.IO;
using System.Xml.Serialization;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class RetailDataServiceFlashwareCatalogStateLoader : RetailDataServiceLoader<RetailDataServiceFlashwareCatalogState>
	{
		public RetailDataServiceFlashwareCatalogStateLoader(string uri)
			: base(uri, xml => (RetailDataServiceFlashwareCatalogState)new XmlSerializer(typeof(RetailDataServiceFlashwareCatalogState)).Deserialize(new StringReader(xml)))
		{
		}
	}
}
