/*
 * Immutable settings snapshot under short property names, all nullable, carrying the same values
 * as Settings.
 */
namespace MonitoringService.DataTransferObjects;

using Enums;

public class UserSettingsDto
{
    /// <summary>
    /// Maps cloudService to C, defaultPaperPrinter to P and pdfOutputPathType to T, and sub levels
    /// one, two and three to L1, L2 and L3.
    /// </summary>
    public UserSettingsDto(CloudService? cloudService, string? defaultPaperPrinter, PdfOutputPathType? pdfOutputPathType, FolderLevelOptions? pdfOutputPathSubLevelOne, FolderLevelOptions? pdfOutputPathSubLevelTwo, FolderLevelOptions? pdfOutputPathSubLevelThree)
    {
        this.C = cloudService;
        this.P = defaultPaperPrinter;
        this.T = pdfOutputPathType;
        this.L1 = pdfOutputPathSubLevelOne;
        this.L2 = pdfOutputPathSubLevelTwo;
        this.L3 = pdfOutputPathSubLevelThree;
    }

    public CloudService? C { get; }

    public FolderLevelOptions? L1 { get; }

    public FolderLevelOptions? L2 { get; }

    public FolderLevelOptions? L3 { get; }

    public string? P { get; }

    public PdfOutputPathType? T { get; }
}
