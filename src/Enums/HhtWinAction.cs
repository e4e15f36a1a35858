/*
 * HhtWin event actions; Unknown is last, so the default zero value is Begin.
 */
namespace MonitoringService.Enums
{
    public enum HhtWinAction
    {
        Begin,
        Error,
        Completed,
        Unknown
    }
}
