/*
 * Per-file-type document counts: the constructor puts the type in T, the printed count in Pd and
 * the received count in Rd, none of them nullable.
 */
namespace MonitoringService.DataTransferObjects;

using Enums;

public class FileTypeQuotaDto
{
    public FileTypeQuotaDto(DiagnosisFileType diagnosisFileType, int printedDocuments, int receivedDocuments)
    {
        this.T = diagnosisFileType;
        this.Pd = printedDocuments;
        this.Rd = receivedDocuments;
    }

    public int Pd { get; }

    public int Rd { get; }

    public DiagnosisFileType T { get; }
}
