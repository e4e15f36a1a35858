/*
 * Immutable file entry; the constructor stores name in N and length in L.
 */
namespace MonitoringService.DataTransferObjects;

public class FileNameAndSizeDto
{
    public FileNameAndSizeDto(string name, long length)
    {
        this.N = name;
        this.L = length;
    }

    public long L { get; }

    public string N { get; }
}
