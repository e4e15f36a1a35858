/*
 * Selects which value IDiagnosisPlatformApiHelper.GetXus21StateValue reads from an
 * IXusStateInformation source.
 */
namespace MonitoringService.Enums
{
    public enum XusStateInformationProperty
    {
        LocalStateMode,
        LocalStateState,
        LocalStateXusVersion,
        UpstreamOverallState,
        RdsStateState,
        RdsStateXusVersion,
        RdsStateSystemNumber
    }
}
