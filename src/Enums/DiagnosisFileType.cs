/*
 * Classifies diagnosis files; Unknown is first, so the default zero value means Unknown.
 */
namespace MonitoringService.Enums
{
    public enum DiagnosisFileType
    {
        Unknown,
        Protocol,
        EntirePage,
        Screenshot,
        InitialQuickTest,
        InitialQuickTextWithFaultData,
        FinalQuickTest,
        FinalQuickTestWithFaultData,
        Picture,
        SessionProtocol,
        AfterSalesTrace
    }
}
