/*
 * Schedule-view slot that adds a holiday flag and keeps it when the slot is cloned or copied,
 * together with the base slot's times, read-only state, recurrence pattern and resources.
 */
using System;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Model
{
    public class CSchedulerSlot : Slot
    {

        #region Properties

        public bool IsHoliday
        {
            get;
            set;
        }

        #endregion


        public CSchedulerSlot(DateTime start, DateTime end)
            : base(start, end)
        {
        }

        /// <summary>
        /// Builds a new slot of this type so IsHoliday survives, then adds the same resource
        /// objects to it one by one.
        /// </summary>
        public override Slot Copy()
        {
            CSchedulerSlot copy = new CSchedulerSlot(Start, End);
            copy.Start = this.Start;
            copy.End = this.End;
            copy.IsReadOnly = this.IsReadOnly;
            copy.RecurrencePattern = this.RecurrencePattern;
            copy.IsHoliday = IsHoliday;
            // If the new slot has no resource collection, the copy is returned without resources.
            if (copy.Resources == null)
                return copy;

            copy.Resources.Clear();

            foreach (IResource resource in this.Resources)
                copy.Resources.Add(resource);
            return copy;
        }

        public void CopyFrom(Slot other)
        {
            // Any other slot has no holiday flag, so the base copy is used and IsHoliday keeps its
            // current value.
            if (!(other is CSchedulerSlot))
            {
                base.CopyFrom(other);
                return;
            }

            CSchedulerSlot otherSlot = (CSchedulerSlot)other;
            this.Start = otherSlot.Start;
            this.End = otherSlot.End;
            this.IsReadOnly = otherSlot.IsReadOnly;
            this.RecurrencePattern = otherSlot.RecurrencePattern;
            IsHoliday = otherSlot.IsHoliday;

            if (this.Resources == null)
                return;

            // Clearing first makes the resources match the source instead of adding to what was
            // there.
            this.Resources.Clear();

            foreach (IResource resource in otherSlot.Resources)
                this.Resources.Add(resource);
        }
   
        

    }
}
