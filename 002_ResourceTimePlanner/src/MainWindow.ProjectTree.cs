/*
 * Handlers and helpers that tie the project tree, the Gantt chart and the sidebar of the main
 * window to the shared App.DBEntities context. Context-menu items and double-clicks open the
 * add/edit dialogs for sections, tasks, projects and departments, passing the ID that the sender's
 * Tag or the clicked row holds. RequeryProjectTree builds the project view models that the tree is
 * bound to. The lookup, add, remove and reselect helpers work on that bound
 * ObservableCollection<ProjectViewModel> and do nothing useful while treeViewProjects.ItemsSource
 * is anything else. Deletes mark entities through DeleteSection, save once, and on failure put the
 * deleted marks back with DiscardPendingDeletions; selecting a tree item reloads the chart through
 * CGanttChartAsynchDataQuery, and btnSave writes the chart's task rows back.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ResourceTimePlanner.Ctrl;
using ResourceTimePlanner.Dlg;
using ResourceTimePlanner.Model;
using Utils.WPF;

namespace ResourceTimePlanner
{
    public partial class MainWindow
    {
        /// <summary>
        /// The menu item's Tag holds the project ID, and without a Tag nothing opens. Passing it as
        /// ProjectId, not ParentId, makes the new section a top-level one. Any exception, including
        /// a Tag that Convert.ToInt64 cannot read, is only traced.
        /// </summary>
        private void MenuItemProjectNewSection_Click(object sender, RoutedEventArgs e)
        {
            Control control = (Control)sender;
            if (control.Tag == null)
                return;

            try
            {
                AddSection dlg = new AddSection();
                dlg.Owner = this;
                dlg.DisplayState = AppDisplayState;
                dlg.ProjectId = Convert.ToInt64(control.Tag);
                dlg.CurrentUserLogin = CurrentUserLogin;
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Same dialog as the project menu, but here the Tag is the parent section's ID, set as
        /// ParentId so the new section is created below that section.
        /// </summary>
        private void MenuItemSectionNewSection_Click(object sender, RoutedEventArgs e)
        {
            Control control = (Control)sender;
            if (control.Tag == null)
                return;

            try
            {
                AddSection dlg = new AddSection();
                dlg.DisplayState = AppDisplayState;
                dlg.Owner = this;
                dlg.CurrentUserLogin = CurrentUserLogin;
                dlg.ParentId = Convert.ToInt64(control.Tag);
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Returns a new collection on each call. Null means the query gave null or something
        /// threw, which is not the same as an empty collection of projects. Uses dbContext when one
        /// is passed and the shared App.DBEntities otherwise.
        /// </summary>
        public ObservableCollection<ProjectViewModel> RequeryProjectTree(long? lProjectId, long? lParentSectionId, DateTime? daStart = null, DateTime? daEnd = null, enDisplayStates DisplayState = enDisplayStates.Proposal, HumanResourceViewModel vmCurrentUserLogin = null, NorlaRixResourceTimePlannerEntities dbContext = null, bool bIsImportSystem = false)
        {
            try
            {
                NorlaRixResourceTimePlannerEntities context = null;
                if (dbContext != null)
                    context = dbContext;
                else
                    context = App.DBEntities;

                ObservableCollection<ProjectViewModel> projects = new ObservableCollection<ProjectViewModel>();

                // The query is set up with the date filters, login and import flag before
                // GetFilteredProjects reads them.
                CGanttChartAsynchDataQuery query = new CGanttChartAsynchDataQuery(ganttChartTaskListView, DisplayState);
                query.FilterStart = daStart;
                query.FilterEnd = daEnd;
                query.CurrentLogin = vmCurrentUserLogin;
                query.IsImportSystem = bIsImportSystem;

                IQueryable<tbl_Project> filteredProjects = query.GetFilteredProjects(false, true, context);
                if (filteredProjects == null)
                    return null;

                ObservableCollection<ProjectFiltersViewModel> projectFilters = ProjectFiltersViewModel.GetProjectFilters(true);

                // In the import system, projects are ordered by P_ProjectNumderCasted descending,
                // but only when at least one project has that value; the Any check runs as a
                // separate query.
                if (bIsImportSystem)
                {
                    if (filteredProjects.Any(p => p.P_ProjectNumderCasted.HasValue))
                        filteredProjects = filteredProjects.OrderByDescending(p => p.P_ProjectNumderCasted.Value);
                }

                // Enumerating filteredProjects runs the query. A project is kept when it has no
                // type, or when no non-dummy filter has its type, so the filter list excludes
                // types. Example: filters for types 3 and 5 drop a type-5 project but keep type-7
                // projects and untyped ones.
                foreach (tbl_Project project in filteredProjects)
                {
                    ProjectViewModel pvm = new ProjectViewModel(project, DisplayState);
                    if (!pvm.Entity.P_ProjectType_ID.HasValue ||
                        !projectFilters.Any(fi => !fi.IsDummyRecord && fi.Entity.PTF_ID.Equals(pvm.Entity.P_ProjectType_ID.Value)))
                    {
                        projects.Add(pvm);
                    }
                }
                return projects;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Changes the bound tree in place, without reloading from the database. Returns false for
        /// null, for an unbound tree, or for an item that is neither a project nor a section.
        /// </summary>
        public bool RemoveTreeViewItem(TreeViewItemViewModel itRemove)
        {
            if (itRemove == null)
                return false;

            ObservableCollection<ProjectViewModel> projects = treeViewProjects.ItemsSource as ObservableCollection<ProjectViewModel>;
            if (projects == null)
                return false;

            if (itRemove is ProjectViewModel)
            {
                projects.Remove(itRemove as ProjectViewModel);
                return true;
            }

            if (itRemove is SectionViewModel)
            {
                SectionViewModel section = itRemove as SectionViewModel;
                ProjectViewModel project = section.Project;
                // The project is looked up again in the bound collection, so the section is
                // removed from the Children of the instance the tree shows. Only that project's
                // direct Children are searched, and true is returned either way.
                project = FindProject(project.P_ID);
                project.Children.Remove(section);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Appends to the bound collection, which the tree shows at once. No duplicate check is
        /// made, so adding a project that is already listed shows it twice.
        /// </summary>
        public bool AddProjectTreeViewItem(ProjectViewModel vmProject)
        {
            if (vmProject == null)
                return false;

            ObservableCollection<ProjectViewModel> projects = treeViewProjects.ItemsSource as ObservableCollection<ProjectViewModel>;
            if (projects == null)
                return false;

            projects.Add(vmProject);
            return true;
        }

        /// <summary>
        /// The project of the tree with this ID; null when the tree does not hold it.
        /// </summary>
        public ProjectViewModel FindProject(long lProjectId)
        {
            ObservableCollection<ProjectViewModel> projects = treeViewProjects.ItemsSource as ObservableCollection<ProjectViewModel>;
            if (projects == null)
                return null;

            // Returns the first match by ID, in collection order.
            return projects.FirstOrDefault(p => p.P_ID.Equals(lProjectId));
        }

        /// <summary>
        /// Searches the loaded sections below vmParent, at any depth, for the section with this ID;
        /// without vmParent the search starts at the project. Null when it is not loaded.
        /// </summary>
        public SectionViewModel FindSection(long lProjectId, long lSectionId, TreeViewItemViewModel vmParent)
        {
            // Without a parent, the search starts at the project itself. With neither, it returns
            // null.
            if (vmParent == null)
                vmParent = FindProject(lProjectId);
            if (vmParent == null)
                return null;

            // Depth-first: each section is compared before its own subtree is searched, so the
            // first match in that order wins. Only Children that are already loaded are seen, and
            // OfType skips children that are not sections.
            foreach (SectionViewModel section in vmParent.Children.OfType<SectionViewModel>())
            {
                if (section.S_ID.Equals(lSectionId))
                    return section;

                SectionViewModel found = FindSection(lProjectId, lSectionId, section);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Finds the project, and the section below it, again in the reloaded tree. With bExpand
        /// the items on the way are expanded, so their children are loaded; with bSelect the item
        /// found is selected, which loads it into the chart. False when the project is not in
        /// the tree.
        /// </summary>
        public bool ReselectProjectTreeItem(long? lProjectId, long? lSectionId, bool bExpand, bool bSelect)
        {
            if (!lProjectId.HasValue)
                return false;

            try
            {
                ProjectViewModel project = FindProject(lProjectId.Value);
                if (project == null)
                    return false;

                TreeViewItemViewModel item = project;
                if (lSectionId.HasValue)
                {
                    // The path from the root section down to the section, taken from the entities
                    System.Collections.Generic.List<long> liPath = new System.Collections.Generic.List<long>();
                    long lId = lSectionId.Value;
                    // Walks up through tbl_Sections2, the parent link as this loop uses it,
                    // inserting each ID at the front. Example: section 9 under 4 under 1 gives [1,
                    // 4, 9]. This always reads App.DBEntities.
                    for (tbl_Sections dbSection = App.DBEntities.tbl_Sections.FirstOrDefault(s => s.S_ID == lId); dbSection != null; dbSection = dbSection.tbl_Sections2)
                    {
                        liPath.Insert(0, dbSection.S_ID);
                    }

                    // Each item is expanded before its children are searched, because children of
                    // a collapsed item may not be loaded yet. If a step is not found, the loop
                    // stops and the deepest item found so far is used; the method still returns
                    // true.
                    foreach (long lPathId in liPath)
                    {
                        if (bExpand)
                            item.IsExpanded = true;

                        SectionViewModel section = FindSection(lProjectId.Value, lPathId, item);
                        if (section == null)
                            break;
                        item = section;
                    }
                }

                if (bExpand)
                    item.IsExpanded = true;
                if (bSelect)
                    treeViewProjects.SelectedItem = item;
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sets the date scope and the chart's timeline page to the dates of the selected project,
        /// or of the project of the selected section.
        /// </summary>
        public void SetSelectedProjectDates()
        {
            // When a section is selected, the dates come from its project.
            ProjectViewModel project = treeViewProjects.SelectedItem as ProjectViewModel;
            if (project == null && treeViewProjects.SelectedItem is SectionViewModel)
                project = ((SectionViewModel)treeViewProjects.SelectedItem).Project;
            if (project == null)
                return;

            try
            {
                // .Date drops the time of day, so both pickers show whole days.
                radDatePickerScopeStart.SelectedDate = project.Start.Date;
                radDatePickerScopeEnd.SelectedDate = project.End.Date;
                // The end picker holds an inclusive day, the timeline an exclusive finish.
                ganttChartTaskListView.SetTimelinePage(project.Start.Date, project.End.Date.AddDays(1));
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// The ID of the project a Gantt row (project, section or task) belongs to; 0 when there
        /// is none.
        /// </summary>
        public long GetCurrentProjectId(ItemBaseGanttViewModel ganttItem)
        {
            // The Tag's entity type decides the path: a project gives its own ID, and a section
            // gives its foreign key. A task goes through its section, whose navigation must be
            // loaded.
            if (ganttItem == null)
                return 0;

            if (ganttItem.Tag is tbl_Project)
                return ((tbl_Project)ganttItem.Tag).P_ID;
            if (ganttItem.Tag is tbl_Sections)
                return ((tbl_Sections)ganttItem.Tag).S_FK_P_ID;
            if (ganttItem.Tag is tbl_Task)
                return ((tbl_Task)ganttItem.Tag).tbl_Sections.S_FK_P_ID;
            return 0;
        }

        /// <summary>
        /// The project type filters can be chosen only when filters exist.
        /// </summary>
        public void EnableProjectFilters(bool bEnable)
        {
            // The combo box in the window and the one in the projects summary control are kept in
            // the same state.
            cbxProjectFilters.IsEnabled = bEnable;
            ucProjectsSummary.cbxProjectFilters.IsEnabled = bEnable;
        }

        private void MenuItemShowDepartment_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Tag must hold a boxed long. Any other type, for example an int, fails the
                // unboxing cast, and the error is only traced.
                MenuItem menuItem = (MenuItem)sender;
                long departmentId = (long)menuItem.Tag;
                ShowDepartment(departmentId);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// True only when the dialog closed with DialogResult true. A cancel, a plain close or an
        /// exception gives false.
        /// </summary>
        public bool ShowDepartment(long lDbId)
        {
            bool result = false;
            try
            {
                AddDepartmentDlg dlg = new AddDepartmentDlg();
                dlg.CurrentUserLogin = CurrentUserLogin;
                dlg.Owner = this;
                dlg.DepartmentId = lDbId;
                dlg.ShowDialog();
                result = dlg.DialogResult.HasValue && dlg.DialogResult.Value;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                result = false;
            }
            return result;
        }

        private void ListBoxDepartments_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The handler expects to be attached to list box items. Content may be a
            // DepartmentViewModel or a raw tbl_Departments entity; both open the same dialog with
            // the department's ID, and any other content is ignored.
            ListBoxItem item = (ListBoxItem)sender;

            if (item.Content is DepartmentViewModel)
            {
                DepartmentViewModel department = (DepartmentViewModel)item.Content;
                try
                {
                    AddDepartmentDlg dlg = new AddDepartmentDlg();
                    dlg.Owner = this;
                    dlg.CurrentUserLogin = CurrentUserLogin;
                    dlg.DepartmentId = department.Id;
                    dlg.ShowDialog();
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                }
            }
            else if (item.Content is tbl_Departments)
            {
                tbl_Departments department = item.Content as tbl_Departments;
                try
                {
                    AddDepartmentDlg dlg = new AddDepartmentDlg();
                    dlg.Owner = this;
                    dlg.CurrentUserLogin = CurrentUserLogin;
                    dlg.DepartmentId = department.D_ID;
                    dlg.ShowDialog();
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                }
            }
        }

        private void tabControlMainContent_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Marking the event handled stops the routed SelectionChanged from reaching handlers
            // further up. The early return covers calls made while ExpanderProjects has not been
            // assigned yet.
            e.Handled = true;
            if (sender == null || !(sender is Telerik.Windows.Controls.RadTabControl) || ExpanderProjects == null)
                return;

            Telerik.Windows.Controls.RadTabControl tabControl = (Telerik.Windows.Controls.RadTabControl)sender;
            if (tabControl.SelectedItem == null)
                return;
            if (ExpanderProjects == null)
                return;

            // The selected tab is matched by its Name, and the sidebar expander that belongs to it
            // is opened. The HRM and employee tabs share the employees expander.
            Telerik.Windows.Controls.RadTabItem tabItem = tabControl.SelectedItem as Telerik.Windows.Controls.RadTabItem;
            if (tabItem.Name.Equals("tabItemTaskView"))
            {
                ExpanderProjects.IsExpanded = true;
                return;
            }
            if (tabItem.Name.Equals("tabItemDepartmentView"))
            {
                ExpanderDepartments.IsExpanded = true;
                return;
            }
            if (tabItem.Name.Equals("tabItemHRM"))
            {
                ExpanderEmployees.IsExpanded = true;
                return;
            }
            if (tabItem.Name.Equals("tabItemEmployeeView"))
            {
                ExpanderEmployees.IsExpanded = true;
            }
        }

        private void tabControlHumanResourceManagement_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            // Same pattern for the HR tab control: only the absence scheduler tab opens the
            // employees expander. Other tabs leave the sidebar as it is.
            e.Handled = true;
            if (sender == null || !(sender is Telerik.Windows.Controls.RadTabControl) || ExpanderProjects == null)
                return;

            Telerik.Windows.Controls.RadTabControl tabControl = (Telerik.Windows.Controls.RadTabControl)sender;
            if (tabControl.SelectedItem == null)
                return;

            Telerik.Windows.Controls.RadTabItem tabItem = tabControl.SelectedItem as Telerik.Windows.Controls.RadTabItem;
            if (tabItem.Name.Equals("tabItemAbsenceScheduler"))
            {
                ExpanderEmployees.IsExpanded = true;
            }
        }

        private void MenuItemSectionNewTask_Click(object sender, RoutedEventArgs e)
        {
            // The Tag holds the section ID for the new task. Unlike the other menu handlers, this
            // one has no try block, so a Tag that Convert.ToInt64 cannot read throws to the
            // caller.
            Control control = (Control)sender;
            if (control.Tag == null)
                return;

            ShowNewTaskDlg(Convert.ToInt64(control.Tag));
        }

        private void MenuItemProjectDelete_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is MenuItem))
                return;

            MenuItem menuItem = (MenuItem)sender;
            if (!(menuItem.DataContext is ProjectViewModel))
                return;

            try
            {
                ProjectViewModel project = (ProjectViewModel)menuItem.DataContext;
                // Only root sections are passed in, because DeleteSection already recurses into
                // subsections. ToList takes a copy, since deleting changes the collection being
                // iterated.
                foreach (tbl_Sections dbSection in project.Entity.tbl_Sections.Where(s => s.S_FK_Parent_ID == null).ToList())
                {
                    DeleteSection(dbSection);
                }
                // Every mark ends in this single SaveChanges, so the project and all its sections
                // go in one save. The tree and chart are updated only after it succeeds.
                App.DBEntities.DeleteObject(project.Entity);
                App.DBEntities.SaveChanges();

                ObservableCollection<ProjectViewModel> projects = treeViewProjects.ItemsSource as ObservableCollection<ProjectViewModel>;
                if (projects != null)
                    projects.Remove(project);

                // The chart may still show rows of the deleted project, so its items are cleared.
                ganttChartTaskListView.ItemsSource = null;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                // The deleted marks are reverted before the message is shown, so a later save does
                // not repeat the failed delete; the tree keeps the project.
                DiscardPendingDeletions();
                RadWrapper.RadMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// After a failed delete, puts every entity still marked deleted in the shared context,
        /// the ones marked by the cascades included, back to unchanged, so no later save deletes
        /// them.
        /// </summary>
        private static void DiscardPendingDeletions()
        {
            // ToList takes a snapshot, so the loop does not enumerate the state manager's entries
            // while it changes their state.
            foreach (System.Data.Objects.ObjectStateEntry entry in App.DBEntities.ObjectStateManager.GetObjectStateEntries(System.Data.EntityState.Deleted).ToList())
            {
                entry.ChangeState(System.Data.EntityState.Unchanged);
            }
        }

        private void MenuItemSectionDelete_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is MenuItem))
                return;

            MenuItem menuItem = (MenuItem)sender;
            if (!(menuItem.DataContext is SectionViewModel))
                return;

            try
            {
                SectionViewModel section = (SectionViewModel)menuItem.DataContext;
                DeleteSection(section.m_section);
                // After saving, the window is refreshed rather than the section being removed from
                // the tree in place.
                App.DBEntities.SaveChanges();
                RefreshWindow(false, null, null, true);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                DiscardPendingDeletions();
                RadWrapper.RadMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Marks the section, its sub-sections and the links in which their tasks are predecessors
        /// deleted: these can't cascade in the database (self reference, second path to
        /// tbl_TaskParents). The rest goes with the rows by the model's cascades.
        /// </summary>
        private void DeleteSection(tbl_Sections dbSection)
        {
            // Subsections are marked before their parent, and the recursion reaches every level.
            // ToList copies the collection, because DeleteObject changes the related collections.
            foreach (tbl_Sections dbSubSection in dbSection.tbl_Sections1.ToList())
            {
                DeleteSection(dbSubSection);
            }
            // Only links of this section's own tasks are marked here; links of tasks in
            // subsections are marked by the recursive calls.
            foreach (tbl_TaskParents dbLink in dbSection.tbl_Task.SelectMany(t => t.tbl_TaskPredChilds).ToList())
            {
                App.DBEntities.DeleteObject(dbLink);
            }
            App.DBEntities.DeleteObject(dbSection);
        }

        private void treeViewProjects_Selected(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // A null sender is accepted and means treeViewProjects; only a non-null sender that is
            // not a RadTreeView is rejected.
            if (!(sender is Telerik.Windows.Controls.RadTreeView) && sender != null)
                return;

            Telerik.Windows.Controls.RadTreeView treeView = null;
            if (sender != null)
                treeView = (Telerik.Windows.Controls.RadTreeView)sender;
            else
                treeView = treeViewProjects;

            if (!(treeView.SelectedItem is TreeViewItemViewModel))
                return;

            FrameworkElement element = null;
            // Only a real sender gets its own wait cursor; Mouse.OverrideCursor covers the whole
            // window in both cases.
            if (sender != null)
            {
                element = (FrameworkElement)sender;
                element.Cursor = Cursors.Wait;
            }
            Mouse.OverrideCursor = Cursors.Wait;
            busyIndicator.IsBusy = true;

            TreeViewItemViewModel selectedItem = (TreeViewItemViewModel)treeView.SelectedItem;
            // The selected item is expanded so its children appear in the tree along with the
            // chart.
            selectedItem.IsExpanded = true;

            // The Proposal state given here is replaced by AppDisplayState a few lines down.
            CGanttChartAsynchDataQuery query = new CGanttChartAsynchDataQuery(ganttChartTaskListView, selectedItem, enDisplayStates.Proposal);
            query.FilterStart = radDatePickerScopeStart.SelectedDate;
            query.FilterEnd = radDatePickerScopeEnd.SelectedDate;
            query.DisplayState = AppDisplayState;
            query.CurrentLogin = CurrentUserLogin;
            query.IsImportSystem = IsImportSystem;
            query.AllowExpiredTaskModification = Properties.Settings.Default.AllowExpiredTaskModification;
            query.AllowExpiredProjectModification = Properties.Settings.Default.AllowExpiredProjectModification;
            // An indeterminate checkbox leaves the query's own default for milestones.
            if (checkBoxShowMilestones.IsChecked.HasValue)
                query.ShowMilestones = checkBoxShowMilestones.IsChecked.Value;

            // The busy indicator is cleared only after the task list has been loaded.
            // Critical-path colouring follows its checkbox, and the save flag is reset because the
            // chart now holds freshly loaded data.
            query.RefreshTaskList();
            busyIndicator.IsBusy = false;

            if (checkBoxShowCriticalPath.IsChecked.HasValue && checkBoxShowCriticalPath.IsChecked.Value)
                query.ColorizeCriticalTasksAsynchHelper();
            else
                query.UnColorizeCriticalTasksAsynchHelper();

            SetSaveRequired(false);
            if (element != null)
                element.Cursor = Cursors.Arrow;
            Mouse.OverrideCursor = null;
        }

        private void ganttChartTaskListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks on scrollbar chrome are ignored. Otherwise the clicked element's
            // DataContext is the chart's Task, whose Item is the row's view model.
            if (e.OriginalSource == null || e.OriginalSource is Microsoft.Windows.Themes.ScrollChrome)
                return;

            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element == null)
                return;

            DlhSoft.Windows.Data.Task task = element.DataContext as DlhSoft.Windows.Data.Task;
            if (task == null)
                return;

            bool handled = false;
            // TaskViewModel is tried first, and the event is marked handled only when a dialog was
            // queued.
            if (task.Item is TaskViewModel)
                handled = ShowTaskProperties((TaskViewModel)task.Item);
            else if (task.Item is ItemBaseGanttViewModel)
                handled = ShowTaskProperties((ItemBaseGanttViewModel)task.Item);

            if (handled)
                e.Handled = true;
        }

        private void GanttChartTaskListView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element == null)
                return;

            DlhSoft.Windows.Data.Task task = element.DataContext as DlhSoft.Windows.Data.Task;
            if (task == null)
                return;

            // A click on a row that is not yet selected selects its item first. When that throws,
            // no drag is started.
            if (ganttChartTaskListView.SelectedTask == null || !ganttChartTaskListView.SelectedTask.Equals(task))
            {
                if (task.Item == null)
                    return;

                try
                {
                    ganttChartTaskListView.SelectedItem = task.Item;
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    return;
                }
            }

            ListViewItem listViewItem = ACVisualTreeHelper.FindAnchestor<ListViewItem>((DependencyObject)e.OriginalSource);
            if (listViewItem == null)
                return;

            DlhSoft.Windows.Controls.TextBox effortTextBox = ACVisualTreeHelper.GetDescendantByType(listViewItem, typeof(DlhSoft.Windows.Controls.TextBox), "txtbxTaskEffort") as DlhSoft.Windows.Controls.TextBox;
            if (effortTextBox == null)
                return;

            // GetPosition is relative to the effort text box's top-left corner, so it can be
            // negative. A drag starts only within 50 units on both axes: (30, -10) passes, while
            // (80, 5) returns.
            Point position = e.GetPosition(effortTextBox);
            if (Math.Abs(position.X) > 50d || Math.Abs(position.Y) > 50d)
                return;

            if (!(task.Item is TaskViewGanttViewModel))
                return;

            TaskViewGanttViewModel taskViewModel = task.Item as TaskViewGanttViewModel;
            // Borders always allow the drag. Other elements are refused for milestones, for
            // elements with no name, and for the named thumb, icon and hover parts.
            if (!(element is Border))
            {
                if (taskViewModel.IsMilestone || string.IsNullOrEmpty(element.Name) ||
                    element.Name.Equals("CalendarIconForeground") || element.Name.Equals("MouseOverVisual") ||
                    element.Name.Equals("ThumbEllipse") || element.Name.Equals("ThumbTaskRect"))
                    return;
            }

            // DoDragDrop blocks until the drop ends, and the chart's Task object is the dragged
            // data.
            DragDrop.DoDragDrop(ganttChartTaskListView, task, DragDropEffects.Move);
        }

        /// <summary>
        /// Touch panning on the chart scrolls it both ways.
        /// </summary>
        private void ganttChartTaskListView_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            ScrollViewer scrollViewer = ACVisualTreeHelper.GetDescendantByType(sender as System.Windows.Media.Visual, typeof(ScrollViewer), null) as ScrollViewer;
            if (scrollViewer == null)
                return;

            // The offset moves against the finger, so the content follows it: a pan of 20 to the
            // right lowers the horizontal offset by 20. Handled stops further manipulation
            // handling.
            scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - e.DeltaManipulation.Translation.X);
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.DeltaManipulation.Translation.Y);
            e.Handled = true;
        }

        /// <summary>
        /// Touch panning on the task list scrolls its rows.
        /// </summary>
        private void ganttChartTaskListViewList_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            ScrollViewer scrollViewer = ACVisualTreeHelper.GetDescendantByType(sender as System.Windows.Media.Visual, typeof(ScrollViewer), null) as ScrollViewer;
            if (scrollViewer == null)
                return;

            // Only the vertical offset changes, because the list scrolls by rows.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.DeltaManipulation.Translation.Y);
            e.Handled = true;
        }

        public bool ShowTaskProperties(TaskViewModel model)
        {
            try
            {
                TaskDlg dlg = new TaskDlg();
                dlg.Owner = this;
                dlg.DisplayState = AppDisplayState;
                dlg.SectionId = model.m_dbTask.T_FK_S_ID;
                dlg.TaskId = model.T_ID;
                dlg.CurrentUserLogin = CurrentUserLogin;
                // ShowDialog is queued with BeginInvoke, so it runs after the current input
                // handling returns. True means the dialog was queued, and exceptions thrown inside
                // ShowDialog are outside this try.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => dlg.ShowDialog()));
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        public bool ShowTaskProperties(ItemBaseGanttViewModel taskItem)
        {
            try
            {
                // The Tag's entity type picks the dialog. A task opens read-only when its bar is
                // read-only in the chart.
                if (taskItem.Tag is tbl_Task)
                {
                    tbl_Task dbTask = (tbl_Task)taskItem.Tag;
                    TaskDlg dlg = new TaskDlg();
                    dlg.Owner = this;
                    dlg.DisplayState = AppDisplayState;
                    dlg.SectionId = dbTask.T_FK_S_ID;
                    dlg.TaskId = dbTask.T_ID;
                    dlg.IsReadOnly = DlhSoft.Windows.Controls.ChartViewBase.GetIsBarReadOnly(taskItem);
                    dlg.CurrentUserLogin = CurrentUserLogin;
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => dlg.ShowDialog()));
                    return true;
                }

                if (taskItem.Tag is tbl_Sections)
                {
                    tbl_Sections dbSection = (tbl_Sections)taskItem.Tag;
                    AddSection dlg = new AddSection();
                    dlg.Owner = this;
                    dlg.SectionId = Convert.ToInt64(dbSection.S_ID);
                    dlg.DisplayState = AppDisplayState;
                    dlg.CurrentUserLogin = CurrentUserLogin;
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => dlg.ShowDialog()));
                    return true;
                }

                if (taskItem.Tag is tbl_Project)
                {
                    tbl_Project dbProject = (tbl_Project)taskItem.Tag;
                    AddProjectDlg dlg = new AddProjectDlg();
                    dlg.DisplayState = AppDisplayState;
                    dlg.Owner = this;
                    dlg.ProjectId = dbProject.P_ID;
                    dlg.CurrentUserLogin = CurrentUserLogin;
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => dlg.ShowDialog()));
                    return true;
                }

                // Any other Tag returns false, so the double-click is not marked handled.
                return false;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        private void ganttChartTaskListView_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            bool saveRequired = false;
            // Saving needs a logged-in user with Write permission for the current display state;
            // otherwise it returns without a message.
            if (CurrentUserLogin == null)
                return;

            enPermission permission = CurrentUserLogin.GetPermissions(AppDisplayState);
            if (!permission.Equals(enPermission.Write))
                return;

            tbl_Project project = null;
            // Each TaskViewGanttViewModel row is written through SaveTask. The project kept is the
            // one of the last such row, and SaveProjectCalcData runs only for that project.
            foreach (DlhSoft.Windows.Data.Task task in ganttChartTaskListView.TaskManager.Tasks)
            {
                if (task.Item is TaskViewGanttViewModel)
                {
                    TaskViewGanttViewModel taskViewModel = (TaskViewGanttViewModel)task.Item;
                    project = taskViewModel.Entity.tbl_Sections.tbl_Project;
                    SaveTask(taskViewModel);
                    saveRequired = true;
                }
            }

            if (project != null)
            {
                bool projectSaved = SaveProjectCalcData(project);
                if (!saveRequired)
                    saveRequired = projectSaved;
            }

            // A single SaveChanges covers all rows. The save flag is cleared only when it
            // succeeds; a failure is only traced and the flag stays set.
            if (saveRequired)
            {
                try
                {
                    App.DBEntities.SaveChanges();
                    SetSaveRequired(false);
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                }
            }
        }
    }
}
