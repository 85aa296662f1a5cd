extern alias rtp;
using rtp::ResourceTimePlanner.Model;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    /// <summary>
    /// The efficiency of the capacity charts' rows.
    /// </summary>
    public class ChartRowTests
    {
        [Fact]
        public void ChartRowsGiveTheTruncatedEfficiency()
        {
            // 100 * 200 / 300 is 66.7: the row truncates to 66 (rounding would give 67).
            CDepartmentStatisticsDataModel row = new CDepartmentStatisticsDataModel
            {
                CapacityTotalMinutes = 300,
                CapacityPlannedMinutes = 200
            };

            Assert.Equal(66, row.EfficiencyPercent);
            Assert.Equal("66%", row.EfficiencyFormatted);

            row.CapacityTotalMinutes = 0;
            Assert.Equal(0, row.EfficiencyPercent);
        }
    }
}
