/*
 * Immutable record of three optional counters (starts, uses, errors) and an optional timestamp;
 * any of them may be null, so readers must check HasValue before use.
 */
using System;

namespace MonitoringService.Entities
{
    public class BitsJobErrorSolverCounterFile
    {
        public BitsJobErrorSolverCounterFile(int? starts, int? uses, int? errors, DateTime? timestamp)
        {
            Starts = starts;
            Uses = uses;
            Errors = errors;
            Timestamp = timestamp;
        }

        public int? Errors { get; }

        public int? Starts { get; }

        public DateTime? Timestamp { get; }

        public int? Uses { get; }
    }
}
