/*
 * Location kind of a PDF output path; None is last, so the default value is DriveC.
 */
namespace MonitoringService.Enums
{
    public enum PdfOutputPathType
    {
        DriveC,
        OtherDrive,
        Network,
        None
    }
}
