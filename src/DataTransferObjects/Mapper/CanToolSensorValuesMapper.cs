/*
 * Counts CAN tool log entries per hour from their text timestamps. ToHourlyDto parses each
 * timestamp in a fixed day-first format and cuts it to a DateAndHour. Entries it can't parse are
 * logged as a warning and left out. FromDto groups the results by hour and counts each group.
 */
using Common.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MonitoringService.DataTransferObjects.Mapper
{
    public class CanToolSensorValuesMapper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(CanToolSensorValuesMapper));

        /// <summary>
        /// Day, month and four-digit year, then a 24-hour time with exactly three millisecond
        /// digits; a stamp without milliseconds fails to parse.
        /// </summary>
        private const string BifLogDateFormat = "dd.MM.yyyy HH:mm:ss.fff";

        public IEnumerable<Entities.CanToolHourlyData> FromDto(IEnumerable<CanToolSensorEntryDto> canToolSensorEntryDtos)
        {
            return ToHourlyDto(canToolSensorEntryDtos)
                .GroupBy((dto) => dto.CreatedAt)
                .Select((grouped) => new Entities.CanToolHourlyData(grouped.Key.GetLocalDateAndHour(), grouped.Count()));
        }

        private IEnumerable<CanToolSensorEntryHourlyDto> ToHourlyDto(IEnumerable<CanToolSensorEntryDto> canToolSensorEntryDtos)
        {
            var hourlyDtos = new List<CanToolSensorEntryHourlyDto>();
            foreach (var dto in canToolSensorEntryDtos)
            {
                // A new DateTimeFormatInfo uses invariant separators, so parsing does not depend
                // on the machine's culture; AssumeLocal marks the result as local time.
                if (DateTime.TryParseExact(dto.Timestamp, BifLogDateFormat, new DateTimeFormatInfo(), DateTimeStyles.AssumeLocal, out var timestampInBifLogFormat))
                {
                    var dateAndHour = new DateAndHour(timestampInBifLogFormat.Year, timestampInBifLogFormat.Month, timestampInBifLogFormat.Day, timestampInBifLogFormat.Hour);
                    hourlyDtos.Add(new CanToolSensorEntryHourlyDto(dateAndHour, dto.Action));
                }
                else
                {
                    Logger.Warn($"Could not parse log date {dto.Timestamp} into date and hour format. Assumed the following format: {BifLogDateFormat}.");
                }

            }
            return hourlyDtos;
        }
    }
}
