extern alias rtp;
using System;
using Itenso.TimePeriod;
using rtp::ResourceTimePlanner;
using rtp::ResourceTimePlanner.Model;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    /// <summary>
    /// The holidays dialog's conflict rule (J42), through the program's HolidaysViewModel as an
    /// Itenso ITimePeriod, and the efficiency of the capacity charts' rows (J47).
    /// </summary>
    public class PeriodRulesTests
    {
        [Fact]
        public void ASelectedDayConflictsWithAHolidayOnlyWhereTheyMeet()
        {
            // A holiday from the 24th to the 26th (end exclusive), as the dialog saves it.
            HolidaysViewModel holiday = new HolidaysViewModel(new tbl_Holidays
            {
                HD_Name = "Christmas",
                HD_Start = new DateTime(2026, 12, 24),
                HD_End = new DateTime(2026, 12, 26)
            });

            Assert.True(holiday.IntersectsWith(new TimeRange(new DateTime(2026, 12, 25), new DateTime(2026, 12, 26))));
            Assert.False(holiday.IntersectsWith(new TimeRange(new DateTime(2026, 12, 28), new DateTime(2026, 12, 29))));
            Assert.False(holiday.IntersectsWith(new TimeRange(new DateTime(2026, 12, 20), new DateTime(2026, 12, 23))));
        }

        [Fact]
        public void ChartRowsGiveTheTruncatedEfficiency()
        {
            CDepartmentStatisticsDataModel row = new CDepartmentStatisticsDataModel
            {
                CapacityTotalMinutes = 300,
                CapacityPlannedMinutes = 250
            };

            Assert.Equal(83, row.EfficiencyPercent);
            Assert.Equal("83%", row.EfficiencyFormatted);

            row.CapacityTotalMinutes = 0;
            Assert.Equal(0, row.EfficiencyPercent);
        }
    }
}
