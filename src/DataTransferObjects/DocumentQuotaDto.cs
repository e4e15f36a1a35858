/*
 * Holds document quota counters and file lists, all nullable, under short property names.
 * PdfCenterApplicationDataDto.ToString writes these names out as JSON keys.
 */
namespace MonitoringService.DataTransferObjects;

public class DocumentQuotaDto
{
    /// <summary>
    /// Maps each parameter to one short property: received to R, printed to P, collected to C,
    /// uploaded to U, notes to N, avg to S, max to Ms, and the three lists to T, F and FaS.
    /// </summary>
    public DocumentQuotaDto(
        long? received,
        long? printed,
        long? collected,
        long? uploaded,
        long? notes,
        long? avg,
        long? max,
        List<FileTypeQuotaDto>? fileTypeQuotaDtos,
        List<FileSizeCountDto>? fileSizeQuota,
        List<FileNameAndSizeDto>? fileNameAndSize)
    {
        this.R = received;
        this.P = printed;
        this.C = collected;
        this.U = uploaded;
        this.N = notes;
        this.S = avg;
        this.Ms = max;
        this.T = fileTypeQuotaDtos;
        this.F = fileSizeQuota;
        this.FaS = fileNameAndSize;
    }

    public long? C { get; }

    public List<FileSizeCountDto>? F { get; }

    public List<FileNameAndSizeDto>? FaS { get; }

    public long? Ms { get; }

    public long? N { get; }

    public long? P { get; }

    public long? R { get; }

    public long? S { get; }

    public List<FileTypeQuotaDto>? T { get; }

    public long? U { get; }
}
