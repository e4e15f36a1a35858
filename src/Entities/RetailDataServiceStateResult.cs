/*
 * Immutable result holding an id string; its helper stores "[rds_offline]" when nothing could be
 * loaded.
 */
namespace MonitoringService.Entities
{
    public class RetailDataServiceStateResult
    {
        public RetailDataServiceStateResult(string retailDataServiceId)
        {
            RetailDataServiceId = retailDataServiceId;
        }

        public string RetailDataServiceId { get; }
    }
}
