/*
 * Builds a timestamp from SystemClock.Now: the date formatted with a table pattern under invariant
 * culture, followed by a week number formatted with a second table pattern. Because it reads
 * SystemClock, tests can fix the result by injecting a time.
 */
using System;
using System.Text;
using System.Globalization;

internal static class TimestampFormatter
{
    /// <summary>
    /// Creates a string from the current date followed by its week number
    /// </summary>
    /// <returns>The converted date</returns>
    internal static string FormatCurrent()
    {
        StringBuilder returnStringBuilder;

        DateTime actualDateTime = SystemClock.Now;

        returnStringBuilder = new StringBuilder();

        returnStringBuilder.Append(actualDateTime.ToString(StringTable.GetString(32802), CultureInfo.InvariantCulture));

        returnStringBuilder.Append(GetWeekString(actualDateTime));

        return returnStringBuilder.ToString();
    }


    private static string GetWeekString(DateTime dateTime)
    {
        int weekOfYear;

        var calendar = CultureInfo.InvariantCulture.Calendar;

        DayOfWeek dayOfWeek = calendar.GetDayOfWeek(dateTime);

        // Moving Monday through Wednesday forward three days lands on the Thursday to Saturday of
        // the same week, so the week is judged by its Thursday as ISO 8601 numbering does. Without
        // this, a late-December Monday whose Thursday falls in January would be reported as week
        // 53 rather than week 1.
        if(dayOfWeek >= DayOfWeek.Monday && dayOfWeek <= DayOfWeek.Wednesday)
        {
            dateTime = dateTime.AddDays(3);
        }

        weekOfYear = calendar.GetWeekOfYear(
            dateTime,
            CalendarWeekRule.FirstFourDayWeek,
            DayOfWeek.Monday);

        // The number is at most 53 and is formatted with a pattern taken from the table.
        return weekOfYear.ToString(StringTable.GetString(32807));
    }
}
