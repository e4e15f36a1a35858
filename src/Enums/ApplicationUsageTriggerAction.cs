namespace MonitoringService.Enums
{
    /// <summary>
    /// Only a start is tracked for this application.
    /// </summary>
    public enum ApplicationUsageTriggerAction
    {
        /// <summary>
        /// Xentry scope NVH has been started
        /// </summary>
        Started
    }
}
