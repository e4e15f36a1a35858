/*
 * Immutable pair of a timestamp and an integer count, assigned once in the constructor and exposed
 * read-only.
 */
using System;
using System.Text;

namespace MonitoringService.Entities
{
    public class CanToolHourlyData
    {
        public CanToolHourlyData(DateTime when, int count)
        {
            When = when;
            Count = count;
        }

        public int Count { get; }
        public DateTime When { get; }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();

            // Produces "When: <When>    Count: <Count>" on a single line, with no trailing
            // newline.
            stringBuilder.Append($"When: {When}    Count: {Count}");

            return stringBuilder.ToString();
        }
    }
}
