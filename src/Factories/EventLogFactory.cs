/*
 * Supplies IEventLog objects: the factory wraps a new EventLog in EventLogWrapper, which forwards
 * the Log name to it, copies its entries into ReducedEventLogEntry objects and disposes it when
 * disposed.
 */
using MonitoringService.Entities;
using MonitoringService.Infrastructure;
using System.Collections.Generic;
using System.Diagnostics;

namespace MonitoringService.Factories
{
    public class EventLogFactory : IEventLogFactory
    {
        public IEventLog Create()
        {
            // The EventLog is created without a log name, and the wrapper's Log setter chooses one
            // later.
            return new EventLogWrapper(new EventLog());
        }
    }

    public class EventLogWrapper : IEventLog
    {
        public EventLogWrapper(EventLog instance)
        {
            _instance = instance;
            _reducedEventLogEntries = new List<ReducedEventLogEntry>();
        }

        public string Log
        {
            get => _instance.Log;
            set => _instance.Log = value;
        }

        /// <summary>
        /// Each read refills the list with the current entries.
        /// </summary>
        public List<ReducedEventLogEntry> ReducedEventLogEntries
        {
            // The same list instance is returned on every read, so a list kept from an earlier
            // read is cleared and refilled by the next one.
            get
            {
                _reducedEventLogEntries.Clear();
                foreach (EventLogEntry eventLogEntry in _instance.Entries)
                {
                    _reducedEventLogEntries.Add(new ReducedEventLogEntry(eventLogEntry.Source, eventLogEntry.Message, eventLogEntry.EntryType));
                }

                return _reducedEventLogEntries;
            }
        }

        public void Dispose()
        {
            _instance.Dispose();
        }

        private readonly List<ReducedEventLogEntry> _reducedEventLogEntries;
        private readonly EventLog _instance;
    }
}
