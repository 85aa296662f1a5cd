/*
 * Base for scheduler view models, holding the displayed date range, a read-only flag, the resource
 * types and the special day slots. ResourceTypes and SpecialSlots are built lazily on first read.
 * ResourceTypes is built through the subclass's SetResourceTypes, and SpecialSlots through
 * SetSpecialSlots, which itself reads ResourceTypes. DisplayStart and DisplayEnd raise no change
 * notification and trigger no rebuild, so whoever changes them must rebuild the dependent
 * collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls;
using Utils.WPF;
using ResourceTimePlanner.Utils;
using System.Diagnostics;

namespace ResourceTimePlanner.Model
{
    public abstract class RenvoLinViewModel : CViewModelBase
    {
        protected ObservableCollection<ResourceType> m_ResourceTypes;
        protected bool m_bIsReadOnly;
        protected ObservableCollection<CSchedulerSlot> m_SpecialSlots;
        protected DateTime m_displayStart;
        protected DateTime m_displayEnd;

        /// <summary>
        /// Subclasses fill their appointment collection and the ResourceTypes collection for the
        /// current range.
        /// </summary>
        protected abstract void SetAppointments();
        protected abstract void SetResourceTypes();

        public ObservableCollection<ResourceType> ResourceTypes
        {
            get
            {
                if (m_ResourceTypes == null)
                {
                    SetResourceTypes();
                }

                return m_ResourceTypes;
            }
            set
            {
                m_ResourceTypes = value;
                OnPropertyChanged(() => ResourceTypes);
            }
        }
        public bool IsReadOnly
        {
            get
            {
                return m_bIsReadOnly;
            }
            set
            {
                m_bIsReadOnly = value;
                OnPropertyChanged(() => IsReadOnly);
            }
        }
        public ObservableCollection<CSchedulerSlot> SpecialSlots
        {
            get
            {
                if (m_SpecialSlots == null)
                {
                    SetSpecialSlots();
                }
                return m_SpecialSlots;
            }
            set
            {
                m_SpecialSlots = value;
                OnPropertyChanged(() => SpecialSlots);
            }
        }
        public DateTime DisplayStart
        {
            get { return m_displayStart; }
            set { m_displayStart = value; }
        }

        public DateTime DisplayEnd
        {
            get { return m_displayEnd; }
            set { m_displayEnd = value; }
        }

        /// <summary>
        /// Whether the scheduler's appointment dialog creates or edits an appointment; an edit
        /// keeps the employee, whom the calendars don't move an appointment to.
        /// </summary>
        public enSchedulerDialogMode DialogMode { get; set; }

        /// <summary>
        /// Builds one slot for each day in the range that lies before today, falls on a holiday, or
        /// belongs to a view marked read-only; ordinary days get no slot. Each slot lists every
        /// resource of every resource type, so the marking covers all resource rows.
        /// </summary>
        protected void SetSpecialSlots()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            ObservableCollection<HolidaysViewModel> holidays = HolidaysViewModel.GetHolidays(DisplayStart, DisplayEnd);
            ObservableCollection<CSchedulerSlot> specialSlots = new ObservableCollection<CSchedulerSlot>();
            ObservableCollection<object> resourceList = new ObservableCollection<object>();
            foreach (ResourceType type in ResourceTypes)
            {
                foreach (IResource resource in type.Resources)
                {
                    resourceList.Add(resource);
                }
            }
            // The upper bound is inclusive and counts whole days: a start of Monday 00:00 and an
            // end of Sunday 00:00 give Days 6, so seven days are checked, Monday through Sunday.
            for (int i = 0; i <= (DisplayEnd.Subtract(DisplayStart)).Days; i++)
            {
                bool isHoliday = RenvoLinUtils.IsHoliday(DisplayStart.AddDays(i), holidays);
                bool isReadOnly = false;

                DateTime now = DateTime.Now;
                // Today's date at midnight, so only days before today become read-only and today
                // itself stays editable.
                DateTime today = new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day);

                if (DisplayStart.AddDays(i).CompareTo(today) < 0)
                {
                    isReadOnly = true;
                }

                // A read-only view marks every day read-only, whatever its date.
                isReadOnly |= this.IsReadOnly;

                if (isReadOnly || isHoliday)
                {
                    CSchedulerSlot slot = new CSchedulerSlot(DisplayStart.AddDays(i), DisplayStart.AddDays(i + 1));
                    slot.IsReadOnly = isReadOnly;
                    slot.IsHoliday = isHoliday;
                    slot.Resources.AddRange(resourceList);
                    specialSlots.Add(slot);
                }
            }
            // The whole collection is replaced through the property so that its change
            // notification reaches bindings.
            SpecialSlots = specialSlots;
            sw.Stop();
        }
        /// <summary>
        /// Returns one-day slots starting at DisplayStart. Unlike SetSpecialSlots the bound is
        /// exclusive, so Monday 00:00 to Sunday 00:00 yields six slots, Monday through Saturday,
        /// and an equal start and end yields none.
        /// </summary>
        protected List<TimeSlot> GetCurrentTimeSlots()
        {
            List<TimeSlot> TimeSlotList = new List<TimeSlot>();
            for (int i=0; i<(DisplayEnd.Subtract(DisplayStart)).Days; i++ )
            {
                DateTime start = DisplayStart.AddDays(i);
                DateTime end = start.AddDays(1);
                TimeSlot TimeSlotInformation = new TimeSlot(start, end);
                TimeSlotList.Add(TimeSlotInformation);
            }

            return TimeSlotList;
        }

    }
}
