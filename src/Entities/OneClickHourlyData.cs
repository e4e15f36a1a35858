/*
 * Immutable pair of a timestamp and a count, held as long rather than int, both fixed at
 * construction.
 */
using System;

namespace MonitoringService.Entities
{
    public class OneClickHourlyData
    {
        public OneClickHourlyData(DateTime when, long count)
        {
            When = when;
            Count = count;
        }

        public long Count { get; }
        public DateTime When { get; }
    }
}
