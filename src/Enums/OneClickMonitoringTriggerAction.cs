namespace MonitoringService.Enums
{
    /// <summary>
    /// Events along one session's lifecycle. Started, Cancelled and Closed describe the session,
    /// while TicketCreated and TicketExported describe RTS tickets.
    /// </summary>
    public enum OneClickMonitoringTriggerAction
    {
        /// <summary>
        /// One-click Service has been started
        /// </summary>
        Started,
        /// <summary>
        /// Session via one-click Service has been cancelled
        /// </summary>
        Cancelled,
        /// <summary>
        /// Session via one-click Service has been closed
        /// </summary>
        Closed,
        /// <summary>
        /// RTS ticket has been created by one-click Service
        /// </summary>
        TicketCreated,
        /// <summary>
        /// RTS ticket has been exported by one-click Service
        /// </summary>
        TicketExported
    }
}
