/*
 * Wraps the catalog state's file name in a result entity, leaving every other field behind.
 */
using MonitoringService.Entities;

namespace MonitoringService.DataTransferObjects.Mapper
{
    public class RetailDataServiceFlashwareCatalogStateMapper
    {
        public RetailDataServiceFlashwareCatalogStateResult FromDto(RetailDataServiceFlashwareCatalogState dto)
        {
            return new RetailDataServiceFlashwareCatalogStateResult(dto.FileName);
        }
    }
}
