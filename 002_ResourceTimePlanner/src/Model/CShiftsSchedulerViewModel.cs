/*
 * Builds the data for a shift scheduler in one of three modes set by the constructor: every
 * employee, one selected department, or one selected employee. Each mode has its own cached
 * calendar, built for the DisplayStart to DisplayEnd window, and that calendar supplies both the
 * shift appointments and the per-department statistics. Appointments, resource types, filter
 * lists, the department filter and capacities each build on first read. SetResourceTypes needs the
 * appointments first, and capacities use the calendar that SetAppointments created. Refresh clears
 * the calendars, rebuilds everything in that order, restores department check marks and reapplies
 * the hidden shift names kept in m_liFilteredShifts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using ResourceTimePlanner.Model;
using Telerik.Windows.Controls;
using ResourceTimePlanner.Utils;
using System.Diagnostics;

namespace ResourceTimePlanner.Model
{
    public class CShiftsSchedulerViewModel : RenvoLinViewModel
    {
        /// <summary>
        /// Each of these calendars is used only in its own mode. It is replaced when the window
        /// changes and set to null by Refresh.
        /// </summary>
        private HumanResourceCalendarCollection m_HumanResourcesCalendarCollection;
        private DepartmentCalendar m_DepartmentCalender;
        private HumanResourceCalendar m_HumanResourceCalendar;

        private enDisplayStates m_DisplayState;

        /// <summary>
        /// Names of shifts whose appointments are hidden. The list outlives Refresh so the same
        /// shifts stay hidden after a reload.
        /// </summary>
        private List<String> m_liFilteredShifts;
     
        public ObservableCollection<CHumanResourceShiftAppointmentViewModel> Appointments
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

        private ObservableCollection<CHumanResourceShiftAppointmentViewModel> m_Appointments;

        public ObservableCollection<DepartmentViewModel> DepartmentsForFiltering
        {
            get 
            {
                // The filter list is filled as a side effect of SetResourceTypes, so reading it
                // can also load appointments and resource types.
                if (m_DepartmentsForFiltering == null)
                {
                    SetResourceTypes();
                }
                return m_DepartmentsForFiltering; 
            }
            set 
            {
                m_DepartmentsForFiltering = value;
                OnPropertyChanged(() => DepartmentsForFiltering);
            }
        }

        public ObservableCollection<ShiftViewModel> ShiftsForFiltering
        {
            get
            {
                if (m_ShiftsForFiltering == null)
                {
                    SetShiftsForFiltering();
                }
                return m_ShiftsForFiltering;
            }
            set
            {
                m_ShiftsForFiltering = value;
                OnPropertyChanged(() => ShiftsForFiltering);
            }
        }

        private ObservableCollection<DepartmentViewModel> m_DepartmentsForFiltering;
        private ObservableCollection<ShiftViewModel> m_ShiftsForFiltering;
        

        public Func<Object, Boolean> DepartmentFilter
        {
            get 
            {
                // The delegate is created on first read. After that it is reassigned only by
                // SetDepartmentFilter.
                if (m_DepartmentFilter == null)
                {
                    SetDepartmentFilter();
                }
                return m_DepartmentFilter; 
            }
            private set 
            {
                m_DepartmentFilter = value;
                OnPropertyChanged(() => DepartmentFilter);
            }
        }

        public CStatisticsDataModelBase Capacities
        {
            get 
            {
                // First read sums the statistics of the departments listed in ResourceTypes, taken
                // from the calendar of the current mode.
                if (m_Capacities == null)
                {
                    SetDepartmentsCapacities();
                }
                return m_Capacities; 
            }
            set 
            {
                m_Capacities = value;
                OnPropertyChanged(() => Capacities);
            }
        }

        /// <summary>
        /// Which of SelectedDepartment and SelectedHumanResource is set picks the mode in
        /// SetAppointments, SetResourceTypes and SetDepartmentsCapacities.
        /// </summary>
        public DepartmentViewModel SelectedDepartment { get; set; }
        public HumanResourceViewModel SelectedHumanResource { get; set; }

        private Func<Object, Boolean> m_DepartmentFilter;
        private CStatisticsDataModelBase m_Capacities;

        public enDisplayStates DisplayState
        {
            get { return m_DisplayState; }
        }

        public DepartmentCalendar CurrentDepartmentCalender
        {
            get { return m_DepartmentCalender; }
        }

        public HumanResourceCalendar CurrentHumanResourceCalendar
        {
            get { return m_HumanResourceCalendar; }
        }

        public HumanResourceCalendarCollection CurrentHumanResourceCalendarCollection
        {
            get { return m_HumanResourcesCalendarCollection; }
        }

        public CShiftsSchedulerViewModel(enDisplayStates diplayState, Boolean bIsReadOnly)
            : base()
        {
            // Each constructor starts with the window from today's local midnight to the next
            // midnight and an empty shift filter. They differ only in which selection they set.
            DisplayStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            DisplayEnd = DisplayStart.AddDays(1);
            SelectedDepartment = null;
            SelectedHumanResource = null;
            m_DisplayState = diplayState;
            this.IsReadOnly = bIsReadOnly;
            this.m_liFilteredShifts = new List<string>();
        }

        public CShiftsSchedulerViewModel(DepartmentViewModel selectedDepartment, enDisplayStates diplayState, Boolean bIsReadOnly)
            : base()
        {
            DisplayStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            DisplayEnd = DisplayStart.AddDays(1);
            SelectedDepartment = selectedDepartment;
            SelectedHumanResource = null;
            m_DisplayState = diplayState;
            this.IsReadOnly = bIsReadOnly;
            this.m_liFilteredShifts = new List<string>();
        }

        public CShiftsSchedulerViewModel(HumanResourceViewModel selectedHumanResource, enDisplayStates diplayState, Boolean bIsReadOnly)
            : base()
        {
            DisplayStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            DisplayEnd = DisplayStart.AddDays(1);
            SelectedDepartment = null;
            SelectedHumanResource = selectedHumanResource;
            m_DisplayState = diplayState;
            this.IsReadOnly = bIsReadOnly;
            this.m_liFilteredShifts = new List<string>();
        }

        public void AddToShiftsFilter(String strShiftName)
        {
            // The name is added even if it is already present. Matching is by exact,
            // case-sensitive shift name.
            m_liFilteredShifts.Add(strShiftName);
            foreach (CHumanResourceShiftAppointmentViewModel appointment in Appointments)
            {
                if (appointment.Shift.Name.Equals(strShiftName))
                {
                    appointment.IsVisible = false;
                }
            }
        }

        public void RemoveFromShiftsFilter(String strShiftName)
        {
            // List.Remove drops only the first match, so a name added twice stays in the list and
            // is hidden again on the next Refresh, even though its appointments are shown now.
            m_liFilteredShifts.Remove(strShiftName);
            foreach (CHumanResourceShiftAppointmentViewModel appointment in Appointments)
            {
                if (appointment.Shift.Name.Equals(strShiftName))
                {
                    appointment.IsVisible = true;
                }
            }
        }

        public void NotifyAppointmentsChanged()
        {
            // Holds the same appointment objects in a new collection instance, so the setter
            // raises a change notification even though no item changed.
            ObservableCollection<CHumanResourceShiftAppointmentViewModel> tmpAppointments = new ObservableCollection<CHumanResourceShiftAppointmentViewModel>(Appointments);
            Appointments = tmpAppointments;
        }

        public void Refresh(DateTime start, DateTime end)
        {
            DisplayStart = start;
            DisplayEnd = end;
            Refresh();
        }

        public void Refresh()
        {
            //store the filtered department
            Dictionary<DepartmentViewModel, bool> dctFilter = new Dictionary<DepartmentViewModel, bool>();
            // The check marks are saved before SetResourceTypes replaces the department view
            // models. Matching new instances to saved ones relies on DepartmentViewModel equality,
            // and ContainsKey skips a department that appears twice.
            foreach (ResourceType resourceType in ResourceTypes)
            {
                if (resourceType.Name.Equals(ResourceTimePlanner.Properties.Resources.SchedulerResourceTypeDepartments))
                {
                    foreach (IResource resource in resourceType.Resources)
                    {
                        if (resource is DepartmentViewModel)
                        {
                            DepartmentViewModel department = resource as DepartmentViewModel;
                            if (!dctFilter.ContainsKey(department))
                            {
                                dctFilter.Add(department, department.IsCheckedInFilter);
                            }
                        }
                    }
                }
            }
            //reset the calendar
            m_HumanResourcesCalendarCollection = null;
            m_DepartmentCalender = null;
            m_HumanResourceCalendar = null;
            // Calendars must be rebuilt before capacities, because SetDepartmentsCapacities reads
            // the calendar of the current mode without building it.
            SetSpecialSlots();
            SetAppointments();
            SetResourceTypes();
            SetDepartmentsCapacities(); 
            foreach (ResourceType resourceType in ResourceTypes)
            {
                if (resourceType.Name.Equals(ResourceTimePlanner.Properties.Resources.SchedulerResourceTypeDepartments))
                {
                    foreach (IResource resource in resourceType.Resources)
                    {
                        if (resource is DepartmentViewModel)
                        {
                            DepartmentViewModel department = resource as DepartmentViewModel;
                            // In employee mode the checks SetResourceTypes made for the new range stand.
                            if (SelectedHumanResource == null && dctFilter.ContainsKey(department))
                            {
                                // Departments that are new since the last load keep the check
                                // state SetResourceTypes gave them.
                                department.IsCheckedInFilter = dctFilter[department];
                            }
                        }
                    }
                }
            }
            // Reassigning the filter raises its change notification, so listeners re-read the
            // department filter after the check marks changed.
            SetDepartmentFilter();
            this.NotifyAppointmentsChanged();

            // The list is copied and cleared first because AddToShiftsFilter appends to it.
            // Working from the copy avoids changing the list during the loop and keeps each name
            // once.
            List<string> liShifts = new List<string>(m_liFilteredShifts);
            m_liFilteredShifts.Clear();
            liShifts.ForEach(x => { this.AddToShiftsFilter(x); });
        }

        /// <summary>
        /// Gets a dictionary with the available timeslot days (as timeslots _all-day_) amd each item the datasource elements.
        /// </summary>
        public Dictionary<TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> GetAppointmentsBySlots()
        {
            // Keys are one slot per day, running from midnight to midnight, and the values are the
            // appointments that start on that day.
            Dictionary<TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> dct = new Dictionary<TimeSlot, List<CHumanResourceShiftAppointmentViewModel>>();

            // Every current slot gets an entry up front, so days without appointments map to an
            // empty list.
            List<TimeSlot> lstTimeSlots = GetCurrentTimeSlots();

            foreach(TimeSlot ts in lstTimeSlots)
            {
                dct.Add(ts, new List<CHumanResourceShiftAppointmentViewModel>());
            }

            DateTime dtSlotStart;
            DateTime dtSlotEnd;

            foreach (CHumanResourceShiftAppointmentViewModel appointment in Appointments)
            {
                // create a "fake" timeslot for the current appointment
                dtSlotStart = new DateTime(appointment.Start.Year, appointment.Start.Month, appointment.Start.Day, 0, 0, 0);
                // An appointment starting at 14:00 is grouped under the slot from 00:00 that day
                // to 00:00 the next day. An appointment that runs past midnight is listed only
                // under its start day.
                dtSlotEnd = dtSlotStart.AddDays(1);
                TimeSlot timeslot = new TimeSlot(dtSlotStart, dtSlotEnd);

                // try to find and add the appointment for the current slot
                if(dct.ContainsKey(timeslot))
                {
                    dct[timeslot].Add(appointment);
                }
                else
                {
                    // if no list for the "fake" timeslot currently exists, create one and add the appointment
                    List<CHumanResourceShiftAppointmentViewModel> lstAppointments = new List<CHumanResourceShiftAppointmentViewModel>();
                    lstAppointments.Add(appointment);
                    dct.Add(timeslot, lstAppointments);
                }
            }

            return dct;
        }
       

        #region RenvoLinViewModel Members

        protected override void SetAppointments()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            ObservableCollection<CHumanResourceShiftAppointmentViewModel> observables = null;

            // All-employees mode uses a calendar over every employee.
            if (SelectedDepartment == null && SelectedHumanResource == null)
            {
                if (m_HumanResourcesCalendarCollection == null || !m_HumanResourcesCalendarCollection.Start.Equals(DisplayStart) || !m_HumanResourcesCalendarCollection.End.Equals(DisplayEnd))
                {
                    m_HumanResourcesCalendarCollection = new HumanResourceCalendarCollection(DisplayStart, DisplayEnd, DisplayState, false);
                }
                observables = m_HumanResourcesCalendarCollection.GetShiftAppointmentsForScheduler();
            }
            else if (SelectedDepartment != null && SelectedHumanResource == null)
            {
                if (m_DepartmentCalender == null || !m_DepartmentCalender.Start.Equals(DisplayStart) || !m_DepartmentCalender.End.Equals(DisplayEnd))
                {
                    m_DepartmentCalender = new DepartmentCalendar(DisplayStart, DisplayEnd, SelectedDepartment, DisplayState, true, true);
                }
                observables = m_DepartmentCalender.GetAppointmentsForScheduler();
            }
            else if (SelectedHumanResource != null && SelectedDepartment == null)
            {
                if (m_HumanResourceCalendar == null || !m_HumanResourceCalendar.Start.Equals(DisplayStart) || !m_HumanResourceCalendar.End.Equals(DisplayEnd))
                {
                    m_HumanResourceCalendar = new HumanResourceCalendar(SelectedHumanResource.Entity, DisplayStart, DisplayEnd, DisplayState, true, true);
                }
                observables = m_HumanResourceCalendar.GetShiftAppointmentsForScheduler();
            }

            if (this.IsReadOnly)
            {
                foreach (CHumanResourceShiftAppointmentViewModel appointment in observables)
                {
                    appointment.IsEditable = false;
                }
            }

            Appointments = observables;

            sw.Stop();
        }

        protected override void SetResourceTypes()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // this method NEEDS m_Appointments
            if (m_Appointments == null)
                SetAppointments();

            ObservableCollection<ResourceType> resourceTypes = new ObservableCollection<ResourceType>();
            ResourceType departments = new ResourceType(ResourceTimePlanner.Properties.Resources.SchedulerResourceTypeDepartments);
            ResourceType shifts = new ResourceType(ResourceTimePlanner.Properties.Resources.SchedulerResourceTypeShifts);
            ResourceType humanResources = new ResourceType(ResourceTimePlanner.Properties.Resources.SchedulerResourceTypeEmployees);

            List<DepartmentViewModel> departmentsToAdd = new List<DepartmentViewModel>();
            ObservableCollection<DepartmentViewModel> depForFiltering = new ObservableCollection<DepartmentViewModel>();
            foreach (tbl_Departments department in DepartmentViewModel.GetDepartments(true))
            {
                DepartmentViewModel departmentToAdd = new DepartmentViewModel(department);
                // Check states: in department mode the selected department and every other
                // department are checked. In employee mode a department is checked only if some
                // appointment pairs it with the selected employee. In all-employees mode every
                // department is checked.
                if (SelectedDepartment != null && departmentToAdd.Equals(SelectedDepartment))
                {
                    departmentToAdd.IsCheckedInFilter = true;
                }
                else if (SelectedHumanResource != null && SelectedDepartment == null)
                {
                    // For example, an employee with shifts in departments A and B leaves A and B
                    // checked and every other department unchecked.
                    if (Appointments.Any(x => x.Department.Equals(departmentToAdd) && x.HumanResource.Equals(SelectedHumanResource)))
                    {
                        departmentToAdd.IsCheckedInFilter = true;
                    }
                    else
                    {
                        departmentToAdd.IsCheckedInFilter = false;
                    }
                }
                else
                {
                    departmentToAdd.IsCheckedInFilter = true;
                }
                departmentsToAdd.Add(departmentToAdd);
            }

            // Every department is listed in all-employees and employee modes. In department mode
            // only the selected instance is listed, and departmentsToAdd is left unused.
            if (SelectedDepartment == null && SelectedHumanResource == null)
            {
                //add all departments
                foreach (DepartmentViewModel department in departmentsToAdd)
                {
                    depForFiltering.Add(department);
                    departments.Resources.Add(department);
                }
                //add all human resources
                foreach (tbl_HumanResources humanResource in HumanResourceViewModel.GetHumanResources(true))
                {   
                    humanResources.Resources.Add(new HumanResourceViewModel(humanResource));
                }
            }
            else if (SelectedDepartment != null && SelectedHumanResource == null)
            {
                //add the selected department
                departments.Resources.Add(SelectedDepartment);
                //add all human resources
                foreach (tbl_HumanResources humanResource in HumanResourceViewModel.GetHumanResources(true))
                {
                    humanResources.Resources.Add(new HumanResourceViewModel(humanResource));
                }
                // The selected department is the only entry in the filter list and is always
                // checked, so the department filter lets just this department through.
                SelectedDepartment.IsCheckedInFilter = true;
                depForFiltering.Add(SelectedDepartment);
            }
            else if (SelectedHumanResource != null && SelectedDepartment == null)
            {
                //add all departments
                foreach (DepartmentViewModel department in departmentsToAdd)
                {
                    depForFiltering.Add(department);
                    departments.Resources.Add(department);
                }
                //add the selected human resource
                humanResources.Resources.Add(SelectedHumanResource);
            }
            //add all shifts
            foreach (tbl_Shifts shift in ShiftViewModel.GetActiveShifts())
            {
                shifts.Resources.Add(new ShiftViewModel(shift));
            }

            resourceTypes.Add(departments);
            resourceTypes.Add(shifts);
            resourceTypes.Add(humanResources);

            DepartmentsForFiltering = depForFiltering;
            ResourceTypes = resourceTypes;

            sw.Stop();
        }

        private void SetShiftsForFiltering()
        {
            // This reads the base field and not the property, so resource types are built here
            // only if none exist yet.
            if (m_ResourceTypes == null)
                SetResourceTypes();

            ObservableCollection<ShiftViewModel> shifts = new ObservableCollection<ShiftViewModel>();
            // Every ShiftViewModel is collected from all resource types. Among the types built
            // here, only the shifts type holds any.
            ResourceTypes.ToList().ForEach(rt => 
                rt.Resources.ToList().Where(x=>x is ShiftViewModel).ToList().ForEach(r => shifts.Add((ShiftViewModel)r)));

            ShiftsForFiltering = shifts;
        }

        private void SetDepartmentFilter()
        {
            DepartmentFilter = DepartmentFilterFunc;
        }

        private void SetDepartmentsCapacities()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            long totalMinutes = 0;
            long plannedMinutes = 0;

            // Only the departments resource type is visited, matched by its display name against
            // the departments resource string.
            foreach (ResourceType resourceType in ResourceTypes.Where(x => x.DisplayName.Equals(ResourceTimePlanner.Properties.Resources.SchedulerResourceTypeDepartments)))
            {
                foreach (IResource resource in resourceType.Resources)
                {
                    if (resource is DepartmentViewModel)
                    {
                        DepartmentViewModel department = resource as DepartmentViewModel;
                        CStatisticsDataModelBase stats = null;

                        // All-employees and employee modes ask their calendar for per-department
                        // figures. Department mode lists one department and takes the whole
                        // department calendar's statistics for it.
                        if (SelectedDepartment == null && SelectedHumanResource == null)
                        {
                            stats = m_HumanResourcesCalendarCollection.GetStatisticsDataForDepartment(department);
                        }
                        else if (SelectedDepartment != null && SelectedHumanResource == null)
                        {
                            stats = m_DepartmentCalender.GetStatisticsData();
                        }
                        else if (SelectedHumanResource != null && SelectedDepartment == null)
                        {
                            stats = m_HumanResourceCalendar.GetStatisticsDataForDepartment(department);
                        }

                        // A department without statistics adds nothing to the totals and keeps its
                        // previous Capacities values.
                        if (stats != null)
                        {
                            long tmpTotalMinutes = stats.CapacityTotalMinutes;
                            totalMinutes += tmpTotalMinutes;
                            long tmpPlannedMinutes = stats.CapacityPlannedMinutes;
                            plannedMinutes += tmpPlannedMinutes;

                            department.Capacities.CapacityTotalMinutes = tmpTotalMinutes;
                            department.Capacities.CapacityPlannedMinutes = tmpPlannedMinutes;
                        }
                    }
                }
            }

            // The totals are plain sums of the per-department values. For example, 480 total and
            // 300 planned minutes plus 960 and 600 give 1440 and 900.
            Capacities = new CStatisticsDataModelBase()
            {
                CapacityTotalMinutes = totalMinutes,
                CapacityPlannedMinutes = plannedMinutes
            };

            sw.Stop();
        }

        #endregion

        #region Functions

        private Boolean DepartmentFilterFunc(Object resource)
        {
            // Resources that are not departments, such as shifts or employees, always pass the
            // filter.
            if (!(resource is DepartmentViewModel))
                return true;

            DepartmentViewModel department = resource as DepartmentViewModel;
            // The result comes from the matching entry in DepartmentsForFiltering, not from the
            // passed object. A department absent from that list, such as any department other than
            // the selected one in department mode, is filtered out.
            return DepartmentsForFiltering.ToList().Any(x => x.Equals(department) && (x.IsCheckedInFilter));
        }

        #endregion
    }
}
