/*
 * Keeps the shared helpers, in-memory store and app settings given at construction and passes
 * them, with a caller-chosen DataAmountMode, to each new SensorData. Every call returns a new
 * SensorData, but all instances share the same dependency objects, including the one
 * IInMemoryStore.
 */
using MonitoringService.DataTransferObjects.AppSettings;
using MonitoringService.Entities;
using MonitoringService.Infrastructure;
using MonitoringService.Enums;

namespace MonitoringService.Factories
{
    public class SensorDataFactory : ISensorDataFactory
    {
        public SensorDataFactory(IDiagnosisPlatformApiHelper diagnosisPlatformApiHelper, IInMemoryStore inMemoryStore, IValueHelper valueHelper, 
            IEventLogHelper eventLogHelper, INetworkHelper networkHelper, AppSettings currentAppSettings)
        {
            _diagnosisPlatformApiHelper = diagnosisPlatformApiHelper;
            _inMemoryStore = inMemoryStore;
            _valueHelper = valueHelper;
            _eventLogHelper = eventLogHelper;
            _networkHelper = networkHelper;
            _currentAppSettings = currentAppSettings;
        }

        /// <summary>
        /// The mode is the only per-call input; everything else comes from the fields, so calls
        /// that differ only in mode produce sensor data over the same store and settings.
        /// </summary>
        public ISensorData CreateSensorData(DataAmountMode mode)
        {
            return new SensorData(_diagnosisPlatformApiHelper, _inMemoryStore, _valueHelper, _eventLogHelper, _networkHelper, mode, _currentAppSettings);
        }

        private readonly IDiagnosisPlatformApiHelper _diagnosisPlatformApiHelper;
        private readonly IInMemoryStore _inMemoryStore;
        private readonly IValueHelper _valueHelper;
        private readonly IEventLogHelper _eventLogHelper;
        private readonly INetworkHelper _networkHelper;
        private readonly AppSettings _currentAppSettings;
    }
}
