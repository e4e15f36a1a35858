/*
 * Disposable wrapper with a settable Log string and a list of reduced entries; dispose it after
 * use.
 */
using System;
using System.Collections.Generic;

namespace MonitoringService.Factories
{
    public interface IEventLog : IDisposable
    {
        string Log { get; set; }

        List<Entities.ReducedEventLogEntry> ReducedEventLogEntries { get; }
    }
}
