/*
 * Calendar hour as a value object; the constructor stores any ints without range checks.
 */
namespace MonitoringService.DataTransferObjects;

using System.Collections.Generic;

public class DateAndHour(int year, int month, int day, int hour) : ValueObject
{
    public int Day { get; } = day;

    public int Hour { get; } = hour;

    public int Month { get; } = month;

    public int Year { get; } = year;

    /// <summary>
    /// Feeds the four parts to the ValueObject base in the order Year, Month, Day, Hour.
    /// </summary>
    protected override IEnumerable<object> GetAtomicValues()
    {
        yield return this.Year;
        yield return this.Month;
        yield return this.Day;
        yield return this.Hour;
    }
}
