using System;


using Telerik.Windows.Controls.ScheduleView;


namespace ResourceTimePlanner.Model
{
    public class SchedulerSlot : Slot
    {
        private bool m_bIsHoliday;

        public bool IsHoliday
        {
            get { return m_bIsHoliday; }
        }

        /// <summary>
        ///     Ctor for an SchedulerSlot.
        /// </summary>
        /// <param name="start">The start of the slot.</param>
        /// <param name="end">The end of the slot.</param>
        /// <param name="bIsReadOnly">Whether the slot would be read-only.</param>
        public SchedulerSlot(DateTime start, DateTime end, bool bIsReadOnly, bool bIsHoliday)
        {
            this.Start = start;
            this.End = end;
            this.IsReadOnly = bIsReadOnly;
            m_bIsHoliday = bIsHoliday;
            
        }


    }

}
