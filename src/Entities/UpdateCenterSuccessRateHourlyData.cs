/*
 * Immutable snapshot for one point in time of success and failure counts, split into add-on and
 * release updates, with a two-line text form for logging.
 */
using System;
using System.Text;

namespace MonitoringService.Entities
{
    public class UpdateCenterSuccessRateHourlyData
    {
        /// <summary>
        /// Argument order is failure before success for each kind, so swapping two arguments
        /// silently swaps the counts.
        /// </summary>
        public UpdateCenterSuccessRateHourlyData(DateTime when, int addOnFailure, int addOnSuccess, int releaseFailure, int releaseSuccess)
        {
            When = when;
            AddOnFailure = addOnFailure;
            AddOnSuccess = addOnSuccess;
            ReleaseFailure = releaseFailure;
            ReleaseSuccess = releaseSuccess;
        }

        public int AddOnFailure { get; }

        public int AddOnSuccess { get; }

        public int ReleaseFailure { get; }

        public int ReleaseSuccess { get; }

        public DateTime When
        {
            get;
        }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();

            // Header line, then one indented line: When, then the add-on pair, then the release
            // pair, with success printed before failure in each pair.
            stringBuilder.AppendLine("class UpdateCenterSuccessRateHourlyData:");
            stringBuilder.Append($"   {nameof(When)}: {When}");
            stringBuilder.Append($", {nameof(AddOnSuccess)}: {AddOnSuccess}, {nameof(AddOnFailure)}: {AddOnFailure}");
            stringBuilder.Append($", {nameof(ReleaseSuccess)}: {ReleaseSuccess}, {nameof(ReleaseFailure)}: {ReleaseFailure}");

            return stringBuilder.ToString();
        }
    }
}
