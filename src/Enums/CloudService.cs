namespace MonitoringService.Enums
{
    /// <summary>
    /// Enumeration of the supported cloud services
    /// </summary>
    public enum CloudService
    {
        /// <summary>
        /// No cloud service selected
        /// </summary>
        None,
        /// <summary>
        /// Paperless Star DiagnosisUSA cloud service
        /// </summary>
        PaperlessStarDiagnosisUsa,
        /// <summary>
        /// Document archive service
        /// </summary>
        DocumentArchiveService
    }
}
