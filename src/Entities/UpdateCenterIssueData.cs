/*
 * Immutable record of an update issue: when it happened, the update type and id, an error code and
 * the id of the failing task, with a two-line text form for logging.
 */
using System;
using System.Text;
using MonitoringService.Enums;

namespace MonitoringService.Entities
{
    public class UpdateCenterIssueData
    {
        public UpdateCenterIssueData(DateTime timestamp, string errorCode, SystemUpdateType type, string updateId, string failedTaskId)
        {
            ErrorCode = errorCode;
            FailedTaskId = failedTaskId;
            Type = type;
            UpdateId = updateId;
            Timestamp = timestamp;
        }

        public string ErrorCode { get; }
        public string FailedTaskId { get; }

        public DateTime Timestamp
        {
            get;
        }

        public SystemUpdateType Type { get; }

        public string UpdateId { get; }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();

            // The header ends with a newline; all five values follow on one indented line, each
            // labelled with its property name via nameof, so renaming a property also renames its
            // label.
            stringBuilder.AppendLine("class UpdateCenterIssueData:");
            stringBuilder.Append($"   {nameof(Timestamp)}: {Timestamp}, ");
            stringBuilder.Append($"{nameof(Type)}: {Type}, {nameof(UpdateId)}: {UpdateId}, {nameof(ErrorCode)}: {ErrorCode}, {nameof(FailedTaskId)}: {FailedTaskId}");

            return stringBuilder.ToString();
        }
    }
}
