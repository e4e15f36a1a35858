/*
 * Immutable pair of a timestamp and an integer count, both set once in the constructor, with a
 * one-line text form.
 */
using System;
using System.Text;

namespace MonitoringService.Entities
{
    public class ApplicationUsageHourlyData
    {
        public ApplicationUsageHourlyData(DateTime when, int count)
        {
            When = when;
            Count = count;
        }

        public int Count { get; }
        public DateTime When { get; }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();

            // Four spaces separate the two parts, and When is formatted with the current culture's
            // DateTime format.
            stringBuilder.Append($"When: {When}    Count: {Count}");

            return stringBuilder.ToString();
        }
    }
}
