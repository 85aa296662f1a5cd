/*
 * Checks the order in which SectionViewModel.OrderSections sorts sections: by number as a version,
 * then by name, then by id.
 */
extern alias rtp;
using System.Linq;
using rtp::ResourceTimePlanner.Model;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    /// <summary>
    /// The order of sections in the project tree, through SectionViewModel.OrderSections.
    /// </summary>
    public class ProjectTreeTests
    {
        private static tbl_Sections Section(long lId, string strNumber, string strName)
        {
            return new tbl_Sections { S_ID = lId, S_SectionNumber = strNumber, S_Name = strName };
        }

        [Fact]
        public void SectionsAreOrderedByNumberAsVersionThenByNameThenById()
        {
            tbl_Sections[] liSections =
            {
                Section(1, "2.10", "a"), Section(2, "10", "b"), Section(3, "2.9", "c"),
                Section(4, "1", "z"), Section(6, "1", "y"), Section(5, "1", "y")
            };

            long[] liOrder = SectionViewModel.OrderSections(liSections).Select(s => s.S_ID).ToArray();

            // Traced: the three "1" sections come first, y before z by name, and the two y
            // sections by id, 5 then 6; then "2.9" before "2.10" (9 < 10), and "10" comes last
            // since 10 > 2.
            Assert.Equal(new long[] { 5, 6, 4, 3, 1, 2 }, liOrder);
        }
    }
}
