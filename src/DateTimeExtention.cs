/*
 * Extension helpers for DateTime and TimeSpan. They produce zero-padded hour:minute text, relative
 * "N unit" gap strings with Vietnamese or English unit words, day bounds, day and week arithmetic,
 * and a millisecond count from a 1970 epoch shifted by seven hours. Both GetDistance overloads
 * pick the largest unit that the tick gap strictly exceeds. They take the unit word from the
 * Get...Name helpers, which match the language tag by substring. The week helpers read
 * CultureInfo.CurrentCulture on every call, so their results follow the current thread's culture.
 */
using Sytevo.CommonLib;
using System;
using System.Globalization;
using System.Linq;

public static class DateTimeExtention
{
    public static string ToHourMinuteString(this TimeSpan time)
    {
        // Each part is padded by prefixing "0" when it is under 10. TimeSpan.Hours is only the
        // hour component, so whole days are dropped: 1 day 2 h 5 min gives "02:05".
        return (time.Hours >= 10 ? string.Format("{0}", time.Hours) : string.Format("0{0}", time.Hours)) 
            + ":" + 
            (time.Minutes >= 10 ? string.Format("{0}", time.Minutes) : string.Format("0{0}", time.Minutes));
    }
    public static string GetDayName(string lang)
    {
        // A null tag is treated as "en-us", which falls through to the English word. Lowering the
        // tag first lets "VI-VN" match.
        if (lang == null) lang = "en-us";
        else lang = lang.ToLower();
        // This is a substring test, so any tag containing "vi" or "vn" anywhere gets the
        // Vietnamese word and every other tag gets English. The same test is repeated in each
        // Get...Name helper.
        if (lang.Contains("vi") || lang.Contains("vn"))
        {
            return "ngày";
        }
        return "days";
    }

    public static string GetHourName(string lang)
    {
        if (lang == null) lang = "en-us";
        else lang = lang.ToLower();
        if (lang.Contains("vi") || lang.Contains("vn"))
        {
            return "giờ";
        }
        return "hour";
    }
    public static string GetMinuteName(string lang)
    {
        if (lang == null) lang = "en-us";
        else lang = lang.ToLower();
        if (lang.Contains("vi") || lang.Contains("vn"))
        {
            return "phút";
        }
        return "min";
    }
    public static string GetSecondName(string lang)
    {
        if (lang == null) lang = "en-us";
        else lang = lang.ToLower();
        if (lang.Contains("vi") || lang.Contains("vn"))
        {
            return "giây";
        }
        return "sec";
    }
    public static string GetWeekName(string lang)
    {
        if (lang == null) lang = "en-us";
        else lang = lang.ToLower();
        if (lang.Contains("vi") || lang.Contains("vn"))
        {
            return "tuần";
        }
        return "weeks";
    }
    /// <summary>
    /// Shows the gap in its largest whole unit, truncated. A gap of 90 minutes gives "1 hour". The
    /// tests are strict, so exactly one day shows as "24 hour".
    /// </summary>
    public static string GetDistance(this DateTime date, DateTime enddate, string lang)
    {
        // The distance is negative when enddate precedes date. Every threshold test then fails and
        // the seconds branch runs, so minus 5 minutes gives "-300 sec".
        long distance = enddate.Ticks - date.Ticks;
        if (distance > TimeSpan.TicksPerDay)
        {
            // Integer division truncates, so 47 hours gives "1 days".
            long _distance = distance / TimeSpan.TicksPerDay;
            return string.Format("{0} {1}", _distance, GetDayName(lang));
        }
        if (distance > TimeSpan.TicksPerHour)
        {
            // This branch only sees gaps of at most one day, so the quotient is at most 24 and
            // fits in int.
            int _distance = (int)(distance / TimeSpan.TicksPerHour);
            return string.Format("{0} {1}", _distance, GetHourName(lang));
        }
        if (distance > TimeSpan.TicksPerMinute)
        {
            int _distance = (int)(distance / TimeSpan.TicksPerMinute);
            return string.Format("{0} {1}", _distance, GetMinuteName(lang));
        }
        {
            // This branch covers gaps of one minute or less: 59.9 s gives "59 sec" and exactly 60
            // s gives "60 sec".
            long _distance = distance / TimeSpan.TicksPerSecond;
            return string.Format("{0} {1}", _distance, GetSecondName(lang));
        }
    }
    public static string GetDistance(this DateTime date, string lang)
    {
        // This overload measures from the value to DateTime.Now, using local time and raw ticks
        // whatever the value's Kind. A future date therefore lands in the seconds branch with a
        // negative count.
        long distance = DateTime.Now.Ticks - date.Ticks;
        if (distance > TimeSpan.TicksPerDay)
        {
            long _distance = distance / TimeSpan.TicksPerDay;
            return string.Format("{0} {1}", _distance, GetDayName(lang));
        }
        if (distance > TimeSpan.TicksPerHour)
        {
            int _distance = (int)(distance / TimeSpan.TicksPerHour);
            return string.Format("{0} {1}", _distance, GetHourName(lang));
        }
        if (distance > TimeSpan.TicksPerMinute)
        {
            int _distance = (int)(distance / TimeSpan.TicksPerMinute);
            return string.Format("{0} {1}", _distance, GetMinuteName(lang));
        }
        {
            long _distance = distance / TimeSpan.TicksPerSecond;
            return string.Format("{0} {1}", _distance, GetSecondName(lang));
        }
    }
    /// <summary>
    /// 晓天，日期的0点
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public static DateTime BeginTimeOfDay(this DateTime date)
    {
        // The time of day is dropped, and because this constructor takes no kind, the result's
        // Kind is Unspecified.
        DateTime begin = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
        return begin;
    }

    /// <summary>
    /// 当日最后一刻的时间
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public static DateTime EndTimeOfDay(this DateTime date)
    {
        // The result is the last whole second of the day, so a tick such as 23:59:59.5 is later
        // than it.
        DateTime end = new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);
        return end;
    }
    /// <summary>
    /// 获取当前时间与指定时间相差的天数
    /// </summary>
    /// <param name="date2"></param>
    /// <param name="date"></param>
    /// <returns></returns>
    public static int CompareDayTo(this DateTime date2, DateTime date)
    {
        // Divides by seconds, then by the seconds in a day, truncating toward zero: 36 hours gives 1
        // and minus 36 hours gives -1.
        long seconds = (date2.Ticks - date.Ticks) / TimeSpan.TicksPerSecond;//计算时间戳
        int days = (int)(seconds / TimeSpan.SecondsPerDay);//用两个时间戳相减（秒）除以一天的秒数就是天数，
        return days;
    }
    public static long ToLongTime(this DateTime datetime)
    {
        var time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // The epoch is moved seven hours later before it is subtracted. The input's ticks are used
        // as they are, regardless of its Kind.
        time = time.AddHours(7);
        long ticks = time.Ticks;
        // There are 10,000 ticks per millisecond. An input of 1970-01-01 08:00:00 gives 3,600,000.
        long ts = (datetime.Ticks - ticks) / TimeSpan.TicksPerMillisecond;   //除10000调整为13位             
        return ts;
    }
    public static DateTime ToDate(this DateTime datetime)
    {
        // The date is formatted day-first, then read back by the ToDateTime extension with the
        // original value passed as the second argument.
        return datetime.ToString("dd/MM/yyyy").ToDateTime(datetime);
    }
    public static bool Between(this DateTime datetime, DateTime date1, DateTime date2)
    {
        // Both ends are inclusive. When date1 is later than date2, no value can satisfy both
        // tests, so the result is false.
        return date1.CompareTo(datetime) <= 0 && date2.CompareTo(datetime) >= 0;
    }
    public static DateTime AddWeeks(this DateTime datetime, int weeks)
    {
        CultureInfo currCulture = CultureInfo.CurrentCulture;
        // Days since the culture's first day, wrapped into 0-6: with weeks starting on Monday, a
        // Sunday steps back 6 days.
        DateTime firstDay = datetime.AddDays(-((7 + datetime.DayOfWeek.ToInt() - currCulture.DateTimeFormat.FirstDayOfWeek.ToInt()) % 7));
        // A negative count returns the week's first day moved back that many weeks. Zero or more
        // returns the last day of the week that many weeks ahead. With Monday-first weeks,
        // Wednesday the 10th and weeks = 1 give Monday the 8th plus 13 days, which is Sunday the
        // 21st. The time of day is kept.
        if (weeks < 0)
        {
            return firstDay.AddDays(weeks * 7);
        }
        else
        {
            return firstDay.AddDays((weeks + 1) * 7 - 1);
        }
    }

    /// <summary>
    /// 计算一年中的第几周
    /// </summary>
    /// <param name="datetime"></param>
    /// <returns></returns>
    public static int GetWeekOfYear(this DateTime datetime)
    {
        CultureInfo currCulture = CultureInfo.CurrentCulture;
        // The week number depends on the current culture's CalendarWeekRule and first day of the
        // week, so the same date can get different numbers under different cultures.
        return currCulture.Calendar.GetWeekOfYear(datetime, currCulture.DateTimeFormat.CalendarWeekRule, currCulture.DateTimeFormat.FirstDayOfWeek);
    }

    public static int NumberOfParticularDaysInMonth(this DayOfWeek dayOfWeek, int year, int month)
    {
        var firstDayOfMonth = new DateTime(year, month, 1);
        // The day count is the span from the 1st of this month to the 1st of the next: 29 for
        // February 2024.
        var days = firstDayOfMonth.AddMonths(1).Subtract(firstDayOfMonth).Days;
        // Each day of the month is built and those falling on the given weekday are counted. A
        // 31-day month starting on a Monday has five Mondays, Tuesdays and Wednesdays.
        return Enumerable.Range(1, days)
            .Select(item => new DateTime(year, month, item))
            .Where(date => date.DayOfWeek == dayOfWeek)
            .Count();
    }
}
