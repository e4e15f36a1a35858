/*
 * Turns a DateAndHour into a local-kind DateTime with minute and second zero. Out-of-range parts,
 * such as hour 24, make the DateTime constructor throw ArgumentOutOfRangeException.
 */
namespace MonitoringService.DataTransferObjects;

public static class DateAndHourExtension
{
    public static DateTime GetLocalDateAndHour(this DateAndHour dateAndHour)
    {
        return new DateTime(dateAndHour.Year, dateAndHour.Month, dateAndHour.Day, dateAndHour.Hour, 0, 0, DateTimeKind.Local);
    }
}
