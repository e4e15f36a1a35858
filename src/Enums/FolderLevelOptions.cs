namespace MonitoringService.Enums
{
    /// <summary>
    /// Enumeration for creating folder levels
    /// </summary>
    public enum FolderLevelOptions
    {
        /// <summary>
        /// Nothing is zero and therefore the default, meaning no extra folder level is created.
        /// </summary>
        Nothing,
        Date,
        VehicleId,
        OrderNumber,
        VehicleIdAsPart,
        OrderNumberAsPart
    }
}
