/*
 * Date-text helpers: one rewrites d/M/yyyy as yyyy-MM-dd and returns any other text unchanged, the
 * other maps 0–6 to Sunday–Saturday.
 */
using System;
using System.Globalization;

public class General
{
    public static string DateConversion(string date)
    {
        DateTime value;
        if (DateTime.TryParseExact(date, "d/M/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            return value.ToString("yyyy-MM-dd");
        return date;
    }

    public static string GetDay(int day)
    {
        return CultureInfo.InvariantCulture.DateTimeFormat.GetDayName((DayOfWeek)day);
    }
}
