/*
 * Immutable count per FileSizeGroup; the constructor stores the group in G and the count in C.
 */
namespace MonitoringService.DataTransferObjects;

using Enums;

public class FileSizeCountDto
{
    public FileSizeCountDto(FileSizeGroup fileSizeGroup, int count)
    {
        this.G = fileSizeGroup;
        this.C = count;
    }

    public int C { get; }

    public FileSizeGroup G { get; }
}
