extern alias rtp;
using System;
using System.Globalization;
using rtp::ResourceTimePlanner.Properties;
using rtp::ResourceTimePlanner.Utils;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    /// <summary>
    /// The calendar weeks in the schedulers' week headers, through RenvoLinUtils.GetIncludedCalendarWeeks.
    /// </summary>
    public class SchedulerHeaderTests
    {
        [Fact]
        public void TheWeekHeaderNamesTheIsoWeeks()
        {
            // 1 January 2026 is a Thursday, so ISO week 1 of 2026 begins on 29 December 2025.
            DateTimeFormatInfo dfi = CultureInfo.CreateSpecificCulture("de-DE").DateTimeFormat;

            Assert.Equal(Resources.CalendarWeekShortCut + " 2", RenvoLinUtils.GetIncludedCalendarWeeks(new DateTime(2026, 1, 5), new DateTime(2026, 1, 12), dfi));
        }
    }
}
