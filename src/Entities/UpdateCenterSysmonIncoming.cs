/*
 * Incoming update event that adds a uuid, an error code and a failed task id to the base fields;
 * the timestamp, type, update id and result are passed to UpdateCenterIncomingBase, which also
 * supplies the hour-truncated When.
 */
using MonitoringService.DataTransferObjects;
using MonitoringService.Enums;
using System;

namespace MonitoringService.Entities
{
    public class UpdateCenterSysmonIncoming : UpdateCenterIncomingBase
    {
        public UpdateCenterSysmonIncoming(string uuid, DateTime timestamp, SystemUpdateType? type, string updateId, SystemUpdateResult? result,
            string errorCode, string failedTaskId) : base(timestamp, type, updateId, result)
        {
            ErrorCode = errorCode;
            FailedTaskId = failedTaskId;
            Uuid = uuid;
        }

        public string ErrorCode { get; }

        public string FailedTaskId { get; }

        public string Uuid { get; }
    }
}
