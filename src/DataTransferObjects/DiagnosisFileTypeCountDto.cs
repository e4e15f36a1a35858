namespace MonitoringService.DataTransferObjects
{
    using System;

    using Enums;

    /// <summary>
    /// The diagnosis file type count dto.
    /// </summary>
    public class DiagnosisFileTypeCountDto
    {
        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosisFileTypeCountDto"/> class.
        /// </summary>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <param name="printedDocuments">
        /// The printed documents.
        /// </param>
        /// <param name="receivedDocuments">
        /// The received documents.
        /// </param>
        public DiagnosisFileTypeCountDto(DiagnosisFileType type, int printedDocuments, int receivedDocuments)
        {
            // Values are stored as given, with no range checks, so negative counts are kept as
            // they are. The properties are get-only, so these three values cannot change after
            // construction.
            this.Type = type;
            this.PrintedDocuments = printedDocuments;
            // Argument order is printed before received, which is the reverse of the property
            // names.
            this.ReceivedDocuments = receivedDocuments;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the printed documents.
        /// </summary>
        public int PrintedDocuments { get; }

        /// <summary>
        /// Gets the received documents.
        /// </summary>
        public int ReceivedDocuments { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        public DiagnosisFileType Type { get; }

        #endregion
    }
}
