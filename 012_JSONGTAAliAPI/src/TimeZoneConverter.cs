/*
 * Converts nullable timestamps between Beijing time and US Pacific time using two time zones built
 * in code, so no system zone lookup is involved. Both extension methods return null for null
 * input. They mark the value Unspecified before converting, so its original Kind never changes
 * which zone it is read in.
 */
using System;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// 北京时间与平台（速卖通）所用美国太平洋时间的换算
    /// </summary>
    internal static class TimeZoneConverter
    {
        private static readonly TimeZoneInfo ChinaTime = TimeZoneInfo.CreateCustomTimeZone("China Standard Time", TimeSpan.FromHours(8), "China Standard Time", "China Standard Time");

        // 美国太平洋时间：UTC-8，3月第二个周日2:00至11月第一个周日2:00为夏令时
        private static readonly TimeZoneInfo PacificTime = TimeZoneInfo.CreateCustomTimeZone("Pacific Standard Time", TimeSpan.FromHours(-8), "Pacific Standard Time", "Pacific Standard Time", "Pacific Daylight Time",
            new[]
            {
                TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(DateTime.MinValue.Date, DateTime.MaxValue.Date, TimeSpan.FromHours(1),
                    TimeZoneInfo.TransitionTime.CreateFloatingDateRule(new DateTime(1, 1, 1, 2, 0, 0), 3, 2, DayOfWeek.Sunday),
                    TimeZoneInfo.TransitionTime.CreateFloatingDateRule(new DateTime(1, 1, 1, 2, 0, 0), 11, 1, DayOfWeek.Sunday))
            });

        /// <summary>
        /// 北京时间转美国太平洋时间
        /// </summary>
        public static DateTime? CnTimeToUsTimeConverter(this DateTime? value)
        {
            if (value == null)
            {
                return null;
            }

            return TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(value.Value, DateTimeKind.Unspecified), ChinaTime, PacificTime);
        }

        /// <summary>
        /// 美国太平洋时间转北京时间
        /// </summary>
        public static DateTime? UsTimeToCnTimeConverter(this DateTime? value)
        {
            if (value == null)
            {
                return null;
            }

            return TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(value.Value, DateTimeKind.Unspecified), PacificTime, ChinaTime);
        }
    }
}
