/*
 * Converts the current time, or text in yyyy/MM/dd form, through one shared PersianCalendar; Today
 * simply returns GetNowDate.
 */
using System;
using System.Globalization;

namespace Melralor.ir
{
    /// <summary>
    /// Persian (solar hijri) calendar dates as "yyyy/MM/dd" text.
    /// </summary>
    public static class PersianDate
    {
        static readonly PersianCalendar Calendar = new PersianCalendar();

        public static string GetNowDate()
        {
            var now = DateTime.Now;
            return string.Format("{0:0000}/{1:00}/{2:00}", Calendar.GetYear(now), Calendar.GetMonth(now), Calendar.GetDayOfMonth(now));
        }

        public static string Today()
        {
            return GetNowDate();
        }

        public static DateTime GetDate(string date)
        {
            // Needs the year/month/day order that GetNowDate writes; fewer than three parts or
            // non-numeric parts throw, and the result is at midnight.
            var parts = date.Split('/');
            return Calendar.ToDateTime(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), 0, 0, 0, 0);
        }

        public static DayOfWeek GetWeek(DateTime date)
        {
            return Calendar.GetDayOfWeek(date);
        }
    }
}
