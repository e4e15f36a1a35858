/*
 * Wraps the retail data service state's system number in a result entity and drops the rest.
 */
using MonitoringService.Entities;

namespace MonitoringService.DataTransferObjects.Mapper
{
    public class RetailDataServiceStateMapper
    {
        public RetailDataServiceStateResult FromDto(RetailDataServiceState dto)
        {
            return new RetailDataServiceStateResult(dto.SystemNumber);
        }
    }
}
