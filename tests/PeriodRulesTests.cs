extern alias rtp;
using System;
using Itenso.TimePeriod;
using rtp::ResourceTimePlanner;
using rtp::ResourceTimePlanner.Model;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    /// <summary>
    /// Period rules of the holidays dialog (J42) and the capacity charts (J47), through the
    /// program's classes that implement Itenso's ITimePeriod.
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
        public void ChartRowsGiveTheTruncatedEfficiencyAndTheirPeriodRelation()
        {
            CDepartmentStatisticsDataModel row = new CDepartmentStatisticsDataModel
            {
                Start = new DateTime(2026, 1, 5),
                End = new DateTime(2026, 1, 10),
                DisplayState = enDisplayStates.Planning,
                CapacityTotalMinutes = 300,
                CapacityPlannedMinutes = 250
            };

            Assert.Equal(83, row.EfficiencyPercent);
            Assert.Equal("83%", row.EfficiencyFormatted);
            Assert.True(row.HasInside(new TimeRange(new DateTime(2026, 1, 6), new DateTime(2026, 1, 7))));
            Assert.True(row.IntersectsWith(new TimeRange(new DateTime(2026, 1, 10), new DateTime(2026, 1, 12))));
            Assert.False(row.OverlapsWith(new TimeRange(new DateTime(2026, 1, 10), new DateTime(2026, 1, 12))));

            row.CapacityTotalMinutes = 0;
            Assert.Equal(0, row.EfficiencyPercent);
        }
    }
}
