/*
 * Drives the main planner window's load cycle. Window_Loaded checks the licence, then the database
 * connection (skipped for import systems), then the login, closing the window when any of these
 * fails, and then loads every view through RefreshWindow. RefreshWindow either copies the current
 * selections, date ranges and chart options into a RefreshThreadData for the background worker
 * m_BgwRefreshControls and blocks behind a modal wait dialog, or rebuilds the project tree,
 * resource lists, filters, charts, task lists and schedulers directly on the UI thread.
 * CurrentUserLogin, AppDisplayState and IsImportSystem are shared by these methods, and choosing
 * another display state tab sets AppDisplayState and reloads. The remaining handlers open modal
 * dialogs for projects, sections, departments and holidays, switch the thread culture, and log out
 * or close the window.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.ComponentModel;

using ResourceTimePlanner.Model;

using ResourceTimePlanner.Threads.Data;
using ResourceTimePlanner.Ctrl;
using ResourceTimePlanner.Dlg;

using DlhSoft.Windows.Data;
using DlhSoft.Windows.Controls;

using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Controls.TransitionEffects;
using Telerik.Windows.Controls.Docking;
using Telerik.Windows.Documents.FormatProviders.Rtf;

using Itenso.TimePeriod;

using LicenseXmlHandler;
using System.Windows.Forms;


namespace ResourceTimePlanner
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Reloads every view of the window for the current user and display state. The project and
        /// section to reselect come from the tree selection; lProject and lSection are used as
        /// passed only when bNewRefresh is true or nothing is selected. Example: with a section
        /// selected that has S_ID 7 in project 3, the ids become 3 and 7 whatever was passed. Every
        /// exception is caught at the end and only its message is traced, so a failing step skips
        /// all the steps after it.
        /// </summary>
        public void RefreshWindow(bool bNewRefresh = false, long? lProject = null, long? lSection = null, bool bIsAsynch = true)
        {
            try
            {
                // Without a login nothing is reloaded and nothing is traced; the stopwatch is not
                // even started.
                if (CurrentUserLogin == null) return;

                // Restart chrono
                Stopwatch sw = new Stopwatch();
                sw.Start();

                // Reset no-cache data sources
                ganttChartTaskListView.TaskManagerSource = new TaskManager();

                // Current selected project stuff
                object selItem = treeViewProjects.SelectedItem;
                ObservableCollection<ProjectViewModel> lvProjects = null;
                if (!bNewRefresh && selItem != null)
                {
                    // These checks compare exact runtime types, so an item whose type derives from
                    // ProjectViewModel or SectionViewModel falls into the last branch and clears
                    // both ids.
                    if (selItem.GetType().Equals(typeof(ProjectViewModel)))
                    {
                        lProject = (selItem as ProjectViewModel).Entity.P_ID;
                        lSection = null;
                    }
                    else if (selItem.GetType().Equals(typeof(SectionViewModel)))
                    {
                        lProject = (selItem as SectionViewModel).Project.P_ID;
                        lSection = (selItem as SectionViewModel).S_ID;
                    }
                    else
                    {
                        lProject = null;
                        lSection = null;
                    }
                }
                // Append filtering by project     
                ProjectFiltersViewModel vmFilter = null;
                if (cbxProjectFilters.SelectedItem != null && cbxProjectFilters.SelectedItem is ProjectFiltersViewModel)
                {
                    vmFilter = cbxProjectFilters.SelectedItem as ProjectFiltersViewModel ;
                }
                // Append filtering by project responsible hr
                HumanResourceViewModel vmResp = null;
                if (cbxProjectResponsibleHr.SelectedItem != null && cbxProjectResponsibleHr.SelectedItem is HumanResourceViewModel)
                {
                    vmResp = cbxProjectResponsibleHr.SelectedItem as HumanResourceViewModel;
                }

                // WPF controls may only be read on the thread that created them. For that reason
                // every value the worker needs, including selections, visible date ranges and
                // chart options, is copied into RefreshThreadData here on the UI thread.
                if (bIsAsynch)
                {
                    // Asynchronously
                    RefreshThreadData thRefreshData = new RefreshThreadData();
                    thRefreshData.StartDate = radDatePickerScopeStart.SelectedDate;
                    thRefreshData.EndDate = radDatePickerScopeEnd.SelectedDate;
                    thRefreshData.SelectedProject = lProject;
                    thRefreshData.SelectedSection = lSection;
                    thRefreshData.AppDisplayState = AppDisplayState;

                    // Data preserves for planned start
                    thRefreshData.ChartPlannedStartDate = ucDepartmentsCapacityChart.StartDate;
                    thRefreshData.ChartPlannedEndDate = ucDepartmentsCapacityChart.EndDate;
                    // Data preserves for mapped time start
                    thRefreshData.ChartMappedStartDate = ucDepartmentsCapacityChartForecast.StartDate;
                    thRefreshData.ChartMappedEndDate = ucDepartmentsCapacityChartForecast.EndDate;

                    // Data preserves for cap time chart
                    thRefreshData.ChartTimeStartDate = ucDepartmentCapacityTimeChart.StartDateCT;
                    thRefreshData.ChartTimeEndDate = ucDepartmentCapacityTimeChart.EndDateCT;
                    thRefreshData.CapacityTimeShowAvailableHours = ucDepartmentCapacityTimeChart.ShowAvailableHours;
                    thRefreshData.CapacityTimeShowPlannedHours = ucDepartmentCapacityTimeChart.ShowPlannedHours;
                    // Worked hours are switched off for the capacity time chart on every
                    // asynchronous refresh, whatever the chart currently shows.
                    thRefreshData.CapacityTimeShowWorkedHours = false;

                    // Preserve data for summary chart
                    thRefreshData.ProjectSummaryStartDate = ucProjectsSummary.ganttChartTaskListView.TimelinePageStart;
                    thRefreshData.ProjectSummaryEndDate = ucProjectsSummary.ganttChartTaskListView.TimelinePageFinish;
                    thRefreshData.ProjectSummaryShowCalculatedOnly = ucProjectsSummary.checkBoxShowCalculatedOnly.IsChecked.GetValueOrDefault();
                    thRefreshData.ProjectSummaryShowLeadersInGantt = Properties.Settings.Default.ShowProjectLeadersInSummaryGantt;

                    // Preserve data for task list                 
                    thRefreshData.TaskListStartDate = ucTaskList.TaskListStartDate;
                    thRefreshData.TaskListEndDate = ucTaskList.TaskListEndDate;

                    // Preserve data for personal task list                
                    thRefreshData.CurrentLoginTaskListStartDate = ucPersonalTaskList.TaskListStartDate;
                    thRefreshData.CurrentLoginTaskListEndDate = ucPersonalTaskList.TaskListEndDate;


                    // Preserve data for all filters
                    thRefreshData.ProjectFilterVM = vmFilter;
                    thRefreshData.ProjectResponsibleHumanResource = vmResp;
                    thRefreshData.ProjectResponsibleHumanResource = cbxProjectResponsibleHr.SelectedItem as HumanResourceViewModel;

                    // Current user login
                    thRefreshData.CurrentUserLogin = CurrentUserLogin;
                    thRefreshData.IsImportSystem = IsImportSystem;

                    // scheduler context fill up
                    // Department 
                    if (ListBoxDepartments.SelectedItem != null && ListBoxDepartments.SelectedItem is tbl_Departments)
                    {
                        thRefreshData.CurrentSelectedDepartment = new DepartmentViewModel(ListBoxDepartments.SelectedItem as tbl_Departments);
                    }
                    else if (ListBoxDepartments.SelectedItem == null && ListBoxDepartments.Items != null && ListBoxDepartments.Items.Count > 0)
                    {
                        thRefreshData.CurrentSelectedDepartment = new DepartmentViewModel(ListBoxDepartments.Items[0] as tbl_Departments);
                    }
                    else
                    {
                        thRefreshData.CurrentSelectedDepartment = null;
                    }

                    // Human resources    
                    if (ListBoxEmployees.SelectedItem != null && ListBoxEmployees.SelectedItem is tbl_HumanResources)
                    {
                        thRefreshData.CurrentSelectedEmployee = new HumanResourceViewModel(ListBoxEmployees.SelectedItem as tbl_HumanResources);
                    }
                    else if (ListBoxEmployees.SelectedItem == null && ListBoxEmployees.Items != null && ListBoxEmployees.Items.Count > 0)
                    {
                        thRefreshData.CurrentSelectedEmployee = new HumanResourceViewModel(ListBoxEmployees.Items[0] as tbl_HumanResources);
                    }
                    else
                    {
                        thRefreshData.CurrentSelectedEmployee = null;
                    }

                    // Prepare the resource scheduler periods
                    thRefreshData.CurrentShiftSchedulerPeriod = new TimeRange(ShiftScheduler.Scheduler.VisibleRange.Start, ShiftScheduler.Scheduler.VisibleRange.End);
                    thRefreshData.CurrentDepartmentSchedulerPeriod = new TimeRange(DepartmentScheduler.Scheduler.VisibleRange.Start, DepartmentScheduler.Scheduler.VisibleRange.End);
                    thRefreshData.CurrentEmployeeSchedulerPeriod = new TimeRange(EmployeeScheduler.Scheduler.VisibleRange.Start, EmployeeScheduler.Scheduler.VisibleRange.End);
                    thRefreshData.CurrentAbsenceSchedulerPeriod = new TimeRange(EmployeesAbsenceScheduler.Scheduler.VisibleRange.Start, EmployeesAbsenceScheduler.Scheduler.VisibleRange.End);
                    thRefreshData.CurrentHrConflictsPeriod = new TimeRange(HumanResourcesConflicts.Start, HumanResourcesConflicts.End);
                    thRefreshData.CurrentMrConflictsPeriod = new TimeRange(MachineResourcesConflicts.Start, MachineResourcesConflicts.End);
                    thRefreshData.CurrentMaintenanceSchedulerPeriod = new TimeRange(MachineMaintenanceScheduler.Scheduler.VisibleRange.Start, MachineMaintenanceScheduler.Scheduler.VisibleRange.End);

                    // Data for machine Taskslist
                    thRefreshData.CurrentMachineTaskListStart = MachinesTasksList.TaskListStartDate;
                    thRefreshData.CurrentMachineTaskListEnd = MachinesTasksList.TaskListEndDate;
                    // A selection wins, and with no selection the first machine is taken. An empty
                    // or unset list gives null, and a selected item of another type also becomes
                    // null through the as cast.
                    if (ListBoxMachines.Items != null && ListBoxMachines.Items.Count > 0 && ListBoxMachines.SelectedItem != null)
                    {
                        thRefreshData.CurrentSelectedMachineResource = ListBoxMachines.SelectedItem as tbl_MachineResources;
                    }
                    else if (ListBoxMachines.Items != null && ListBoxMachines.Items.Count > 0)
                    {
                        thRefreshData.CurrentSelectedMachineResource = ListBoxMachines.Items[0] as tbl_MachineResources;
                    }
                    else
                    {
                        thRefreshData.CurrentSelectedMachineResource = null;
                    }

                    // Start now refresh
                    m_BgwRefreshControls.RunWorkerAsync(thRefreshData);
                    
                    // Wait dialog box
                    try
                    {
                        // ShowDialog blocks this method until the dialog is closed, so
                        // RefreshWindow returns only afterwards. Exceptions from the dialog are
                        // ignored, so the timing and the return still happen.
                        m_dlgWaitProgress = new WaitProgressDlg();
                        m_dlgWaitProgress.Owner = this; 
                        m_dlgWaitProgress.ShowDialog();
                    }
                    catch (Exception) { }

                    // Stop the chrono
                    sw.Stop();
                    // Only the minutes and seconds components are printed. For example, 75 s
                    // elapsed traces "Time in min:1:15", and 3700 s traces "Time in min:1:40"
                    // because Minutes holds only the minutes part.
                    System.Diagnostics.Trace.TraceError("Time in min:" + sw.Elapsed.Minutes + ":" + sw.Elapsed.Seconds);

                    // The synchronous path below is reached only when bIsAsynch is false.
                    return;
                }

                // Synchronously
                // Refresh the projects treeview
                lvProjects = RequeryProjectTree(lProject, lSection, null, null, AppDisplayState, CurrentUserLogin, null, IsImportSystem);
                if (lvProjects != null) treeViewProjects.ItemsSource = lvProjects;

                ListBoxDepartments.ItemsSource = DepartmentViewModel.GetDepartments(true);
                ListBoxMachines.ItemsSource = MachineResourceViewModel.GetMachines(true);
                ListBoxArticles.ItemsSource = ArticleResourceViewModel.GetArticles(true);

                // The same collection feeds the employee list box and, wrapped as view models, the
                // project responsible combo box.
                ObservableCollection<tbl_HumanResources> allUsers = HumanResourceViewModel.GetHumanResources(true);
                ListBoxEmployees.ItemsSource = allUsers;
                ObservableCollection<HumanResourceViewModel> allUsersVm = HumanResourceViewModel.GetHumanViewModelsFromCollection(allUsers);
                // Only people who can lead a project, plus dummy records, are offered as project
                // responsible.
                IEnumerable<HumanResourceViewModel> selUsers = allUsersVm.Where<HumanResourceViewModel>(hr => hr.CanBeProjectLeader || hr.IsDummyRecord == true);
                cbxProjectResponsibleHr.ItemsSource = selUsers;
                // Clears the responsible selection, so after a synchronous reload no responsible
                // filter stays selected.
                cbxProjectResponsibleHr.SelectedIndex = -1;

                ObservableCollection<ProjectFiltersViewModel> pfVm = ProjectFiltersViewModel.GetProjectFilters();
                // With no filters, the combo box keeps its former items but is disabled through
                // EnableProjectFilters(false).
                if (pfVm.Count > 0)
                {
                    cbxProjectFilters.ItemsSource = pfVm;
                    EnableProjectFilters(true);
                    cbxProjectFilters.SelectedIndex = -1;
                }
                else
                {
                    EnableProjectFilters(false);
                }

                // Set summary project filter and project responsible
                ucProjectsSummary.cbxProjectResponsibleHr.ItemsSource = selUsers;
                ucProjectsSummary.cbxProjectFilters.ItemsSource = pfVm;

                // Reload all charts
                ApplyProjectFilters();

                ucDepartmentsCapacityChart.RefreshCapacityChart();
                ucDepartmentsCapacityChartForecast.RefreshCapacityChart();
                ucDepartmentCapacityTimeChart.RefreshCapacityChart();
                ucProjectsSummary.RefreshView();

                // Each task list is loaded for the date range its own control holds.
                ucTaskList.DataContext = TaskViewModel.GetTasks(ucTaskList.TaskListStartDate, ucTaskList.TaskListEndDate);
                ucPersonalTaskList.DataContext = CurrentUserLogin.GetUserTasks(ucPersonalTaskList.TaskListStartDate, ucPersonalTaskList.TaskListEndDate);
                ucPersonalNotes.DataContext = CurrentUserLogin.GetReceivedNotes();
                // Clears the notes view, which then shows nothing.
                ucNotesControl.DataContext = null;

                // Uses the ids read before the tree's items were replaced, which is why they are
                // taken at the start of the method.
                ReselectProjectTreeItem(lProject, lSection, true, true);

                // The import flag is re-read only after the tree query above has used the previous
                // value, so the new value takes effect from the next refresh.
                IsImportSystem = App.IsImportSystem();
                CurrentUserLogin.RefreshModel();

                // Check for menu items
                if (!paneGroupMenu.HasItems || !ExpanderProjects.IsExpanded)
                {
                    treeViewProjects_SelectionChanged(null, null);
                }

                // Index 0 gives the holiday colour, 1 training and 2 illness. An array with fewer
                // than three entries throws here, and the outer catch then skips every scheduler
                // below.
                string[] arrColors = CHumanResourceAbsenceAppointmentVieModel.GetApplicationAppointmentColors();
                HolidayAppointmentsColor = arrColors[0];
                TrainingAppointmentsColor = arrColors[1];
                IllnessAppointmentsColor = arrColors[2];

                // All schedulers
                // Shift
                CShiftsSchedulerViewModel vmShiftsScheduler = new CShiftsSchedulerViewModel(AppDisplayState, !CurrentUserLogin.CanAddShifts);
                // Loads the view model's own display range, not the range the scheduler currently
                // shows; the asynchronous path passes the visible ranges instead.
                vmShiftsScheduler.Refresh(vmShiftsScheduler.DisplayStart, vmShiftsScheduler.DisplayEnd);
                ShiftScheduler.DataContext = vmShiftsScheduler;

                // Every view definition of the scheduler gets the same department filter, so
                // switching views keeps the grouping.
                foreach (ViewDefinitionBase vdi in ShiftScheduler.Scheduler.ViewDefinitions)
                {
                    vdi.GroupFilter = vmShiftsScheduler.DepartmentFilter;
                }
                ShiftScheduler.SetDayStartAndEndTime();

                // Department Scheduler
                tbl_Departments departmentData = null;
                // The synchronous path always starts the department scheduler on the first listed
                // department, whatever is selected; the asynchronous path prefers the selection.
                if (ListBoxDepartments.Items != null && ListBoxDepartments.Items.Count > 0)
                {
                    departmentData = ListBoxDepartments.Items[0] as tbl_Departments;
                }

                CShiftsSchedulerViewModel vmDeptScheduler = new CShiftsSchedulerViewModel(new DepartmentViewModel(departmentData), AppDisplayState, !CurrentUserLogin.CanAddShifts);
                vmDeptScheduler.Refresh(vmDeptScheduler.DisplayStart, vmDeptScheduler.DisplayEnd);
                DepartmentScheduler.DataContext = vmDeptScheduler;

                foreach (ViewDefinitionBase vdi in DepartmentScheduler.Scheduler.ViewDefinitions)
                {
                    vdi.GroupFilter = vmDeptScheduler.DepartmentFilter;
                }
                DepartmentScheduler.SetDayStartAndEndTime();

                // Human Resource Scheduler
                tbl_HumanResources employeeData = null;
                if (ListBoxEmployees.Items != null && ListBoxEmployees.Items.Count > 0)
                {
                    employeeData = ListBoxEmployees.Items[0] as tbl_HumanResources;
                }

                // With no employees, null is passed instead of a view model wrapping null.
                CShiftsSchedulerViewModel vmEmployeeScheduler = new CShiftsSchedulerViewModel(employeeData == null ? null : new HumanResourceViewModel(employeeData), AppDisplayState, !CurrentUserLogin.CanAddShifts);
                vmEmployeeScheduler.Refresh(vmEmployeeScheduler.DisplayStart, vmEmployeeScheduler.DisplayEnd);
                EmployeeScheduler.DataContext = vmEmployeeScheduler;

                foreach (ViewDefinitionBase vdi in EmployeeScheduler.Scheduler.ViewDefinitions)
                {
                    vdi.GroupFilter = vmEmployeeScheduler.DepartmentFilter;
                }
                EmployeeScheduler.SetDayStartAndEndTime();

                // Absence Scheduler             
                CEmployeesAbsenceSchedulerVM vmAbsenceScheduler = new CEmployeesAbsenceSchedulerVM(!CurrentUserLogin.CanAddShifts);
                vmAbsenceScheduler.Refresh(vmAbsenceScheduler.DisplayStart, vmAbsenceScheduler.DisplayEnd);
                EmployeesAbsenceScheduler.DataContext = vmAbsenceScheduler;
                EmployeesAbsenceScheduler.SetDayStartAndEndTime();

                // Machine Maintenance Scheduler             
                CMachineMaintenanceSchedulerVM vmMaintenanceScheduler = new CMachineMaintenanceSchedulerVM(!CurrentUserLogin.CanAddMachines);
                vmMaintenanceScheduler.Refresh(vmMaintenanceScheduler.DisplayStart, vmMaintenanceScheduler.DisplayEnd);
                MachineMaintenanceScheduler.DataContext = vmMaintenanceScheduler;
                MachineMaintenanceScheduler.SetDayStartAndEndTime();

                // Human Resource Conflicts Resolution            
                CHumanResourcesConflictsContainerVM vmHumanConflicts = new CHumanResourcesConflictsContainerVM(AppDisplayState);
                vmHumanConflicts.Refresh(vmHumanConflicts.Start, vmHumanConflicts.End);
                HumanResourcesConflicts.DataContext = vmHumanConflicts;
                
                // Machine Resource Conflicts Resolution            
                CMachineResourcesConflictsContainerVM vmMachineConflicts = new CMachineResourcesConflictsContainerVM(AppDisplayState);
                vmMachineConflicts.Refresh(vmMachineConflicts.Start, vmMachineConflicts.End);
                MachineResourcesConflicts.DataContext = vmMachineConflicts;

                // Machine Resource Calendar                           
                tbl_MachineResources machineData = null;
                // Same order as in the asynchronous path: the selection first, then the first
                // machine.
                if (ListBoxMachines.Items != null && ListBoxMachines.Items.Count > 0 && ListBoxMachines.SelectedItem != null)
                {
                    machineData = ListBoxMachines.SelectedItem as tbl_MachineResources;
                }
                else if (ListBoxMachines.Items != null && ListBoxMachines.Items.Count > 0)
                {
                    machineData = ListBoxMachines.Items[0] as tbl_MachineResources;
                }

                // With no machine, the machine task list keeps its previous data context.
                if (machineData != null)
                {
                    CMachineCalendar vmMachineCalendar = new CMachineCalendar(machineData, MachinesTasksList.TaskListStartDate, MachinesTasksList.TaskListEndDate, AppDisplayState);
                    MachinesTasksList.DataContext = vmMachineCalendar.GetTasksList();
                }

                // Stop the chrono
                sw.Stop();
                // Synchronous reloads trace the same minutes:seconds format as the asynchronous
                // path.
                System.Diagnostics.Trace.TraceError("Time in min:" + sw.Elapsed.Minutes + ":" + sw.Elapsed.Seconds);
                sw = new Stopwatch();
                sw.Start();
            }
            catch (Exception e)
            {
                // Only the message is traced, without the exception type or stack trace.
                System.Diagnostics.Trace.TraceError(e.Message);
            }
        }

        #region Event Handlers

        #region MenuFileEvents

        private void MenuItemGerman_Click(object sender, RoutedEventArgs e)
        {
            // Sets the formatting and resource culture of the UI thread only. Nothing here reloads
            // the window, so German applies only to formatting and resource lookups done
            // afterwards on this thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("de-DE");
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("de-DE");
        }

        private void MenuItemEnglish_Click(object sender, RoutedEventArgs e)
        {
            // Same as the German item: only later formatting and resource lookups on this thread
            // use English.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

        }

        /// <summary>
        /// Closing the main window ends the program.
        /// </summary>
        private void MenuItemAppClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Logs the current user out (user log entry, no login held any more) and ends the program.
        /// </summary>
        private void MenuItemAppCloseNLogout_Click(object sender, RoutedEventArgs e)
        {
            if (CurrentUserLogin != null)
            {
                // The logout is logged before the login is cleared, since the log entry needs the
                // user and its name.
                Logging.CUserActionDbLogger.LogActionStat(enLogTypes.TypeLogout, CurrentUserLogin, CurrentUserLogin.Entity.HR_Name);
            }
            IsValidLogin = false;
            // With the login cleared, any later RefreshWindow call returns at once.
            CurrentUserLogin = null;

            this.Close();
        }

        private void MenuItemHolidays_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exceptions from the holidays dialog are traced in full and the window stays
                // open.
                HolidaysDlg dlg = new HolidaysDlg();
                dlg.Owner = this;
                dlg.ShowDialog();
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.TraceError(exc.ToString());
            }
        }

        #endregion

        /// <summary>
        /// The startup order matters. The licence check supplies the import flag that decides
        /// whether the database is tested, and both checks come before the login. The login comes
        /// before the first RefreshWindow, which does nothing without a user. Each failed step
        /// closes the window and stops the sequence.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Handle selection home page / calendar
            tabControlMainContent.SelectionChanged += tabControlMainContent_SelectionChanged;
            
            // Handle selection actual/planned/mapped
            tabControlDisplayState.SelectionChanged += tcDisplayState_SelectionChanged;

            // Handle selection in the left menu
            tabControlHumanResourceManagement.SelectionChanged += tabControlHumanResourceManagement_SelectionChanged;


            // Put the app in the primary screen
            SetWindowPrimaryScreenLocation();

            // When loading a new file This must ignore keys
            btnZoomRefresh.Focus();

            ApplyThemeBackground();

            // Screen resolution            
            ConfigScreenRes();
            // Applied after ConfigScreenRes; it changes only the expander's visibility and the
            // column widths.
            RestoreAppSettings();

            // Handle loaded new file 
            ganttChartTaskListView.GanttChartViewBase.IsManipulationEnabled = true;
            // Enables touch manipulation on the Gantt chart and on its list, with deltas routed to
            // two separate handlers.
            ganttChartTaskListView.GanttChartViewBase.ManipulationDelta += new EventHandler<ManipulationDeltaEventArgs>(ganttChartTaskListView_ManipulationDelta);
            
            ganttChartTaskListView.BaseNodeListView.IsManipulationEnabled = true;
            ganttChartTaskListView.BaseNodeListView.ManipulationDelta += new EventHandler<ManipulationDeltaEventArgs>(ganttChartTaskListViewList_ManipulationDelta);

            // data bind with gantt view to access all properties within xaml
            ganttChartTaskListView.GanttChartView.BaseItemsControl.Tag = this;
            
            // wait window dlg settings
            m_dlgWaitProgress.Owner = this;

            // When the licence stays invalid, bIsImport is false, but the window closes before
            // that value matters.
            bool bIsImport;
            if (!EnsureValidLicense(out bIsImport))
            {
                this.Close();
                return;
            }

            // An import system skips the database connection test.
            if (!bIsImport)
            {
                if (!EnsureDatabaseConnectivity())
                {
                    this.Close();
                    return;
                }
            }

            App.MainWindowRef = this;
            bool bLoadSync = false;
            // GetCurrentLoginInfo always leaves bLoadSync false, and that value is passed as
            // bIsAsynch below. The first load at startup therefore takes the synchronous path,
            // with no wait dialog.
            IsValidLogin = GetCurrentLoginInfo(out bLoadSync, true);
            if (!IsValidLogin)
            {
                this.Close();
                return;
            }

            // The query object is built with the Proposal state only to call GetStandardShift, and
            // is then released.
            CGanttChartAsynchDataQuery gaQuery = new CGanttChartAsynchDataQuery(ganttChartTaskListView, enDisplayStates.Proposal);
            gaQuery.GetStandardShift();
            gaQuery = null;

            // No tree item is selected yet, so RefreshWindow uses the null ids passed here.
            RefreshWindow(false, null, null, bLoadSync);

            // Call to Open
            App thApp = App.Current as App;
            // A file named at startup is loaded after the first refresh; the cost returned through
            // lCost is not used.
            if (thApp != null && !string.IsNullOrEmpty(thApp.StartupLoadingFile))
            {
                long lCost = 0L;
                LoadProject(thApp.StartupLoadingFile, out lCost);
            }
        }

        /// <summary>
        /// Clamps the window size to the primary screen before maximizing, so the restored size
        /// fits the screen. Example: a window 2560 wide on a screen 1920 wide gets Width 1920.
        /// ActualWidth is the laid-out size, which exists once Loaded fires.
        /// </summary>
        protected void ConfigScreenRes()
        {
            if (System.Windows.SystemParameters.PrimaryScreenWidth < this.ActualWidth)
            {
                this.Width = System.Windows.SystemParameters.PrimaryScreenWidth;
            }
            if (System.Windows.SystemParameters.PrimaryScreenHeight < this.ActualHeight)
            {
                this.Height = System.Windows.SystemParameters.PrimaryScreenHeight;
            }
            WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// Moves the window's top-left corner to the primary screen's, so the maximize in
        /// ConfigScreenRes, which runs after this, happens on that screen.
        /// </summary>
        protected void SetWindowPrimaryScreenLocation()
        {
            Screen primaryScreen = Screen.PrimaryScreen;
            this.Top = primaryScreen.Bounds.Top;
            this.Left = primaryScreen.Bounds.Left;
        }

        /// <summary>
        /// The licence was validated in App.Main, which opened the order link when it failed.
        /// Without a valid licence the settings dialog opens with only its licence tab enabled,
        /// where a licence file can be added; unless a valid one was added there, false is
        /// returned and the window closes. bIsImportSystem tells whether the database holds
        /// imported projects or employees.
        /// </summary>
        protected bool EnsureValidLicense(out bool bIsImportSystem)
        {
            bIsImportSystem = false;
            if (!App.s_AppLicense.IsValidLicense)
            {
                try
                {
                    AppSettingsDlg dlgSettings = new AppSettingsDlg();
                    dlgSettings.Owner = this;
                    dlgSettings.ShowDialog();
                }
                catch (Exception exc)
                {
                    System.Diagnostics.Trace.TraceError(exc.ToString());
                }

                // The licence is checked again after the dialog closes, so a licence file added
                // there lets startup go on.
                if (!App.s_AppLicense.IsValidLicense)
                    return false;
            }

            // Reached only with a valid licence; otherwise the out value stays false.
            bIsImportSystem = App.IsImportSystem();
            return true;
        }

        /// <summary>
        /// Tests the configured connection. When it fails, the settings dialog opens, where the
        /// connection can be configured or the database installed (its Cancel ends the program
        /// while no database is configured); true when a working database was configured there.
        /// </summary>
        protected bool EnsureDatabaseConnectivity()
        {
            string strErrMsg;
            bool bDbExists;
            // Only the success flag is used; the error message and the database-exists flag are
            // ignored.
            if (App.TestDbConnection(System.Configuration.ConfigurationManager.ConnectionStrings["NorlaRixResourceTimePlannerEntities"].ConnectionString, out strErrMsg, out bDbExists))
                return true;

            try
            {
                AppSettingsDlg dlgSettings = new AppSettingsDlg();
                dlgSettings.Owner = this;
                dlgSettings.ShowDialog();
                // False when the dialog closed without a configured database, and the caller then
                // closes the window.
                return dlgSettings.IsDbConfigured;
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.TraceError(exc.ToString());
                return false;
            }
        }

        /// <summary>
        /// Shows the login dialog and makes the accepted user the current login. A cancelled dialog
        /// keeps the user logged in so far and returns false. When a user is switched (not at
        /// startup), the previous user is logged out in the user log. The login gives no reason to
        /// load synchronously, so bLoadSync stays false.
        /// </summary>
        public bool GetCurrentLoginInfo(out bool bLoadSync, bool bIsStartup)
        {
            bLoadSync = false;
            try
            {
                LoginDlg dlgLogin = new LoginDlg();
                dlgLogin.Owner = this;
                dlgLogin.ShowDialog();

                // A null DialogResult (closed without an answer), a false one, or no user all
                // count as a cancel, and the current login stays unchanged.
                if (!dlgLogin.DialogResult.HasValue || !dlgLogin.DialogResult.Value || dlgLogin.LoginUser == null)
                    return false;

                // The logout entry is written before the login is replaced, so it names the
                // previous user.
                if (!bIsStartup && CurrentUserLogin != null)
                {
                    Logging.CUserActionDbLogger.LogActionStat(enLogTypes.TypeLogout, CurrentUserLogin, CurrentUserLogin.Entity.HR_Name);
                }

                CurrentUserLogin = dlgLogin.LoginUser;
                IsValidLogin = true;
                // Runs after the new user is set, so the permission is computed for that user.
                FireCurrentUserChangedEvents();

                return true;
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.TraceError(exc.ToString());
                return false;
            }
        }

        /// <summary>
        /// The application theme was set at startup, before the window's controls were built; set
        /// again now, it reaches every loaded control of the window.
        /// </summary>
        protected void ApplyThemeBackground()
        {
            App thApp = App.Current as App;
            if (thApp == null)
                return;

            thApp.ApplicationTheme = thApp.ApplicationTheme;
        }

        /// <summary>
        /// Applies the user's saved settings to the window: the article resources and the Gantt
        /// task list's notes and assignments columns are shown only when the settings say so.
        /// </summary>
        protected void RestoreAppSettings()
        {
            ExpanderArticles.Visibility = Properties.Settings.Default.ShowArticleResources ? Visibility.Visible : Visibility.Collapsed;
            // NaN lets the column size itself to its content; 0 hides it while leaving it in the
            // grid.
            colGanttNotes.Width = Properties.Settings.Default.ShowGanttNotes ? double.NaN : 0;
            colGanttAssignments.Width = Properties.Settings.Default.ShowGanttAssignments ? double.NaN : 0;
        }

        /// <summary>
        /// Switches the display state to the selected tab's state; the new permission follows from
        /// AppDisplayState, and the window is loaded again for the new state.
        /// </summary>
        private void tcDisplayState_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            // Marks the routed event handled so it goes no further up the element tree.
            e.Handled = true;
            RadTabControl tabControl = sender as RadTabControl;
            if (tabControl == null || !(tabControl.SelectedItem is RadTabItem))
                return;

            RadTabItem tabItem = (RadTabItem)tabControl.SelectedItem;
            // Any tab other than the two named below, including the proposal tab, selects
            // Proposal. Example: the tab tiDisplayStatePlanning gives Planning.
            enDisplayStates enState = enDisplayStates.Proposal;
            if (tabItem.Name.Equals("tiDisplayStateContract"))
                enState = enDisplayStates.Contract;
            else if (tabItem.Name.Equals("tiDisplayStatePlanning"))
                enState = enDisplayStates.Planning;

            // Reselecting the state already shown returns without a reload.
            if (AppDisplayState.Equals(enState))
                return;

            AppDisplayState = enState;
            // With bNewRefresh false, the tree's current project or section is reselected, and the
            // default asynchronous path is used.
            RefreshWindow(false);
        }

        /// <summary>
        /// Tells the bindings on the current user, its rights and the window's permission that the
        /// user's data changed.
        /// </summary>
        public void FireCurrentUserChangedEvents()
        {
            if (CurrentUserLogin == null)
                return;

            CurrentUserLogin.FirePermissionChangedEvents();
            // The permission is taken for the AppDisplayState current at the time of the call.
            CurrentUserPermission = CurrentUserLogin.GetPermissions(AppDisplayState);
            OnPropertyChanged("CurrentUserLogin");
        }

        public void DoEvents()
        {
            // Invoke from the UI thread at SystemIdle priority first processes pending dispatcher
            // work of higher priority. It then sleeps one second on the UI thread, and DoEvents
            // returns only after both.
            this.Dispatcher.Invoke(
              new Action(delegate { System.Threading.Thread.Sleep(1000); }),
              System.Windows.Threading.DispatcherPriority.SystemIdle);
        }

        #region PROJECTS

        private void MenuItemProject_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When the licence's project restriction check fails, the order link opens and no
                // dialog is shown.
                if (!CheckLicenseProjectRestriction(true))
                {
                    App.VisitLicenseOrderLink();
                    return;
                }

                // The dialog receives the current display state and user before it is shown.
                AddProjectDlg winAddProject = new AddProjectDlg();
                winAddProject.DisplayState = AppDisplayState;
                winAddProject.CurrentUserLogin = CurrentUserLogin;
                winAddProject.Owner = this;
                winAddProject.ShowDialog();

                if (winAddProject.DialogResult.HasValue && winAddProject.DialogResult.Value)
                {
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.TraceError(exc.ToString());
            }
        }

        private void TreeViewItem_MouseRightButtonDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Only tree view items are handled; for other senders the event continues unhandled.
            if (!(sender is RadTreeViewItem))
                return;
            RadTreeViewItem tv = sender as RadTreeViewItem;
            if (tv != null && tv.IsSelected == false)
            {
                // Focus moves to an item that is not selected yet; an already selected item is
                // left alone. Marking the event handled below stops further handling of the right
                // press.
                tv.Focus();
            }

            e.Handled = true;
        }

        private void MenuItemProjectProperties_Click(object sender, RoutedEventArgs e)
        {
            // The sender must be a Control, or this cast throws. Its Tag holds the project id,
            // converted by Convert.ToInt64: a Tag of "42" or 42 gives 42, and a non-numeric string
            // throws FormatException outside any catch.
            System.Windows.Controls.Control ctl = (System.Windows.Controls.Control)sender;

            if (ctl.Tag == null)
                return;

            ShowProjectProperties(Convert.ToInt64(ctl.Tag));
        }

        protected bool ShowProjectProperties(long lProjectId)
        {
            bool bRet = false;
            try
            {
                AddProjectDlg winAddProject = new AddProjectDlg();
                winAddProject.DisplayState = AppDisplayState;
                winAddProject.CurrentUserLogin = CurrentUserLogin;
                winAddProject.Owner = this;

                winAddProject.ProjectId = lProjectId;

                // BeginInvoke queues the ShowDialog call at Normal priority and returns at once,
                // so the dialog opens only after the current handler has returned to the
                // dispatcher.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                   System.Windows.Threading.DispatcherPriority.Normal,
                   new Action(() => winAddProject.ShowDialog()));

                bRet = winAddProject.DialogResult.HasValue && winAddProject.DialogResult.Value;
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.TraceError(exc.ToString());
                bRet = false;
            }

            return bRet;
        }
        #endregion

        private void MenuItemSectionProperties_Click(object sender, RoutedEventArgs e)
        {
            // Same contract as the project menu item, with the Tag holding the section id.
            System.Windows.Controls.Control ctl = (System.Windows.Controls.Control)sender;

            if (ctl.Tag == null)
                return;

            ShowSectionProperties(Convert.ToInt64(ctl.Tag));
        }

        protected bool ShowSectionProperties(long lSecId)
        {
            bool bRet = false;
            try
            {
                AddSection winAddSection = new AddSection();
                winAddSection.Owner = this;
                winAddSection.SectionId = lSecId;

                winAddSection.DisplayState = AppDisplayState;
                winAddSection.CurrentUserLogin = CurrentUserLogin;

                // As with the project dialog, ShowDialog is only queued here and runs after the
                // handler returns to the dispatcher.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                   System.Windows.Threading.DispatcherPriority.Normal,
                   new Action(() => winAddSection.ShowDialog()));

                bRet = winAddSection.DialogResult.HasValue && winAddSection.DialogResult.Value;
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.TraceError(exc.ToString());
                bRet = false;
            }

            return bRet;
        }
        
        private void MenuItemNewSection_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // No SectionId is set, unlike in ShowSectionProperties; the dialog still gets the
                // display state and user.
                AddSection winAddSection = new AddSection();
                winAddSection.DisplayState = AppDisplayState;
                winAddSection.CurrentUserLogin = CurrentUserLogin;
                winAddSection.Owner = this;
                winAddSection.ShowDialog();
                if (winAddSection.DialogResult.HasValue && winAddSection.DialogResult.Value)
                {
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.TraceError(exc.ToString());
            }
        }

        private void MenuItemDepartment_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The department dialog gets only the user. Exceptions are traced and the window
                // stays open.
                AddDepartmentDlg dlg = new AddDepartmentDlg();
                dlg.CurrentUserLogin = CurrentUserLogin;
                dlg.Owner = this;
                dlg.ShowDialog();
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.TraceError(exc.ToString());
            }
        }

        #endregion Event Handlers  
    }
}
