/*
 * Counts application usage sensor entries per hour. ToHourlyDto cuts each entry's CreatedAt to a
 * DateAndHour. FromDto groups on that value and builds one hourly record per group, holding the
 * number of entries in it.
 */
using System.Collections.Generic;
using System.Linq;

namespace MonitoringService.DataTransferObjects.Mapper
{
    public class ApplicationUsageSensorValuesMapper
    {
        public IEnumerable<Entities.ApplicationUsageHourlyData> FromDto(IEnumerable<ApplicationUsageSensorEntryDto> applicationUsageSensorEntryDtos)
        {
            return ToHourlyDto(applicationUsageSensorEntryDtos)
                .GroupBy((dto) => dto.CreatedAt)
                .Select((grouped) => new Entities.ApplicationUsageHourlyData(grouped.Key.GetLocalDateAndHour(), grouped.Count()));

        }

        private IEnumerable<ApplicationUsageSensorEntryHourlyDto> ToHourlyDto(IEnumerable<ApplicationUsageSensorEntryDto> applicationUsageSensorEntryDtos)
        {
            return applicationUsageSensorEntryDtos
                .Where((entry) => entry != null)
                .Select((dto) =>
                {
                    // Minutes and seconds are dropped, e.g. 10:05 and 10:55 on the same day both
                    // become hour 10.
                    var dateAndHour = new DateAndHour(dto.CreatedAt.Year, dto.CreatedAt.Month, dto.CreatedAt.Day, dto.CreatedAt.Hour);
                    return new ApplicationUsageSensorEntryHourlyDto(dto.ApplicationName, dateAndHour, dto.TriggerAction);
                });
        }
    }
}
