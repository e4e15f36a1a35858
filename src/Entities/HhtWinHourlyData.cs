/*
 * Immutable snapshot of success and failure counts for one point in time, with a two-line text
 * form for logging.
 */
using System;
using System.Text;

namespace MonitoringService.Entities
{
    public class HhtWinHourlyData
    {
        public HhtWinHourlyData(DateTime when, int failure, int success)
        {
            When = when;
            Failure = failure;
            Success = success;
        }

        public int Failure { get; }

        public int Success { get; }
        public DateTime When { get; }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();

            // The header line ends with a newline and the value line after it has none, so the
            // result is exactly two lines.
            stringBuilder.AppendLine("class HhtWinHourlyData:");
            stringBuilder.Append($"   {nameof(When)}: {When}, {nameof(Success)}: {Success}, {nameof(Failure)}: {Failure}");

            return stringBuilder.ToString();
        }
    }
}
