/*
 * Five mutable classes that carry the same values as the short-named DTOs under readable names.
 * DiagnosisFileTypeCount matches FileTypeQuotaDto, FileNameAndSize matches FileNameAndSizeDto,
 * FileSizeCount matches FileSizeCountDto, Quota matches DocumentQuotaDto and Settings matches
 * UserSettingsDto. Each primary constructor parameter only seeds its property, and any later
 * setter write replaces that value.
 */
namespace MonitoringService.DataTransferObjects;

/// <summary>
/// Positional order is type, printed, received; swapping the two int arguments still compiles.
/// </summary>
public class DiagnosisFileTypeCount(
    Enums.DiagnosisFileType type,
    int printedDocuments,
    int receivedDocuments)
{
    public int PrintedDocuments { get; set; } = printedDocuments;

    public int ReceivedDocuments { get; set; } = receivedDocuments;

    public Enums.DiagnosisFileType Type { get; set; } = type;
}

public class FileNameAndSize(string name, long length)
{
    public long Length { get; set; } = length;

    public string Name { get; set; } = name;
}

public class FileSizeCount(Enums.FileSizeGroup fileSizeGroup, int count)
{
    public int Count { get; set; } = count;

    public Enums.FileSizeGroup FileSizeGroup { get; set; } = fileSizeGroup;
}

/// <summary>
/// Parameters avg and max feed AvgSize and MaxSize, while every other parameter matches its
/// property name. Any counter or list may be null.
/// </summary>
public class Quota(
    long? received,
    long? printed,
    long? collected,
    long? uploaded,
    long? notes,
    long? avg,
    long? max,
    List<DiagnosisFileTypeCount>? diagnosisFileTypeQuota,
    List<FileSizeCount>? fileSizeQuota,
    List<FileNameAndSize>? fileNameAndSize)
{
    public long? AvgSize { get; set; } = avg;

    public long? Collected { get; set; } = collected;

    public List<DiagnosisFileTypeCount>? DiagnosisFileTypeQuota { get; set; } = diagnosisFileTypeQuota;

    public List<FileNameAndSize>? FileNameAndSize { get; set; } = fileNameAndSize;

    public List<FileSizeCount>? FileSizeQuota { get; set; } = fileSizeQuota;

    public long? MaxSize { get; set; } = max;

    public long? Notes { get; set; } = notes;

    public long? Printed { get; set; } = printed;

    public long? Received { get; set; } = received;

    public long? Uploaded { get; set; } = uploaded;
}

/// <summary>
/// Constructor order is service, printer, path type, then sub levels one, two and three. The
/// properties are declared alphabetically, so sub level three comes before two.
/// </summary>
public class Settings(
    Enums.CloudService? cloudService,
    string? defaultPaperPrinter,
    Enums.PdfOutputPathType? pdfOutputPathType,
    Enums.FolderLevelOptions? pdfOutputPathSubLevelOne,
    Enums.FolderLevelOptions? pdfOutputPathSubLevelTwo,
    Enums.FolderLevelOptions? pdfOutputPathSubLevelThree)
{
    public Enums.CloudService? CloudService { get; set; } = cloudService;

    public string? DefaultPaperPrinter { get; set; } = defaultPaperPrinter;

    public Enums.FolderLevelOptions? PdfOutputPathSubLevelOne { get; set; } = pdfOutputPathSubLevelOne;

    public Enums.FolderLevelOptions? PdfOutputPathSubLevelThree { get; set; } = pdfOutputPathSubLevelThree;

    public Enums.FolderLevelOptions? PdfOutputPathSubLevelTwo { get; set; } = pdfOutputPathSubLevelTwo;

    public Enums.PdfOutputPathType? PdfOutputPathType { get; set; } = pdfOutputPathType;
}
