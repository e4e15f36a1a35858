/*
 * Immutable holder of an event log entry's source, message and entry type; EventLogWrapper builds
 * one for each entry it reads.
 */
using System.Diagnostics;

namespace MonitoringService.Entities
{
    public class ReducedEventLogEntry
    {
        public ReducedEventLogEntry(string source, string message, EventLogEntryType level)
        {
            Message = message;
            Level = level;
            Source = source;
        }

        public string Message { get; }

        public EventLogEntryType Level { get; }

        public string Source { get; }
    }
}
