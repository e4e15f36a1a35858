/*
 * Reads update center channel entries and Xentry startup events, whose type is
 * ISensorData.XentryStartMode.
 */
using MonitoringService.Entities;
using System.Collections.Generic;

namespace MonitoringService.Infrastructure
{
    public interface IEventLogHelper
    {
        IEnumerable<UpdateCenterIncomingBase> ReadUpdateCenterChannel();
        StartXentrySensorData ReadXentryStartupEvents();
    }
}
