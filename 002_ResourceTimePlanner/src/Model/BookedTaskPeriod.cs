using System;
using Itenso.TimePeriod;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// A period in which a task occupies its resource, as the calendars book it into the working
    /// times.
    /// </summary>
    public class BookedTaskPeriod : TimeRange
    {
        public tbl_Task Task { get; private set; }

        public BookedTaskPeriod(DateTime start, DateTime end, tbl_Task task)
            : base(start, end)
        {
            Task = task;
        }

        /// <summary>
        /// Equal when both book the same task over the same period.
        /// </summary>
        public override bool Equals(object obj)
        {
            BookedTaskPeriod other = obj as BookedTaskPeriod;
            return other != null && object.Equals(Task, other.Task) && IsSamePeriod(other);
        }

        public override int GetHashCode()
        {
            return Task == null ? 0 : Task.GetHashCode();
        }
    }
}
