namespace MonitoringService.DataTransferObjects
{
    using Enums;

    /// <summary>
    /// The settings dto.
    /// </summary>
    public class SettingsDto
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsDto"/> class.
        /// </summary>
        /// <param name="cloudService">
        /// The cloud service.
        /// </param>
        /// <param name="defaultPaperPrinter">
        /// The default paper printer.
        /// </param>
        /// <param name="pdfOutputPathType">
        /// The pdf output path type.
        /// </param>
        /// <param name="pdfOutputPathSubLevelOne">
        /// The pdf output path sub level one.
        /// </param>
        /// <param name="pdfOutputPathSubLevelTwo">
        /// The pdf Output Path Sub Level Two.
        /// </param>
        /// <param name="pdfOutputPathSubLevelThree">
        /// The pdf output path sub level three.
        /// </param>
        public SettingsDto(
            CloudService cloudService,
            string defaultPaperPrinter,
            PdfOutputPathType pdfOutputPathType,
            FolderLevelOptions pdfOutputPathSubLevelOne,
            FolderLevelOptions pdfOutputPathSubLevelTwo,
            FolderLevelOptions pdfOutputPathSubLevelThree)
        {
            // Enum arguments are not validated, so a value cast from an undefined integer is
            // stored unchanged.
            this.CloudService = cloudService;
            // The printer name is kept as given, so null or empty is not rejected here.
            this.DefaultPaperPrinter = defaultPaperPrinter;
            this.PdfOutputPathType = pdfOutputPathType;
            // The three folder levels are set independently. Nothing here requires them to differ
            // or ties them to PdfOutputPathType.
            this.PdfOutputPathSubLevelOne = pdfOutputPathSubLevelOne;
            this.PdfOutputPathSubLevelTwo = pdfOutputPathSubLevelTwo;
            // All properties have public setters, so any holder of this object can change these
            // settings after construction.
            this.PdfOutputPathSubLevelThree = pdfOutputPathSubLevelThree;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the cloud service.
        /// </summary>
        public CloudService CloudService { get; set; }

        /// <summary>
        /// Gets or sets the default paper printer.
        /// </summary>
        public string DefaultPaperPrinter { get; set; }

        /// <summary>
        /// Gets or sets the pdf output path sub level one.
        /// </summary>
        public FolderLevelOptions PdfOutputPathSubLevelOne { get; set; }

        /// <summary>
        /// Gets or sets the pdf Output Path Sub Level Three.
        /// </summary>
        public FolderLevelOptions PdfOutputPathSubLevelThree { get; set; }

        /// <summary>
        /// Gets or sets the pdf Output Path Sub Level Two.
        /// </summary>
        public FolderLevelOptions PdfOutputPathSubLevelTwo { get; set; }

        /// <summary>
        /// Gets or sets the pdf output path type.
        /// </summary>
        public PdfOutputPathType PdfOutputPathType { get; set; }

        #endregion
    }
}
