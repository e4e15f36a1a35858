/*
 * Immutable result carrying a catalog timestamp as a long; the catalog helper sets it to -2 when
 * no data could be loaded.
 */
namespace MonitoringService.Entities
{
    public class RetailDataServiceFlashwareCatalogResult
    {
        public RetailDataServiceFlashwareCatalogResult(long catalogTimeStamp)
        {
            CatalogTimeStamp = catalogTimeStamp;
        }

        public long CatalogTimeStamp { get; }
    }
}
