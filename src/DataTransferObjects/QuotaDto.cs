namespace MonitoringService.DataTransferObjects
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The quota dto.
    /// </summary>
    public class QuotaDto
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="QuotaDto"/> class.
        /// </summary>
        /// <param name="received">
        /// The received.
        /// </param>
        /// <param name="printed">
        /// The printed.
        /// </param>
        /// <param name="collected">
        /// The collected.
        /// </param>
        /// <param name="uploaded">
        /// The uploaded.
        /// </param>
        /// <param name="notes">
        /// The notes.
        /// </param>
        /// <param name="avg">
        /// The avg.
        /// </param>
        /// <param name="max">
        /// The max.
        /// </param>
        /// <param name="diagnosisFileTypeQuota">
        /// The diagnosis File Type Quota.
        /// </param>
        public QuotaDto(
            long received,
            long printed,
            long collected,
            long uploaded,
            long notes,
            long avg,
            long max,
            List<DataTransferObjects.DiagnosisFileTypeCount> diagnosisFileTypeQuota)
        {
            // No checks are made. Every figure, including avg and max, is stored unchanged, and
            // nothing enforces that avg stays at or below max.
            this.Received = received;
            this.Printed = printed;
            this.Collected = collected;
            this.Uploaded = uploaded;
            this.Notes = notes;
            // The parameters avg and max map to AvgSize and MaxSize. Every other parameter keeps
            // its property's name.
            this.AvgSize = avg;
            this.MaxSize = max;
            // The list reference is stored as is, not copied. Changes the caller makes to that
            // list later show through this property, and a null argument stays null here.
            this.DiagnosisFileTypeQuota = diagnosisFileTypeQuota;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the avg size.
        /// </summary>
        public long AvgSize { get; set; }

        /// <summary>
        /// Gets or sets the collected.
        /// </summary>
        public long Collected { get; set; }
        
        /// <summary>
        /// Gets or sets the diagnosis File Types Quota.
        /// </summary>
        public List<DataTransferObjects.DiagnosisFileTypeCount> DiagnosisFileTypeQuota { get; set; }

        /// <summary>
        /// Gets or sets the max size.
        /// </summary>
        public long MaxSize { get; set; }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        public long Notes { get; set; }

        /// <summary>
        /// Gets or sets the printed.
        /// </summary>
        public long Printed { get; set; }

        /// <summary>
        /// Gets or sets the received.
        /// </summary>
        public long Received { get; set; }

        /// <summary>
        /// Gets or sets the uploaded.
        /// </summary>
        public long Uploaded { get; set; }
        #endregion
    }
}
