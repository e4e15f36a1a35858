/*
 * Wraps the flashware catalog's timestamp in a result entity; no other field of the catalog is
 * carried over.
 */
using MonitoringService.Entities;

namespace MonitoringService.DataTransferObjects.Mapper
{
    public class RetailDataServiceFlashwareCatalogMapper
    {
        public RetailDataServiceFlashwareCatalogResult FromDto(RetailDataServiceFlashwareCatalog dto)
        {
            return new RetailDataServiceFlashwareCatalogResult(dto.CatalogTimeStamp);
        }
    }
}
