/*
 * Counts OneClick sensor entries per hour. Null entries are skipped and each remaining CreatedAt
 * is cut to a DateAndHour. FromDto then groups by that hour and builds one record per hour with
 * its entry count.
 */
using System.Collections.Generic;
using System.Linq;

namespace MonitoringService.DataTransferObjects.Mapper
{
    public class OneClickSensorValuesMapper
    {
        public IEnumerable<Entities.OneClickHourlyData> FromDto(IEnumerable<OneClickSensorEntryDto> oneClickSensorEntryDtos)
        {
            return ToHourlyDto(oneClickSensorEntryDtos)
                .GroupBy((dto) => dto.CreatedAt)
                .Select((grouped) => new Entities.OneClickHourlyData(grouped.Key.GetLocalDateAndHour(), grouped.Count()));
            
        }

        private IEnumerable<OneClickSensorEntryHourlyDto> ToHourlyDto(IEnumerable<OneClickSensorEntryDto> oneClickSensorEntryDtos)
        {
            return oneClickSensorEntryDtos
                .Where((entry) => entry != null)
                .Select((dto) => new OneClickSensorEntryHourlyDto(new DateAndHour(dto.CreatedAt.Year, dto.CreatedAt.Month, dto.CreatedAt.Day, dto.CreatedAt.Hour), dto.SessionId, dto.TriggerAction, dto.TriggerActionName));
        }
    }
}
