/*
 * Turns HhtWin startup log entries into hourly counts of errors and completions. ToHourlyDto
 * parses each entry's timestamp text and action text, reducing the time to a DateAndHour. FromDto
 * groups by that hour and builds one record per hour holding the number of Error and Completed
 * actions. Begin and Unknown entries can make a group exist but are not counted. The projection is
 * lazy, so parsing and its log output happen only when the result is enumerated.
 */
using Common.Logging;
using MonitoringService.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MonitoringService.DataTransferObjects.Mapper
{
    public class HhtWinSensorValuesMapper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(HhtWinSensorValuesMapper));

        public IEnumerable<Entities.HhtWinHourlyData> FromDto(IEnumerable<HhtWinSensorEntryDto> hhtWinSensorEntryDtos)
        {
            return ToHourlyDto(hhtWinSensorEntryDtos)
                .GroupBy((dto) => dto.Timestamp)
                .Select((grouped) => new Entities.HhtWinHourlyData(GetLocalDateAndHour(grouped.Key),
                                                                   grouped.Count((e) => e.Action == HhtWinAction.Error),
                                                                   grouped.Count((e) => e.Action == HhtWinAction.Completed)));
        }

        

        /// <summary>
        /// Matches the exact, case-sensitive action text; any other value, null included, becomes
        /// Unknown.
        /// </summary>
        private HhtWinAction ConvertStringToAction(string action)
        {
            switch (action)
            {
                case "Startup_begin":
                    return HhtWinAction.Begin;
                case "Startup_completed":
                    return HhtWinAction.Completed;
                case "Startup_error":
                    return HhtWinAction.Error;
                default:
                    return HhtWinAction.Unknown;
            }
        }

        private DateTime ConvertStringToDate(string timestamp)
        {
            DateTime timestampAsDate;
            try
            {
                timestampAsDate = DateTime.ParseExact(timestamp, "yyyy-MM-dd HH:mm:ss", CultureInfo.CurrentCulture);
            }
            catch(Exception e)
            {
                Logger.Warn("Could not parse timestamp with exact format. Try to parse string again with unspecific format.");
                Logger.Error(e.Message);
                DateTime.TryParse(timestamp, out timestampAsDate);
            }
            return timestampAsDate;
        }

        private DateTime GetLocalDateAndHour(DateAndHour dateAndHour)
        {
            // Builds the start of the hour as local time, e.g. a DateAndHour with hour 14 gives
            // 14:00:00.
            return new DateTime(dateAndHour.Year, dateAndHour.Month, dateAndHour.Day, dateAndHour.Hour, 0, 0, DateTimeKind.Local);
        }

        private IEnumerable<HhtWinSensorEntryHourlyDto> ToHourlyDto(IEnumerable<HhtWinSensorEntryDto> hhtWinSensorEntryDtos)
        {
            return hhtWinSensorEntryDtos.Select(
                                                    (dto) =>
                                                    {
                                                        var timestampAsDate = ConvertStringToDate(dto.Timestamp);
                                                        var dateAndHour = new DateAndHour(timestampAsDate.Year, timestampAsDate.Month, timestampAsDate.Day, timestampAsDate.Hour);
                                                        var action = ConvertStringToAction(dto.Action);
                                                        return new HhtWinSensorEntryHourlyDto(dateAndHour, action);
                                                    });
        }
    }
}
