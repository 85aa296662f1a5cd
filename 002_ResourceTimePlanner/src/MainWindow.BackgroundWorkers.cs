/*
 * Loads all the data the main window shows on a BackgroundWorker, then hands it to the controls on
 * the UI thread. The data covers the project tree, departments, resource lists, task lists,
 * capacity statistics, scheduler view models, conflict lists and machine tasks.
 * InitCtrlRefresherThread creates the worker, wires its handlers and creates the shared wait
 * dialog, so it has to run before the worker is started. DoWork fills a RefreshThreadData and
 * returns it as the result, or returns null after tracing any exception. The completion handler
 * binds each part of that result to its control and closes the wait dialog; the
 * resource-assignment completion handler closes the same dialog after refreshing the window for
 * the assigned project.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ResourceTimePlanner.Dlg;
using ResourceTimePlanner.Threads.Data;
using System.Threading;
using DlhSoft.Windows.Data;
using Telerik.Windows.Controls.ScheduleView;
using ResourceTimePlanner.Model;
using System.Collections;
using Telerik.Windows.Controls.Navigation;
using ResourceTimePlanner.Ctrl;
using System.Windows.Markup;
using Telerik.Windows.Controls;
using System.Diagnostics;

namespace ResourceTimePlanner
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region II. Utilities


        /// <summary>
        /// Runs on the UI thread when the resource-assignment worker ends: on normal completion it
        /// refreshes the window for the project id carried in the result, then tries to close the
        /// wait dialog.
        /// </summary>
        private void bgwResourceAssign_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // work has been complete normally
            if ((e.Error == null) && (!e.Cancelled))
            {
                // Result is read only inside this check, because reading
                // RunWorkerCompletedEventArgs.Result after an error or a cancellation throws
                // instead of returning a value.
                AsssignData asdt = (AsssignData)e.Result;
                RefreshWindow(true, asdt.ProjectId, null,false);
            }

            // Close wait progress dialog
            try
            {
                // Any exception from closing the dialog is swallowed, so a failed close does not
                // escape the handler.
                m_dlgWaitProgress.Close();
            }
            catch (Exception)
            {
            }
        }

        private void bgwHrAssign_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        #endregion

        #region X.Refresh forcecast chart controls via backgroung thread


        #region X.1. Background Thread for Refresh Calc Controls

        /// <summary>
        /// Add background thread used to refresh the shift scheduler.
        /// </summary>
        private void InitCtrlRefresherThread()
        {
            // Each call creates a fresh worker and stores it in the field, replacing any worker
            // stored earlier.
            m_BgwRefreshControls = new BackgroundWorker();

            m_BgwRefreshControls.DoWork += new DoWorkEventHandler(bgwCtrlRefresher_DoWork);
            m_BgwRefreshControls.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwCtrlRefresher_RunWorkerCompleted);
            m_BgwRefreshControls.ProgressChanged += new ProgressChangedEventHandler(bgwCtrlRefresher_ProgressChanged);

            // The wait dialog is shared: both completion handlers in this class close it once
            // their work is done.
            m_dlgWaitProgress = new WaitProgressDlg();
        }

        /// <summary>
        /// Refresh scheduler entries
        /// </summary>
        private void bgwCtrlRefresher_DoWork(object sender, DoWorkEventArgs e)
        {
            // Every exception in the loading steps is traced and swallowed, so the worker itself
            // finishes without an error and e.Result stays null.
            try
            {
                // Result is cleared first so that an early return and a caught failure both
                // deliver null to the completion handler.
                e.Result = null;
                // A wrong or null argument ends the work with a null result, which the completion
                // handler ignores apart from closing the dialog.
                if (!(e.Argument is RefreshThreadData)) return;

                RefreshThreadData rtd = e.Argument as RefreshThreadData;

                // Each chart or list range that is not set defaults to StartDate..EndDate; if
                // StartDate or EndDate has no value here, .Value throws and the catch below
                // swallows it.
                if (!rtd.ChartPlannedStartDate.HasValue) rtd.ChartPlannedStartDate = rtd.StartDate.Value;
                if (!rtd.ChartPlannedEndDate.HasValue) rtd.ChartPlannedEndDate = rtd.EndDate.Value;


                if (!rtd.ChartMappedStartDate.HasValue) rtd.ChartMappedStartDate = rtd.StartDate.Value;
                if (!rtd.ChartMappedEndDate.HasValue) rtd.ChartMappedEndDate = rtd.EndDate.Value;


                if (!rtd.ChartTimeStartDate.HasValue) rtd.ChartTimeStartDate = rtd.StartDate.Value;
                // The time chart defaults to one month after StartDate, not to EndDate; a start on
                // the 31st before a 30-day month ends on the 30th, because AddMonths clamps to the
                // last day of the month.
                if (!rtd.ChartTimeEndDate.HasValue) rtd.ChartTimeEndDate = rtd.StartDate.Value.AddMonths(1);

                if (!rtd.TaskListStartDate.HasValue) rtd.TaskListStartDate = rtd.StartDate.Value;
                if (!rtd.TaskListEndDate.HasValue) rtd.TaskListEndDate = rtd.EndDate.Value;

                if (!rtd.CurrentLoginTaskListStartDate.HasValue) rtd.CurrentLoginTaskListStartDate = rtd.StartDate.Value;
                if (!rtd.CurrentLoginTaskListEndDate.HasValue) rtd.CurrentLoginTaskListEndDate = rtd.EndDate.Value;

                // The tree query receives the incoming IsImportSystem flag, before that flag is
                // overwritten further down.
                rtd.AvailableProjects = RequeryProjectTree(rtd.SelectedProject, rtd.SelectedSection, null, null, rtd.AppDisplayState, rtd.CurrentUserLogin, bIsImportSystem: rtd.IsImportSystem);
                rtd.AvailableDepartments = DepartmentViewModel.GetDepartments(true);

                //For chart controls
                rtd.AvailableHumans = HumanResourceViewModel.GetHumanResources(true);


                // The view models are built from the same AvailableHumans list bound to the
                // employee list, so the leader combo boxes and that list come from one query.
                rtd.AvailableHumanViewModels = HumanResourceViewModel.GetHumanViewModelsFromCollection(rtd.AvailableHumans, true);


                rtd.AvailableMachines = MachineResourceViewModel.GetMachines(true);
                rtd.AvailableArticles = Model.ArticleResourceViewModel.GetArticles(true);

                // Uses the task-list range defaulted above, so .Value cannot fail on a range that
                // was missing on entry.
                rtd.TasksListViewSummary = Model.TaskViewModel.GetTasks(rtd.TaskListStartDate.Value, rtd.TaskListEndDate.Value, false, null, true, false);
                rtd.PersonalTasksListView = rtd.CurrentUserLogin.GetUserTasks(rtd.CurrentLoginTaskListStartDate, rtd.CurrentLoginTaskListEndDate); ;

                rtd.PersonalNotes = rtd.CurrentUserLogin.GetReceivedNotes();

                // The planned-capacity statistics cover the ChartPlanned range, which defaults to
                // StartDate..EndDate.
                CDepartmenCalendarCollection calendarCollectionPlanned = new CDepartmenCalendarCollection(rtd.ChartPlannedStartDate.Value, rtd.ChartPlannedEndDate.Value, rtd.AppDisplayState, true);
                rtd.CapacityDepartmentStatistics = calendarCollectionPlanned.GetDepartmentsStatistics(true);

                rtd.CapacityDepartmentAutoMappingStatistics = DepartmentStatisticsForecastDataModel.GetDepartmentsStatisticsForecast(rtd.ChartMappedStartDate.Value, rtd.ChartMappedEndDate.Value, rtd.AppDisplayState);

                // The time statistics use their own range, one month long by default, and a
                // separate calendar collection from the planned chart.
                CDepartmenCalendarCollection calendarCollectionTime = new CDepartmenCalendarCollection(rtd.ChartTimeStartDate.Value, rtd.ChartTimeEndDate.Value, rtd.AppDisplayState, true);
                rtd.CapacityTimeStatistics = calendarCollectionTime.GetDepartmentsTimeStatistics(true);

                // The summary query is built with the summary Gantt control's task list view; its
                // models are stored in the result and shown later by RefreshView on the UI thread.
                CGanttChartAsynchDataQuery gqSummary = new CGanttChartAsynchDataQuery(ucProjectsSummary.ganttChartTaskListView, rtd.AppDisplayState);
                gqSummary.DisplayState = rtd.AppDisplayState;
                gqSummary.FilterStart = rtd.ProjectSummaryStartDate;
                gqSummary.FilterEnd = rtd.ProjectSummaryEndDate;
                gqSummary.DisplayState = rtd.AppDisplayState;
                gqSummary.CurrentLogin = rtd.CurrentUserLogin;
                gqSummary.IsImportSystem = rtd.IsImportSystem;
                gqSummary.ShowProjectLeadersInSummary = rtd.ProjectSummaryShowLeadersInGantt;
                rtd.ProjectSummaryViewModels = gqSummary.GetProjectSummaryModels(rtd.ProjectSummaryShowCalculatedOnly);

                // The project-filter combo is marked for display only when at least one filter
                // exists; with none, AvailableProjectFilters is left as it came in.
                ObservableCollection<ProjectFiltersViewModel> projectFilters = ProjectFiltersViewModel.GetProjectFilters(false);
                if (projectFilters.Count > 0)
                {
                    rtd.ShowProjectFilters = true;
                    rtd.AvailableProjectFilters = projectFilters;
                }
                else rtd.ShowProjectFilters = false;

                // This overwrites the incoming flag after the tree and summary queries have
                // already used it; the UI receives the value from App.
                rtd.IsImportSystem = App.IsImportSystem();

                // The colour array is indexed by the enum positions, so its order has to match
                // ColorAppointmentPos.
                string[] appointmentColors = CHumanResourceAbsenceAppointmentVieModel.GetApplicationAppointmentColors();
                rtd.HolidayAppointmentsColor = appointmentColors[(int)CHumanResourceAbsenceAppointmentVieModel.ColorAppointmentPos.HOLIDAY_COLOR];
                rtd.TrainingAppointmentsColor = appointmentColors[(int)CHumanResourceAbsenceAppointmentVieModel.ColorAppointmentPos.TRAINING_COLOR];
                rtd.IllnessAppointmentsColor = appointmentColors[(int)CHumanResourceAbsenceAppointmentVieModel.ColorAppointmentPos.ILLNESS_COLOR];       ;
                

                // Every shift scheduler is read-only when the current user cannot add shifts; the
                // flag is the negation of CanAddShifts.
                CShiftsSchedulerViewModel  vm = new CShiftsSchedulerViewModel(rtd.AppDisplayState, !(rtd.CurrentUserLogin.CanAddShifts));

                vm.Refresh(rtd.CurrentShiftSchedulerPeriod.Start, rtd.CurrentShiftSchedulerPeriod.End);
                rtd.ShiftSchedulerVM = vm;

                CShiftsSchedulerViewModel vmForDepartmentScheduler = new CShiftsSchedulerViewModel(rtd.CurrentSelectedDepartment, rtd.AppDisplayState, !(rtd.CurrentUserLogin.CanAddShifts));
                vmForDepartmentScheduler.Refresh(rtd.CurrentDepartmentSchedulerPeriod.Start, rtd.CurrentDepartmentSchedulerPeriod.End);
                rtd.ShiftSchedulerVMForDepartmentScheduler = vmForDepartmentScheduler;

                // With no employee selected, the first human resource is chosen; if there are
                // none, the selection stays null and the employee scheduler is built with null.
                if (rtd.CurrentSelectedEmployee == null)
                {
                    if (rtd.AvailableHumans != null && rtd.AvailableHumans.Count > 0)
                        rtd.CurrentSelectedEmployee = new HumanResourceViewModel(rtd.AvailableHumans[0]);
                }

                CShiftsSchedulerViewModel vmForEmployeeScheduler = new CShiftsSchedulerViewModel(rtd.CurrentSelectedEmployee, rtd.AppDisplayState, !(rtd.CurrentUserLogin.CanAddShifts));
                vmForEmployeeScheduler.Refresh(rtd.CurrentEmployeeSchedulerPeriod.Start, rtd.CurrentEmployeeSchedulerPeriod.End);
                rtd.ShiftSchedulerVMForEmployeeScheduler = vmForEmployeeScheduler;


                // The absence scheduler is read-only under the same rule, passed to the
                // constructor and then set again on IsReadOnly.
                var employeeAbsence = new CEmployeesAbsenceSchedulerVM(!(rtd.CurrentUserLogin.CanAddShifts));
                employeeAbsence.Refresh(rtd.CurrentAbsenceSchedulerPeriod.Start, rtd.CurrentAbsenceSchedulerPeriod.End);
                employeeAbsence.IsReadOnly = !(rtd.CurrentUserLogin.CanAddShifts);

                rtd.EmployeeAbsenceSchedulerVM = employeeAbsence;

                // The maintenance scheduler uses CanAddMachines as its rule, not the shift
                // permission.
                var maintenanceScheduler = new CMachineMaintenanceSchedulerVM(!(rtd.CurrentUserLogin.CanAddMachines));
                maintenanceScheduler.Refresh(rtd.CurrentMaintenanceSchedulerPeriod.Start, rtd.CurrentMaintenanceSchedulerPeriod.End);

                rtd.MachineSchedulerViewModel = maintenanceScheduler;

                var hrConflictsVM = new CHumanResourcesConflictsContainerVM(rtd.AppDisplayState);
                hrConflictsVM.Refresh(rtd.CurrentHrConflictsPeriod.Start, rtd.CurrentHrConflictsPeriod.End);
                rtd.HrConflictsVM = hrConflictsVM;

                var mrConflictsVM = new CMachineResourcesConflictsContainerVM(rtd.AppDisplayState);
                mrConflictsVM.Refresh(rtd.CurrentMrConflictsPeriod.Start, rtd.CurrentMrConflictsPeriod.End);
                rtd.MrConflictsVM = mrConflictsVM;

                // The machine task list is loaded only for a selected machine, over its own
                // task-list range.
                if (rtd.CurrentSelectedMachineResource != null)
                {
                    CMachineCalendar newTaskCalendar = new CMachineCalendar(rtd.CurrentSelectedMachineResource, rtd.CurrentMachineTaskListStart, rtd.CurrentMachineTaskListEnd, rtd.AppDisplayState);
                    rtd.TaskListSelectedMachine = newTaskCalendar.GetTasksList();
                }
                else
                {
                    // With no machine selected, an empty collection is returned so that the bound
                    // task list is cleared rather than set to null.
                    ObservableCollection<TaskViewModel> empty = new ObservableCollection<TaskViewModel>();
                    rtd.TaskListSelectedMachine = empty;
                }

                // The result is set only after every step has succeeded, so partially loaded data
                // never reaches the UI.
                e.Result = rtd;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                //Log error 
            }
        }


        /// <summary>
        /// After updating the shift scheduler, the progress dialog will be closed.
        /// </summary>
        private void bgwCtrlRefresher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error and Cancelled are checked before reading Result, because reading it in either
            // case would throw.
            if (e.Error != null || e.Cancelled) return;
            try
            {
                // work has been complete normally
                RefreshThreadData rtd = e.Result as RefreshThreadData;
                // A null result comes from a failed DoWork or a wrong argument; the finally block
                // still closes the dialog.
                if (rtd == null) return;

                // The tree gets its new source before ApplyProjectFilters, so the filters act on
                // the refreshed projects.
                treeViewProjects.ItemsSource = rtd.AvailableProjects;
                ApplyProjectFilters();

                ListBoxDepartments.ItemsSource = rtd.AvailableDepartments;

                ListBoxEmployees.ItemsSource = rtd.AvailableHumans;

                ListBoxMachines.ItemsSource = rtd.AvailableMachines;

                ListBoxArticles.ItemsSource = rtd.AvailableArticles;

                // Leader candidates are humans who can be project leaders, plus dummy records;
                // this is a lazy query that both combo boxes enumerate on their own.
                IEnumerable <HumanResourceViewModel> projResponsibles = rtd.AvailableHumanViewModels.Where(hr => hr.CanBeProjectLeader || hr.IsDummyRecord );

                cbxProjectResponsibleHr.ItemsSource = projResponsibles;
                // Index -1 clears any selection left over from the previous source.
                cbxProjectResponsibleHr.SelectedIndex = -1;

                ucProjectsSummary.cbxProjectResponsibleHr.ItemsSource = projResponsibles;

                // The summary control always gets the filter list, while the main combo box below
                // gets it only when filters are shown.
                ucProjectsSummary.cbxProjectFilters.ItemsSource = rtd.AvailableProjectFilters;

                if (rtd.ShowProjectFilters)
                {
                    this.cbxProjectFilters.ItemsSource = rtd.AvailableProjectFilters;

                    EnableProjectFilters(true);
                    cbxProjectFilters.SelectedIndex = -1;
                }
                else
                {
                    EnableProjectFilters(false);
                }

                // Refresh Charts Data
                this.ucDepartmentsCapacityChart.ConfigurePlannedChart();
                // Each chart is configured before its statistics are added.
                this.ucDepartmentsCapacityChart.AddStatistics(rtd.CapacityDepartmentStatistics);
                
                this.ucDepartmentsCapacityChartForecast.ConfigureMappingChart();
                this.ucDepartmentsCapacityChartForecast.AddStatistics(rtd.CapacityDepartmentAutoMappingStatistics);
                
                this.ucDepartmentCapacityTimeChart.ConfigureChart();
                // The show flags for available, planned and worked hours pass through the result
                // unchanged from the caller.
                this.ucDepartmentCapacityTimeChart.AddStatistics(rtd.CapacityTimeShowAvailableHours, rtd.CapacityTimeShowPlannedHours, rtd.CapacityTimeShowWorkedHours, rtd.CapacityTimeStatistics);
                
                this.ucProjectsSummary.RefreshView(rtd.ProjectSummaryViewModels);

                this.ucTaskList.DataContext = rtd.TasksListViewSummary;

                ucPersonalTaskList.DataContext = rtd.PersonalTasksListView;

                try
                {
                    // Binding the notes has its own try, so a failure here is traced and the
                    // remaining bindings still run.
                    ucPersonalNotes.DataContext = rtd.PersonalNotes;
                }
                catch (System.Exception ex)
                {
                    System.Diagnostics.Trace.TraceError(ex.ToString());
                }

                // The notes control is cleared rather than bound to the new data.
                ucNotesControl.DataContext = null;

                IsImportSystem = rtd.IsImportSystem;


                // The project is selected again because replacing the tree source above drops the
                // previous selection.
                ReselectProjectTreeItem(rtd.SelectedProject, rtd.SelectedSection, true, true);
                
                CurrentUserLogin.RefreshModel();

                // When the menu pane is empty or the projects expander is collapsed, the selection
                // handler is called directly with null arguments.
                if ( paneGroupMenu.HasItems == false || !ExpanderProjects.IsExpanded)
                    treeViewProjects_SelectionChanged(null, null);

                HolidayAppointmentsColor = rtd.HolidayAppointmentsColor;
                TrainingAppointmentsColor = rtd.TrainingAppointmentsColor;
                IllnessAppointmentsColor = rtd.IllnessAppointmentsColor;       

                // For each shift scheduler the view model is bound first, then its department
                // filter is copied to every view definition, then the visible day hours are set.
                ShiftScheduler.DataContext = rtd.ShiftSchedulerVM;
                foreach (ViewDefinitionBase v in ShiftScheduler.Scheduler.ViewDefinitions)
                    v.GroupFilter = rtd.ShiftSchedulerVM.DepartmentFilter;
                ShiftScheduler.SetDayStartAndEndTime();

                DepartmentScheduler.DataContext = rtd.ShiftSchedulerVMForDepartmentScheduler;
                foreach (ViewDefinitionBase v in DepartmentScheduler.Scheduler.ViewDefinitions)
                    v.GroupFilter = rtd.ShiftSchedulerVMForDepartmentScheduler.DepartmentFilter; 
                DepartmentScheduler.SetDayStartAndEndTime();

                EmployeeScheduler.DataContext = rtd.ShiftSchedulerVMForEmployeeScheduler;
                foreach (ViewDefinitionBase v in EmployeeScheduler.Scheduler.ViewDefinitions)
                    v.GroupFilter = rtd.ShiftSchedulerVMForEmployeeScheduler.DepartmentFilter; 
                EmployeeScheduler.SetDayStartAndEndTime();

                // The absence and maintenance schedulers take no group filter; only their view
                // model and day hours are set.
                EmployeesAbsenceScheduler.DataContext = rtd.EmployeeAbsenceSchedulerVM;
                EmployeesAbsenceScheduler.SetDayStartAndEndTime();

                MachineMaintenanceScheduler.DataContext = rtd.MachineSchedulerViewModel;
                MachineMaintenanceScheduler.SetDayStartAndEndTime();

                // The conflict view models were already refreshed on the worker for their own
                // periods, so here they are only bound.
                HumanResourcesConflicts.DataContext = rtd.HrConflictsVM; 

                MachineResourcesConflicts.DataContext = rtd.MrConflictsVM;

                this.MachinesTasksList.DataContext = rtd.TaskListSelectedMachine;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
                //Log error 
            }
            finally
            {
                // The finally runs after both success and a caught exception; the visibility check
                // skips a dialog that is already closed.
                try
                {
                    if (m_dlgWaitProgress != null && m_dlgWaitProgress.IsVisible)
                        m_dlgWaitProgress.Close();
                }
                catch (System.Exception ex2)
                {
                    // A failure while closing the dialog is traced instead of being thrown out of
                    // the completion handler.
                    System.Diagnostics.Trace.TraceError(ex2.ToString());
                }

            }
            
        }

        private void bgwCtrlRefresher_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        #endregion
        #endregion
    }
}
