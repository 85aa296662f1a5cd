/*
 * Holds settings and results as public members with no logic: date windows, selected ids and
 * entities, display and filter flags, colours, and the collections and scheduler view models that
 * callers fill and read. Nothing is initialised here, so every reference and nullable member
 * starts as null and every bool as false until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ResourceTimePlanner.Model;
using Itenso.TimePeriod;
using ResourceTimePlanner.Model.Notes;

namespace ResourceTimePlanner.Threads.Data
{
    public class RefreshThreadData
    {
        /// <summary>
        /// Project part
        /// </summary>
        public ObservableCollection<ProjectViewModel> AvailableProjects;
        /// <summary>
        /// Nullable, so null means no date was chosen rather than a default date.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public Int64? SelectedProject { get; set; }
        public Int64? SelectedSection { get; set; }
        /// <summary>
        /// Starts at the enum's zero value until set.
        /// </summary>
        public enDisplayStates AppDisplayState { get; set; }
        public DateTime? ChartPlannedStartDate { get; set; }
        public DateTime? ChartPlannedEndDate { get; set; }
        public DateTime? ChartMappedStartDate { get; set; }
        public DateTime? ChartMappedEndDate { get; set; }
        public DateTime? ChartTimeStartDate { get; set; }
        public DateTime? ChartTimeEndDate { get; set; }
        /// <summary>
        /// These three flags select which hour series the capacity-over-time view includes.
        /// </summary>
        public bool CapacityTimeShowAvailableHours { get; set; }
        public bool CapacityTimeShowPlannedHours { get; set; }
        public bool CapacityTimeShowWorkedHours { get; set; }

        public DateTime? ProjectSummaryStartDate { get; set; }
        public DateTime? ProjectSummaryEndDate { get; set; }
        public bool ProjectSummaryShowCalculatedOnly { get; set; }
        public bool ProjectSummaryShowLeadersInGantt { get; set; }

        /// <summary>
        /// Holds the project filter that is currently applied. AvailableProjectFilters holds the
        /// choices.
        /// </summary>
        public ProjectFiltersViewModel ProjectFilterVM { get; set; }

        public HumanResourceViewModel ProjectResponsibleHumanResource { get; set; }
        public HumanResourceViewModel CurrentUserLogin { get; set; }
        public bool IsImportSystem { get; set; }

        public DateTime? TaskListStartDate { get; set; }
        public DateTime? TaskListEndDate { get; set; }

        /// <summary>
        /// People part
        /// </summary>
        public DateTime? CurrentLoginTaskListStartDate { get; set; }
        public DateTime? CurrentLoginTaskListEndDate { get; set; }

        public HumanResourceViewModel CurrentSelectedEmployee { get; set; }
        public DepartmentViewModel CurrentSelectedDepartment { get; set; }
        /// <summary>
        /// Each period carries both start and end as one Itenso.TimePeriod value, one per scheduler
        /// or conflict view.
        /// </summary>
        public ITimePeriod CurrentShiftSchedulerPeriod { get; set; }
        public ITimePeriod CurrentDepartmentSchedulerPeriod { get; set; }
        public ITimePeriod CurrentEmployeeSchedulerPeriod { get; set; }
        public ITimePeriod CurrentAbsenceSchedulerPeriod { get; set; }
        public ITimePeriod CurrentMaintenanceSchedulerPeriod { get; set; }
        public ITimePeriod CurrentHrConflictsPeriod { get; set; }
        public ITimePeriod CurrentMrConflictsPeriod { get; set; }

        /// <summary>
        /// Unlike the other date members, these are not nullable and default to DateTime.MinValue
        /// when unset.
        /// </summary>
        public DateTime CurrentMachineTaskListStart { get; set; }
        public DateTime CurrentMachineTaskListEnd { get; set; }

        /// <summary>
        /// Stores the machine entity itself, not a view model like the employee and department
        /// selections.
        /// </summary>
        public tbl_MachineResources CurrentSelectedMachineResource { get; set; }

        public ObservableCollection<tbl_Departments> AvailableDepartments { get; set; }
        public ObservableCollection<tbl_HumanResources> AvailableHumans { get; set; }
        public ObservableCollection<HumanResourceViewModel> AvailableHumanViewModels { get; set; }

        public ObservableCollection<tbl_MachineResources> AvailableMachines { get; set; }
        public ObservableCollection<tbl_ArticleResources> AvailableArticles { get; set; }

        public ObservableCollection<CDepartmentStatisticsDataModel> CapacityDepartmentStatistics { get; set; }
        public ObservableCollection<DepartmentStatisticsForecastDataModel> CapacityDepartmentAutoMappingStatistics { get; set; }
        /// <summary>
        /// Keyed by DepartmentViewModel instances, so lookups depend on that type's equality, by
        /// reference unless it overrides it.
        /// </summary>
        public Dictionary<DepartmentViewModel, IList<CDepartmentStatisticsDataModel>> CapacityTimeStatistics { get; set; }
        /// <summary>
        /// A linked list keeps the departments in the order they were added.
        /// </summary>
        public LinkedList<tbl_Departments> CapacityTimeAddedDepartments { get; set; }

        public ObservableCollection<ProjectSummaryGanttViewModel> ProjectSummaryViewModels { get; set; }

        public ObservableCollection<ProjectFiltersViewModel> AvailableProjectFilters { get; set; }

        public bool ShowProjectFilters { get; set; }

        public ObservableCollection<TaskViewModel> TasksListViewSummary { get; set; }

        public ObservableCollection<TaskViewModel> PersonalTasksListView { get; set; }

        public ObservableCollection<NoteViewModelBase> PersonalNotes { get; set; }

        /// <summary>
        /// Colours are kept as strings. Their format is left to whoever sets and reads them.
        /// </summary>
        public string HolidayAppointmentsColor { get; set; }
        public string TrainingAppointmentsColor { get; set; }
        public string IllnessAppointmentsColor { get; set; }


        /// <summary>
        /// Three separate slots of the same view model type, so the shift, department and employee
        /// schedulers can each hold their own instance.
        /// </summary>
        public CShiftsSchedulerViewModel ShiftSchedulerVM { get; set; }
        public CShiftsSchedulerViewModel ShiftSchedulerVMForDepartmentScheduler { get; set; }
        public CShiftsSchedulerViewModel ShiftSchedulerVMForEmployeeScheduler { get; set; }
        public CEmployeesAbsenceSchedulerVM EmployeeAbsenceSchedulerVM { get; set; }
        public CMachineMaintenanceSchedulerVM MachineSchedulerViewModel { get; set; }
        public CHumanResourcesConflictsContainerVM HrConflictsVM { get; set; }
        public CMachineResourcesConflictsContainerVM MrConflictsVM { get; set; }

        /// <summary>
        /// Tasks for CurrentSelectedMachineResource within the CurrentMachineTaskListStart–End
        /// window.
        /// </summary>
        public ObservableCollection<TaskViewModel> TaskListSelectedMachine { get; set; }
    }
}
