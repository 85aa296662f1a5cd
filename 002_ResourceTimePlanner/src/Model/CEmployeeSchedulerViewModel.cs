/*
 * Holds one employee's shifts for a scheduler view and the summary strings shown beside them.
 * Assigning HumanResource runs three steps in order. First the appointments are reloaded from a
 * calendar for the DisplayStart–DisplayEnd range, then the department resource type is rebuilt
 * from those appointments, and last the capacity, task-time and efficiency strings are recomputed
 * from the resource types. DisplayStart and DisplayEnd need to be set before HumanResource, since
 * changing them alone reloads nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using System.Collections.Generic;
using ResourceTimePlanner.Properties;
using Utils;
using System.Windows.Media.TextFormatting;
using ResourceTimePlanner.Dlg;

namespace ResourceTimePlanner.Model
{
    public class CEmployeeSchedulerViewModel : RenvoLinViewModel
    {
        /// <summary>
        /// Cached calendar, rebuilt in SetAppointments only when the range or the employee differs
        /// from the last build.
        /// </summary>
        private HumanResourceCalendar Calendar;

        public ObservableCollection<CHumanResourceShiftAppointmentViewModel> Appointments { get; set; }

        #region Properties Calendar

        private HumanResourceViewModel m_HumanResource;
        public HumanResourceViewModel HumanResource
        {
            get
            {
                return m_HumanResource;
            }
            set
            {
                m_HumanResource = value;
                SetAppointments();
                SetResourceTypes();
                SetDepartmentCapacities();
            }
        }
        /// <summary>
        /// Text shown as hours and minutes, written by SetDepartmentCapacities in the form "2h
        /// 15m".
        /// </summary>
        private string m_strCurrentCapacity = "0h 0m";
                                         
        public string CurrentCapacity
        {
            get
            {
                return m_strCurrentCapacity;
            }
            set
            {
                m_strCurrentCapacity = value;
                OnPropertyChanged(() => CurrentCapacity);
            }
        }

        private string m_strCurrentTaskTimes = "0h 0m";
        public string CurrentTaskTimes
        {
            get
            {
                return m_strCurrentTaskTimes;
            }
            set
            {
                m_strCurrentTaskTimes = value;
                OnPropertyChanged(() => CurrentTaskTimes);
            }
        }

        private string m_strCurrentEfficiency = "0h 0m";
        /// <summary>
        /// aktuelle Auslastung
        /// </summary>
        public string CurrentEfficiency
        {
            get
            {
                return m_strCurrentEfficiency;
            }
            set
            {
                m_strCurrentEfficiency = value;
                OnPropertyChanged(() => CurrentEfficiency);
            }
        }


        #endregion

        #region Constructor

        public CEmployeeSchedulerViewModel()
        {
            NorlaRixResourceTimePlannerEntities DBEntities = App.DBEntities;
        }

        #endregion

        #region Methoden

        protected override void SetAppointments()
        {

            // The existing collection is cleared in place rather than replaced, because the
            // Appointments setter raises no change notification and bound views see the change
            // only through the collection's own events.
            if (Appointments != null)
            {
                Appointments.Clear();
            }
            else
            {
                Appointments = new ObservableCollection<CHumanResourceShiftAppointmentViewModel>();
            }

            // Without an employee the collection stays empty, so the following resource-type step
            // finds no departments.
            if(HumanResource == null)
            {
                return;
            }

            // A new calendar is built only when none exists or the start, end or employee differs;
            // otherwise the cached calendar supplies the shifts again.
            if ((Calendar == null) || (Calendar.Start.Equals(DisplayStart) == false) || (Calendar.End.Equals(DisplayEnd) == false) ||
                (Calendar.HumanResource.Equals(HumanResource) == false))
            {
                Calendar = new HumanResourceCalendar(HumanResource.Entity, DisplayStart, DisplayEnd, enDisplayStates.Planning, true, true);
            }

            Appointments.AddRange(Calendar.GetShiftAppointmentsForScheduler());        
        }

        protected override void SetResourceTypes()
        {
            if (ResourceTypes == null)
            {
                ResourceTypes = new ObservableCollection<ResourceType>();
            }
            else
            {
                ResourceTypes.Clear();
            }

            ResourceType resourceType = new ResourceType(Resources.SchedulerResourceTypeDepartments);

            // Collects each department once, in order of first appearance: shifts in departments
            // A, B, A yield the resources A, B.
            foreach (CHumanResourceShiftAppointmentViewModel shift in Appointments)
            {
                if (resourceType.Resources.Contains(shift.Department) == false)
                {
                    resourceType.Resources.Add(shift.Department);
                }
            }

            ResourceTypes.Add(resourceType);
        }

        public void SetDepartmentCapacities()
        {
            double minutesCapacity = 0;
            double minutesTask = 0;

            // Only the resource type whose display name is the departments label is visited, the
            // same one built in SetResourceTypes.
            foreach (ResourceType departmentResources in ResourceTypes.Where(x => x.DisplayName.Equals(Resources.SchedulerResourceTypeDepartments)))
            {
                foreach (IResource department in departmentResources.Resources)
                {

                }
            }

            // Minutes are split into whole hours and leftover minutes: 135 minutes give 2.25
            // hours, floored to 2, leaving 135 − 120 = 15, shown as "2h 15m".
            double hoursCapacity = minutesCapacity / 60;
            double flooredHoursCapacity = Math.Floor(hoursCapacity);
            double remainingMinutesCapacity = minutesCapacity - (flooredHoursCapacity * 60);
            double hoursTask = minutesTask / 60;
            double flooredHoursTask = Math.Floor(hoursTask);
            double remainingMinutesTaks = minutesTask - (flooredHoursTask * 60);

            CurrentCapacity = flooredHoursCapacity.ToString() + "h " + remainingMinutesCapacity.ToString() + "m";
            CurrentTaskTimes = flooredHoursTask.ToString() + "h " + remainingMinutesTaks.ToString() + "m";

            double completeEfficiency = 0;
            // The guard keeps a zero capacity from dividing by zero; the efficiency then stays 0.
            if (minutesCapacity > 0)
            {
                completeEfficiency = ((100 * minutesTask) / minutesCapacity);
            }
            // Percent of capacity taken by tasks, rounded to two places: 90 task minutes of 480
            // capacity minutes give 18.75, shown as "18.75%". ToString follows the current
            // culture, so the decimal separator may be a comma.
            completeEfficiency = Math.Round(completeEfficiency, 2);
            CurrentEfficiency = completeEfficiency.ToString() + "%";
        }

        #endregion
    }
}
