/*
 * View model for the employees' absence schedule. It loads holiday, training and illness
 * appointments for the display range from a HumanResourceCalendarCollection, lists employees as
 * resources, and shows formatted absence totals. Appointments and the totals load lazily on first
 * read. Refresh discards the cached collection and reloads slots, appointments, resources and
 * statistics, in that order. The statistics read the collection that SetAppointments builds, so
 * appointments have to be loaded before the totals.
 */
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Utils;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Model
{
    public class CEmployeesAbsenceSchedulerVM : RenvoLinViewModel
    {
        #region Private Attributes
        /// <summary>
        /// Holds the data for the current display range. Both the appointment list and the totals
        /// are taken from it.
        /// </summary>
        private HumanResourceCalendarCollection m_CalendarCollection = null;
        private ObservableCollection<CHumanResourceAbsenceAppointmentVieModel> m_Appointments;
        private string m_strTotalTimesHolidays;
        private string m_strTotalTimesTrainings;
        private string m_strTotalTimesIllness;
        #endregion
        #region Properties
        public HumanResourceCalendarCollection CalendarCollection
        {
            get { return m_CalendarCollection; }
        }
        /// <summary>
        /// The first read triggers SetAppointments, which stores its result through this setter and
        /// raises PropertyChanged.
        /// </summary>
        public ObservableCollection<CHumanResourceAbsenceAppointmentVieModel> Appointments
        {
            get
            {
                if (m_Appointments == null)
                {
                    SetAppointments();
                }
                return m_Appointments;
            }
            set
            {
                m_Appointments = value;
                OnPropertyChanged(() => Appointments);
            }
        }
        /// <summary>
        /// An empty or null total triggers SetStatistics. That method reads m_CalendarCollection,
        /// so the collection must already exist from an earlier SetAppointments call. The other two
        /// totals work the same way.
        /// </summary>
        public string TotalTimesHolidays
        {
            get
            {
                if (string.IsNullOrEmpty(m_strTotalTimesHolidays))
                {
                    SetStatistics();
                }
                return m_strTotalTimesHolidays;
            }
            set
            {
                m_strTotalTimesHolidays = value;
                OnPropertyChanged(() => TotalTimesHolidays);
            }
        }
        public string TotalTimesTrainings
        {
            get
            {
                if (string.IsNullOrEmpty(m_strTotalTimesTrainings))
                {
                    SetStatistics();
                }
                return m_strTotalTimesTrainings;
            }
            set
            {
                m_strTotalTimesTrainings = value;
                OnPropertyChanged(() => TotalTimesTrainings);
            }
        }
        public string TotalTimesIllness
        {
            get
            {
                if (string.IsNullOrEmpty(m_strTotalTimesIllness))
                {
                    SetStatistics();
                }
                return m_strTotalTimesIllness;
            }
            set
            {
                m_strTotalTimesIllness = value;
                OnPropertyChanged(() => TotalTimesIllness);
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// The range starts as today from midnight to the next midnight. No data is loaded here;
        /// loading happens on first access or on Refresh.
        /// </summary>
        public CEmployeesAbsenceSchedulerVM(bool bIsReadOnly)
        {
            this.DisplayStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            this.DisplayEnd = this.DisplayStart.AddDays(1);
            this.IsReadOnly = bIsReadOnly;
        }
        #endregion
        protected override void SetAppointments()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // Calendar just need to be created once, not new. Check if dates are changed.
            if (m_CalendarCollection == null ||
                !m_CalendarCollection.Start.Equals(this.DisplayStart) ||
                !m_CalendarCollection.End.Equals(this.DisplayEnd))
            {
                // The collection is created again only when the range has changed since the last
                // build, or after Refresh has set it to null. Otherwise the previous instance is
                // reused.
                m_CalendarCollection = new HumanResourceCalendarCollection(this.DisplayStart, this.DisplayEnd, enDisplayStates.Planning, false);
            }
            ObservableCollection<CHumanResourceAbsenceAppointmentVieModel> appointments = m_CalendarCollection.GetAbsenceAppointmentsForScheduler();
            // In read-only mode each appointment is marked not editable, so the scheduler blocks
            // changes to it.
            if (this.IsReadOnly)
            {
                foreach (var appointment in appointments)
                {
                    appointment.IsEditable = false;
                }
            }
            // The whole collection is replaced, not refilled, so the setter's PropertyChanged lets
            // bindings pick up the new instance.
            this.Appointments = appointments;
            stopWatch.Stop();
        }
        protected override void SetResourceTypes()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            ObservableCollection<ResourceType> types = new ObservableCollection<ResourceType>();
            ResourceType type = new ResourceType(ResourceTimePlanner.Properties.Resources.SchedulerResourceTypeEmployees);
            // Each record is wrapped in a HumanResourceViewModel and placed under one "employees"
            // resource type. The list is rebuilt on every call.
            foreach (var dbHumanResource in HumanResourceViewModel.GetHumanResources(true, null, null))
            {
                HumanResourceViewModel humanResource = new HumanResourceViewModel(dbHumanResource);
                type.Resources.Add(humanResource);
            }
            types.Add(type);
            this.ResourceTypes = types;
            stopWatch.Stop();
        }
        /// <summary>
        /// Sets a new range and then does a full reload.
        /// </summary>
        public void Refresh(DateTime start, DateTime end)
        {
            this.DisplayStart = start;
            this.DisplayEnd = end;
            Refresh();
        }
        public void Refresh()
        {
            // Setting the collection to null forces new data even when the range hasn't changed.
            // It also makes sure the statistics below read from the freshly built collection.
            m_CalendarCollection = null;
            this.SetSpecialSlots();
            SetAppointments();
            SetResourceTypes();
            SetStatistics();
        }
        private void SetStatistics()
        {
            // Each assignment raises PropertyChanged, so the totals shown refresh without another
            // lazy read.
            TotalTimesHolidays = m_CalendarCollection.TotalTimesHolidaysFormatted;
            TotalTimesIllness = m_CalendarCollection.TotalTimesIllnessFormatted;
            TotalTimesTrainings = m_CalendarCollection.TotalTimesTrainingsFormatted;
        }
    }
}
