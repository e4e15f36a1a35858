/*
 * Reads Update Center entries from the event log through IEventLogHelper on the first RawData
 * access and caches them for later accesses.
 */
using System.Collections.Generic;
using MonitoringService.Entities;
using MonitoringService.Infrastructure;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class UpdateCenterEventlogSensorValuesLoader
	{
		private readonly IEventLogHelper _eventLogHelper;
		private IEnumerable<UpdateCenterIncomingBase> _rawData;

		public UpdateCenterEventlogSensorValuesLoader(IEventLogHelper eventLogHelper)
		{
			_eventLogHelper = eventLogHelper;
		}

		public IEnumerable<UpdateCenterIncomingBase> RawData
		{
			// If the helper returns null, nothing is cached and the next access reads again.
			get { return _rawData ?? (_rawData = _eventLogHelper.ReadUpdateCenterChannel()); }
		}
	}
}
