/*
 * Immutable catalog name result; the state helper stores "-2" here when loading yields nothing.
 */
namespace MonitoringService.Entities
{
    public class RetailDataServiceFlashwareCatalogStateResult
    {
        public RetailDataServiceFlashwareCatalogStateResult(string catalogName)
        {
            CatalogName = catalogName;
        }

        public string CatalogName { get; }
    }
}
