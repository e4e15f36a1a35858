/*
 * Sends a minimal report at start, then a default report each interval. This goes on until
 * HandleShutdownEvent sets the shared event and sends the shutdown report under its own timeout.
 * Every report goes through Send, which builds fresh data for each attempt and counts a timeout or
 * an exception as a failed attempt.
 */
using System;
using System.Threading;
using Common.Logging;
using MonitoringService.Enums;
using MonitoringService.Factories;
using MonitoringService.Infrastructure;

namespace MonitoringService
{
    /// <summary>
    /// Sends one minimal report at start, a default report every interval and a shutdown report at
    /// stop. A report that fails is tried again up to the retry count; failures are only logged.
    /// </summary>
    public class SensorDataApplication
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(SensorDataApplication));

        private readonly ISensorDataTransmitter _transmitter;
        private readonly ISensorDataFactory _factory;
        private readonly TimeSpan _interval;
        private readonly short _maxRetries;
        private readonly int _shutdownTimeoutInMs;
        private readonly int _timeoutInMs;
        private readonly ManualResetEvent _shutdownRequested = new ManualResetEvent(false);

        public SensorDataApplication(ISensorDataTransmitter transmitter, ISensorDataFactory factory, TimeSpan interval, short maxRetries,
            int shutdownTimeoutInMs, int timeoutInMs)
        {
            _transmitter = transmitter;
            _factory = factory;
            _interval = interval;
            _maxRetries = maxRetries;
            _shutdownTimeoutInMs = shutdownTimeoutInMs;
            _timeoutInMs = timeoutInMs;
        }

        /// <summary>
        /// Runs on the service's worker thread until a shutdown is requested.
        /// </summary>
        public void HandleStartupEvent()
        {
            Send(DataAmountMode.Minimal, _timeoutInMs);

            // WaitOne returns true as soon as the event is set, which ends the loop; otherwise it
            // returns false after the interval. The interval starts after the previous send ends,
            // so reports drift by the time each send takes.
            while (!_shutdownRequested.WaitOne(_interval))
            {
                Send(DataAmountMode.Default, _timeoutInMs);
            }

            Logger.Info("Timed runs ended.");
        }

        public void HandleShutdownEvent()
        {
            // Setting the event before sending stops the timed loop. A default report already
            // running on the worker thread still finishes first.
            _shutdownRequested.Set();
            Send(DataAmountMode.Shutdown, _shutdownTimeoutInMs);
        }

        private void Send(DataAmountMode mode, int timeoutInMs)
        {
            // _maxRetries counts attempts with the first included, so 3 means at most three posts.
            // Zero or less sends nothing and logs only the final error.
            for (var attempt = 1; attempt <= _maxRetries; attempt++)
            {
                try
                {
                    Logger.Info($"Sending {mode} sensor data, attempt {attempt} of {_maxRetries}.");
                    // Wait gives false when the timeout passes and leaves the transmission task
                    // running. A faulted task makes Wait throw an AggregateException, which is
                    // caught below.
                    if (_transmitter.Transmit(_factory.CreateSensorData(mode)).Wait(timeoutInMs))
                    {
                        return;
                    }

                    Logger.Warn($"Sending {mode} sensor data timed out after {timeoutInMs}ms.");
                }
                catch (Exception e)
                {
                    Logger.Error($"Sending {mode} sensor data failed.", e);
                }
            }

            Logger.Error($"{mode} sensor data could not be sent within {_maxRetries} attempts.");
        }
    }
}
