/*
 * Exposes update center issue and success-rate data for the custom installer and the hybrid
 * updater as properties. They have the same types as the four system update collections on
 * ISensorData and the four matching IValueHelper getters.
 */
using System.Collections.Generic;
using MonitoringService.Entities;

namespace MonitoringService.Helper
{
    public interface ISystemUpdateSensorHelper
    {
        IEnumerable<UpdateCenterIssueData> CustomInstallerIssueData { get; }
        IEnumerable<UpdateCenterSuccessRateHourlyData> CustomInstallerSuccessRateData { get; }
        IEnumerable<UpdateCenterIssueData> HybridUpdaterIssueData { get; }
        IEnumerable<UpdateCenterSuccessRateHourlyData> HybridUpdaterSuccessRateData { get; }
    }
}
