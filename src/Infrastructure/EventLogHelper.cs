/*
 * Turns two event logs into sensor data through a factory-made event log. UpdateCenter log
 * messages are parsed as JSON into UpdateCenterIncomingBase records, and XENTRY-sourced
 * Application log messages are counted as offline or online starts. ReadEntries points a fresh log
 * at the wanted name and returns its reduced entries before disposing it. Update center parsing
 * skips bad entries one at a time, but a failure in ReadEntries itself is not caught there and
 * reaches the caller. XENTRY counting returns -1 for both counts on any error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using MonitoringService.DataTransferObjects;
using MonitoringService.Entities;
using MonitoringService.Enums;
using MonitoringService.Factories;
using Newtonsoft.Json;

namespace MonitoringService.Infrastructure
{
    /// <summary>
    /// Reads the update center channel and the XENTRY start events; each read opens, reads and
    /// disposes its own event log.
    /// </summary>
    public class EventLogHelper : IEventLogHelper
    {
        private const string BifUpdateCenterLog = "UpdateCenter";
        private const string BifApplicationLog = "Application";
        private const string BifXentrySource = "XENTRY";
        private const string BifOffline = "offline";
        private const string BifOnline = "online";

        private static readonly ILog Logger = LogManager.GetLogger(typeof(EventLogHelper));
        private readonly IEventLogFactory _eventLogFactory;

        public EventLogHelper(IEventLogFactory eventLogFactory)
        {
            _eventLogFactory = eventLogFactory;
        }

        /// <summary>
        /// Each message is the JSON of one UpdateCenterEventLogDataDto; a message that does not parse
        /// is skipped.
        /// </summary>
        public IEnumerable<UpdateCenterIncomingBase> ReadUpdateCenterChannel()
        {
            var result = new List<UpdateCenterIncomingBase>();

            foreach (var entry in ReadEntries(BifUpdateCenterLog))
            {
                try
                {
                    // A message that gives a null DTO, such as JSON null, makes dto.AddonId throw;
                    // the catch logs it and skips the entry.
                    var dto = JsonConvert.DeserializeObject<UpdateCenterEventLogDataDto>(entry.Message);
                    // The addon id wins when both ids are set. With neither set, the type is null
                    // and the update id becomes the blank release id.
                    var type = !string.IsNullOrWhiteSpace(dto.AddonId) ? SystemUpdateType.Addon
                        : !string.IsNullOrWhiteSpace(dto.ReleaseId) ? SystemUpdateType.Release
                        : (SystemUpdateType?)null;
                    var updateId = type == SystemUpdateType.Addon ? dto.AddonId : dto.ReleaseId;
                    // Matching is exact and case-sensitive; any other text, including null,
                    // becomes None.
                    var status = dto.Status switch
                    {
                        "Finished" => SystemUpdateResult.Finished,
                        "Error" => SystemUpdateResult.Error,
                        _ => SystemUpdateResult.None
                    };

                    result.Add(new UpdateCenterIncomingBase(dto.Time, type, updateId, status));
                }
                catch (Exception e)
                {
                    Logger.Warn($"Could not read update center event log entry '{entry.Message}': {e.Message} Will skip it.");
                }
            }

            return result;
        }

        /// <summary>
        /// Counts the XENTRY start messages that name offline or online mode; (-1, -1) when the log
        /// cannot be read.
        /// </summary>
        public StartXentrySensorData ReadXentryStartupEvents()
        {
            try
            {
                // ToList lets both counts share one filtered pass.
                var messages = ReadEntries(BifApplicationLog)
                    .Where(entry => entry.Source == BifXentrySource && entry.Message != null)
                    .Select(entry => entry.Message)
                    .ToList();

                return new StartXentrySensorData(
                    messages.Count(m => m.IndexOf(BifOffline, StringComparison.OrdinalIgnoreCase) >= 0),
                    messages.Count(m => m.IndexOf(BifOnline, StringComparison.OrdinalIgnoreCase) >= 0));
            }
            catch (Exception e)
            {
                Logger.Error($"Could not read XENTRY start events from event log '{BifApplicationLog}'.", e);
                return new StartXentrySensorData(-1, -1);
            }
        }

        private List<ReducedEventLogEntry> ReadEntries(string logName)
        {
            // The log is disposed on return, so callers keep only the List that the property
            // returned.
            using (var eventLog = _eventLogFactory.Create())
            {
                // Setting Log selects which log the entries come from; each call sets it on a new
                // instance.
                eventLog.Log = logName;
                return eventLog.ReducedEventLogEntries;
            }
        }
    }
}
