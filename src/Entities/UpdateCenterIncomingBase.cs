/*
 * Base record for an incoming update event: a timestamp, an optional update type and result, and
 * an update id, plus the timestamp truncated to its hour.
 */
using MonitoringService.DataTransferObjects;
using MonitoringService.Enums;
using System;

namespace MonitoringService.Entities
{
    public class UpdateCenterIncomingBase
    {
        public UpdateCenterIncomingBase(DateTime timestamp, SystemUpdateType? type, string updateId, SystemUpdateResult? result)
        {
            Type = type;
            UpdateId = updateId;
            Timestamp = timestamp;
            Result = result;
        }

        public SystemUpdateResult? Result { get; }

        public DateTime Timestamp
        {
            get;
        }

        public SystemUpdateType? Type { get; }

        public string UpdateId { get; }

        /// <summary>
        /// Built on first read from Timestamp's year, month, day and hour, dropping minutes and
        /// seconds; for example, 14:37:12 yields hour 14. Timestamp is read-only, so the cached
        /// value stays valid.
        /// </summary>
        public DateAndHour When
        {
            get
            {
                if (_when == null)
                {
                    _when = new DateAndHour(Timestamp.Year, Timestamp.Month, Timestamp.Day, Timestamp.Hour);
                }

                return _when;
            }
        }

        private DateAndHour _when;
    }
}
