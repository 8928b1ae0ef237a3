using System;

namespace IxvoLia.Unity
{
    /// <summary>
    /// Date text as the account tables store it.
    /// </summary>
    public static class DateTimeExtension
    {
        /// <summary>
        /// The date as "yyyy-MM-dd HH:mm:ss", e.g. 2016-09-01 08:30:00.
        /// </summary>
        public static string ToFormat(this DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
