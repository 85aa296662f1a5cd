/*
 * View model for a department's shift schedule. Assigning Department rebuilds three things in
 * order: the shift appointments for the current display range, the single "shifts" resource type
 * that is derived from them, and the capacity summary texts. Appointments come from a
 * DepartmentCalendar, which is only rebuilt when the range or the department changes. The
 * collections are cleared and refilled, not replaced, once they exist.
 */
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using System.Collections.ObjectModel;
namespace ResourceTimePlanner.Model
{
    public class CDepartmentSchedulerViewModel : RenvoLinViewModel
    {
        #region Private Attribtutes
        /// <summary>
        /// A cache for the last range and department. SetAppointments reuses it when nothing has
        /// changed.
        /// </summary>
        private DepartmentCalendar Calendar;
        private DepartmentViewModel m_Department = null;
        #endregion

        #region Properties
        public ObservableCollection<CHumanResourceShiftAppointmentViewModel> Appointments { get; set; }
        /// <summary>
        /// The setter's order matters: SetResourceTypes collects shifts from Appointments, so the
        /// appointments must be loaded first. The setter raises no change notification for
        /// Department itself.
        /// </summary>
        public DepartmentViewModel Department
        {
            get { return m_Department; }
            set { 
                m_Department = value;
                SetAppointments();
                SetResourceTypes();
                SetShiftCapacities();
            }
        }
        /// <summary>
        /// The three summary texts start as zero until SetShiftCapacities runs.
        /// </summary>
        private string m_strCurrentCapacity = "0h 0m";
        public string CurrentCapacity
        {
            get { return m_strCurrentCapacity; }
            set { m_strCurrentCapacity = value; OnPropertyChanged(() => CurrentCapacity); }
        }
        private string m_strCurrentTaskTimes = "0h 0m";
        public string CurrentTaskTimes
        {
            get { return m_strCurrentTaskTimes; }
            set { m_strCurrentTaskTimes = value; OnPropertyChanged(() => CurrentTaskTimes); }
        }
        private string m_strCurrentEfficiency = "0h 0m";
        public string CurrentEfficiency
        {
            get { return m_strCurrentEfficiency; }
            set { m_strCurrentEfficiency = value; OnPropertyChanged(() => CurrentEfficiency); }
        }
        #endregion

        #region Constructors
        public CDepartmentSchedulerViewModel()
        {
            // The value is discarded; only evaluating App.DBEntities' getter matters here.
            var dummy = App.DBEntities;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Set Appointments based on current DisplayStart and DisplayEnd based on Department.Calendar
        /// </summary>
        protected override void SetAppointments()
        {
            // The existing collection is cleared rather than replaced, so anything bound to
            // Appointments keeps the same instance.
            if (this.Appointments != null)
            {
                this.Appointments.Clear();
            }
            else
            {
                this.Appointments = new ObservableCollection<CHumanResourceShiftAppointmentViewModel>();
            }

            // Without a department the collection stays empty. It is not null.
            if (this.Department == null)
            {
                return;
            }

            // Calendar just need to be created once, not new. Check if dates are changed.
            if (Calendar == null ||
                !Calendar.Start.Equals(this.DisplayStart) ||
                !(Calendar.End.Equals(this.DisplayEnd) && Calendar.Department.Equals(Department)))
            {
                // The condition is rebuild if the start differs, or the end differs, or the
                // department differs. By De Morgan, !(endSame && deptSame) means endChanged ||
                // deptChanged. Otherwise the cached calendar's appointments are reused.
                Calendar = new DepartmentCalendar(this.DisplayStart, this.DisplayEnd, Department, enDisplayStates.Planning, true, true);
            }

            // Appointments are taken from the calendar created in planning display state.
            this.Appointments.AddRange(Calendar.GetAppointmentsForScheduler());
        }
        protected override void SetResourceTypes()
        {
            // As with Appointments, an existing ResourceTypes collection is reused and emptied.
            if (this.ResourceTypes == null)
            {
                this.ResourceTypes = new ObservableCollection<ResourceType>();
            }
            else
            {
                this.ResourceTypes.Clear();
            }
            // All shifts go under one resource type, named by the localized resource text.
            var TypeShift = new ResourceType(ResourceTimePlanner.Properties.Resources.SchedulerResourceTypeShifts);

            foreach (CHumanResourceShiftAppointmentViewModel appointment in Appointments)
            {
                // Several appointments can share a shift. The Contains check keeps each shift only
                // once, by equality of the shift objects.
                if (!TypeShift.Resources.Contains(appointment.Shift))
                {
                    TypeShift.Resources.Add(appointment.Shift);
                }
            }

            // Add Shift ResourceType
            ResourceTypes.Add(TypeShift);
        }
        #endregion

        #region Public Functios
        /// <summary>
        /// Turns minute totals into "Xh Ym" texts and an efficiency percentage.
        /// </summary>
        public void SetShiftCapacities()
        {
            double dWorkingTimeMinutesTotal = 0;
            double dTaskTimeMinutesTotal = 0;

            // Calc Display Work and Tasktimes
            double dWorkingTimesHours = dWorkingTimeMinutesTotal/60;
            // Worked example: 135 minutes gives 2.25 hours. The floor gives 2 whole hours, and 135
            // - 2*60 = 15 leaves "2h 15m".
            double dWorkingTimesHoursRest = Math.Floor(dWorkingTimesHours);

            //"dWorkingTimesHoursRest" In Minuten umrechnen und von "dWorkingTimeMinutesTotal" Abziehe, somit kommt der rest der Minunten von den Stunden, die nicht in einer tasche passen.
            double dWorkingTimesMinutesRest = dWorkingTimeMinutesTotal - (dWorkingTimesHoursRest * 60);

            double dTaskTimesHours = dTaskTimeMinutesTotal/60;
            double dTaskTimeHoursRest = Math.Floor(dTaskTimesHours);
            // The task time is split the same way.
            double dTaskTimeMinutesRest = dTaskTimeMinutesTotal - (dTaskTimeHoursRest*60);


            CurrentCapacity = dWorkingTimesHoursRest.ToString() + "h " + dWorkingTimesMinutesRest.ToString() + "m";
            CurrentTaskTimes = dTaskTimeHoursRest.ToString() + "h " + dTaskTimeMinutesRest.ToString() + "m";

            double dEfficiency =0;
            // Efficiency is the task time as a percentage of the working time. It stays 0 when
            // there is no working time, which avoids a division by zero. For example, 90 of 120
            // minutes gives 75.
            if (dWorkingTimeMinutesTotal > 0)
            {
                dEfficiency = (100 * dTaskTimeMinutesTotal) / dWorkingTimeMinutesTotal;
            }
            // Rounded to two decimals before formatting. For example, 2 of 3 minutes gives 66.67%.
            // ToString uses the current culture's decimal separator.
            dEfficiency = Math.Round(dEfficiency, 2);
            CurrentEfficiency = dEfficiency.ToString() + "%";

        }
        #endregion
    }
}
