extern alias rtp;
using System;
using System.Threading;
using rtp::ResourceTimePlanner.Model;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    /// <summary>
    /// Editing bars in the Gantt chart: the Start and Finish setters of a row with a successor.
    /// </summary>
    public class GanttItemTests
    {
        [Fact]
        public void AFinishOverASuccessorMovesItAndALaterStartIsRefused()
        {
            ItemBaseGanttViewModel task = new ItemBaseGanttViewModel();
            task.Start = new DateTime(2026, 3, 2, 10, 0, 0);
            task.Start = new DateTime(2026, 3, 2, 8, 0, 0);
            task.Finish = new DateTime(2026, 3, 2, 12, 0, 0);
            ItemBaseGanttViewModel successor = new ItemBaseGanttViewModel();
            successor.Start = new DateTime(2026, 3, 2, 13, 0, 0);
            task.Successors.Add(successor);

            // The successor has no MaxFinish: it moves to the new finish.
            task.Finish = new DateTime(2026, 3, 2, 14, 0, 0);
            Assert.Equal(new DateTime(2026, 3, 2, 14, 0, 0), successor.Start);

            // The successor is dragged back to 13:00, so the finish runs past its start and a
            // later start is refused; the start before the last move (10:00) is later still and
            // is not assigned back. Assigning it back would call the setter again without end: on
            // a thread with a small stack, that ends in a StackOverflowException that the test
            // catches.
            successor.Start = new DateTime(2026, 3, 2, 13, 0, 0);
            Exception exSetStart = null;
            Thread thSetStart = new Thread(() => { try { task.Start = new DateTime(2026, 3, 2, 9, 0, 0); } catch (Exception ex) { exSetStart = ex; } }, 256 * 1024);
            thSetStart.Start();
            Assert.True(thSetStart.Join(10000));
            Assert.Null(exSetStart);
            Assert.Equal(new DateTime(2026, 3, 2, 8, 0, 0), task.Start);
        }
    }
}
