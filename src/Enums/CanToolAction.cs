namespace MonitoringService.Enums
{
    /// <summary>
    /// The two values separate a plain launch of the tool from the start of a recording.
    /// </summary>
    public enum CanToolAction
    {
        /// <summary>
        /// CAN tool has been started
        /// </summary>
        ApplicationStart,
        /// <summary>
        /// Record functionality of the CAN tool has been activated
        /// </summary>
        RecordStart
    }
}
