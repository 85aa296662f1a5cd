/*
 * Handles the main window's Gantt chart and project tree. It covers wheel scrolling, keeping the
 * employee scheduler in step with the selected employee, opening the new-task dialog, hiding
 * projects, sections and tasks, flagging unsaved edits, and reloading chart rows from database
 * entities. Hiding runs through MenuItemHideTaskList_Click: it confirms with the user, calls
 * HideGanttItem or HideTreeViewModel, may empty the chart, and logs the action. CancelSaveRequired
 * is shared state: hide and refresh code sets it true while rows are rebuilt so SetSaveRequired
 * ignores the change events this raises, then clears it. The refresh and save methods each build a
 * new CGanttChartAsynchDataQuery over the chart, configure it, run one operation and then drop it.
 */
using DlhSoft.Windows.Controls;
using DlhSoft.Windows.Data;
using ResourceTimePlanner.Ctrl;
using ResourceTimePlanner.Dlg;
using ResourceTimePlanner.Logging;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Properties;
using ResourceTimePlanner.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.RichTextBoxUI;
using Telerik.Windows.Documents.FormatProviders.Rtf;
using Telerik.Windows.Documents.Model;
using RadWrapper;

namespace ResourceTimePlanner
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Scrolls the surrounding projectTreeScroller itself instead of letting the tree scroll.
        /// The handler expects e to be a MouseWheelEventArgs; any other argument type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        private void ProjectsTreeMouseScrollingHandler(object sender, RoutedEventArgs e)
        {
            MouseWheelEventArgs we = (MouseWheelEventArgs)e;

            double delta = we.Delta;
            double vertOffset = projectTreeScroller.VerticalOffset;

            // Delta is positive when the wheel turns away from the user, so it is subtracted to
            // move toward the top. Example: offset 300 and delta 120 give a new offset of 180;
            // delta -120 gives 420.
            projectTreeScroller.ScrollToVerticalOffset(vertOffset - delta);

            // Marking the event handled stops it routing further, so the wheel does not scroll
            // anything else as well.
            e.Handled = true;
        }
       
        private void ganttChartTaskListView_TaskActivated(object sender, TaskActivatedEventArgs e)
        {
        }

        /// <summary>
        /// Shows the selected employee in the employee scheduler, for the range it shows, as
        /// RefreshWindow builds it for the first employee.
        /// </summary>
        private void ListBoxEmployees_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection or an item of another type gives null, and the scheduler keeps
            // showing the previous employee.
            tbl_HumanResources employee = ListBoxEmployees.SelectedItem as tbl_HumanResources;
            if (employee == null)
                return;

            try
            {
                // The third argument is true when the current login cannot add shifts.
                CShiftsSchedulerViewModel vmEmployeeScheduler = new CShiftsSchedulerViewModel(new HumanResourceViewModel(employee), AppDisplayState, !CurrentUserLogin.CanAddShifts);
                // Loads data for exactly the range the scheduler already shows, before the view
                // model is bound as DataContext.
                vmEmployeeScheduler.Refresh(EmployeeScheduler.Scheduler.VisibleRange.Start, EmployeeScheduler.Scheduler.VisibleRange.End);
                EmployeeScheduler.DataContext = vmEmployeeScheduler;

                // Every view definition gets the same department filter, so switching views keeps
                // the grouping consistent.
                foreach (ViewDefinitionBase vdi in EmployeeScheduler.Scheduler.ViewDefinitions)
                {
                    vdi.GroupFilter = vmEmployeeScheduler.DepartmentFilter;
                }
                EmployeeScheduler.SetDayStartAndEndTime();
            }
            catch (Exception ex)
            {
                // Errors are only traced. Steps that ran before the exception, such as setting the
                // DataContext, are not undone.
                Trace.TraceError(ex.ToString());
            }
        }

        private void MenuItemAppOptions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AppSettingsDlg dlg = new AppSettingsDlg();
                dlg.Owner = this;
                dlg.ShowDialog();
                // Runs after the modal dialog closes whatever the user chose, because ShowDialog's
                // result is not checked.
                RestoreAppSettings();
            }
            catch (System.Exception)
            {
                
            }
        }

    
        /// <summary>
        /// Click für Buttons im TaskListView für 2 BackgroundTasks
        /// Aktiviert den Dialog 'Task-Kind anlegen'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemAddTaskChild_Click(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the element actually clicked. In the chart's row template, its
            // DataContext is the row's Task wrapper, whose Item is the Gantt view model.
            FrameworkElement senderFClicked = e.OriginalSource as FrameworkElement;

            if (senderFClicked == null)
                return;

            object senderOClicked = senderFClicked.DataContext;

            // A non-Panel element with no DataContext stops here. A Panel with a null DataContext
            // continues, the cast yields null, and the check below returns.
            if (!(senderFClicked is Panel) && senderOClicked == null)
                return;

            // The direct cast throws InvalidCastException when the DataContext is anything other
            // than a Task.
            Task task = (Task)senderOClicked;

            if (task == null)
                return;

            // A task row creates a child of that task in the task's own section. A section row
            // creates a top-level task in that section. Rows of any other type do nothing.
            if (task.Item is TaskViewGanttViewModel)
            {
                TaskViewGanttViewModel task2 = (TaskViewGanttViewModel)task.Item;

                ShowNewTaskDlg(task2.Entity.tbl_Sections.S_ID, task2.Entity);

                return;
            }


            if (task.Item is SectionViewGanttViewModel)
            {
                SectionViewGanttViewModel section2 = (SectionViewGanttViewModel)task.Item;

                ShowNewTaskDlg(section2.Entity.S_ID);

                return;
            }
        }

        private void MenuItemAddTaskChildList_Click(object sender, RoutedEventArgs e)
        {
 
            // Works like MenuItemAddTaskChild_Click, but reads the chart's selected item, which is
            // the Gantt view model itself rather than a Task wrapper.
            if (ganttChartTaskListView.SelectedItem == null)
                return;

            object senderOClicked = ganttChartTaskListView.SelectedItem;

            if (senderOClicked is TaskViewGanttViewModel)
            {

                TaskViewGanttViewModel task2 = (TaskViewGanttViewModel)senderOClicked;

                ShowNewTaskDlg(task2.Entity.tbl_Sections.S_ID, task2.Entity);

                return;
            }

            if (senderOClicked is SectionViewGanttViewModel)
            {
                SectionViewGanttViewModel section2 = (SectionViewGanttViewModel)senderOClicked;

                ShowNewTaskDlg(section2.ID);

                return;
            }
        }

        /// <summary>
        /// Opens TaskDlg modally for a new child of parentTask in section lSectionId. It returns
        /// true once the dialog closes, whatever the user did, and false only when an exception was
        /// thrown and traced.
        /// </summary>
        protected bool ShowNewTaskDlg(long lSectionId, tbl_Task parentTask)
        {
            try
            {
                TaskDlg cDlgTask = new TaskDlg();
                cDlgTask.Owner = this;
                cDlgTask.DisplayState = AppDisplayState;
                cDlgTask.CurrentUserLogin = this.CurrentUserLogin;

                cDlgTask.ParentTask = parentTask;
                cDlgTask.SectionId = lSectionId;

                cDlgTask.ShowDialog();

                return true;

            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Overload for a task with no parent. Unlike the parent overload, it presets both effort
        /// fields to 0 before the dialog is shown.
        /// </summary>
        protected bool ShowNewTaskDlg(long lSectionId)
        {
            try
            {
                TaskDlg cDlgTask = new TaskDlg();
                cDlgTask.Owner = this;
                cDlgTask.DisplayState = AppDisplayState;

                cDlgTask.SectionId = lSectionId;

                cDlgTask.CurrentUserLogin = this.CurrentUserLogin;

                cDlgTask.TextBoxEffortHours.Value = 0.0;
                cDlgTask.TextBoxEffortMinutes.Value = 0.0;

                cDlgTask.ShowDialog();

                return true;

            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        private void treeViewProjects_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e != null)
            {
                // A pure deselection, with only removed items, is ignored so nothing is reloaded
                // for an empty selection. A null e, used by direct calls, skips this check.
                if (e.AddedItems.Count == 0 && e.RemovedItems.Count > 0)
                    return;

            }

            // Starts as changed. It becomes false only when the last and current selections are
            // the same kind and have the same id, so a first selection or a switch from project to
            // section always counts as changed.
            bool bChanged = true;

            if (LastTreeSelection != null)
            {
                if (LastTreeSelection is ProjectViewModel)
                {
                    ProjectViewModel lastPro = LastTreeSelection as ProjectViewModel;
                    ProjectViewModel currPro = treeViewProjects.SelectedItem as ProjectViewModel;

                    if (lastPro != null && currPro != null)
                    {
                        // Compares database ids rather than references, so two different
                        // view-model objects for one P_ID count as the same project.
                        long currProId = lastPro.Entity.P_ID;

                        if (currProId.Equals(currPro.Entity.P_ID))
                            bChanged = false;
                    }
                }
                else
                    if (LastTreeSelection is SectionViewModel)
                    {
                        SectionViewModel lastSec = LastTreeSelection as SectionViewModel;
                        SectionViewModel currSec = treeViewProjects.SelectedItem as SectionViewModel;

                        if (lastSec != null && currSec != null)
                        {
                            // Sections are matched the same way, by the S_ID of their underlying
                            // m_section entity.
                            if (lastSec.m_section.S_ID.Equals(currSec.m_section.S_ID))
                                bChanged = false;
                        }
                    }
            }

            // Saved before the date update so the next call compares against this selection. It is
            // null when the selected item is not a TreeViewItemViewModel.
            LastTreeSelection = treeViewProjects.SelectedItem as TreeViewItemViewModel;

            // Project dates are recalculated only when the selection moved to a different project
            // or section.
            if(bChanged)
                SetSelectedProjectDates();

            // The selected-node handler runs every time, even when the selection is unchanged.
            treeViewProjects_Selected(sender, null);
        }

      
        private void MenuItemGoToTaskList_Click(object sender, RoutedEventArgs e)
        {
            if (ganttChartTaskListView.SelectedItem == null)
                return;

            try
            {
                // Scrolls the chart's timeline to the selected row's finish date, or to its start
                // date when the finish date is not a valid SQL date. When neither date is valid,
                // nothing moves.
                object                   item        = ganttChartTaskListView.SelectedItem;

                if (item is ItemBaseGanttViewModel)
                {
                    ItemBaseGanttViewModel   ganttItem   = (ItemBaseGanttViewModel)item;

                    if (RenvoLinUtils.isValidSqlDate(ganttItem.Finish))
                        ganttChartTaskListView.ScrollTo(ganttItem.Finish);
                    else if (RenvoLinUtils.isValidSqlDate(ganttItem.Start))
                        ganttChartTaskListView.ScrollTo(ganttItem.Start);
                }
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

        }
            
        /// <summary>
        /// The item to hide is taken from the menu item's Tag first, then from the Task behind a
        /// clicked Panel (the chart's context menu), and last from the chart's selected item.
        /// </summary>
        private void MenuItemHideTaskList_Click(object sender, RoutedEventArgs e)
        {
            if (sender == null)
                return;

            MenuItem menuItem    = sender as MenuItem;

            if (menuItem == null)
                return;

            // Only users with Write permission get here; anyone else gets no prompt and nothing is
            // hidden.
            if (!(CurrentUserPermission.Equals(enPermission.Write)))
                return;

            {
                object selectedItem = menuItem.Tag;

                if (selectedItem == null)
                {
                    // ContextMenü
                    FrameworkElement senderFClicked = e.OriginalSource as FrameworkElement;

                    if (senderFClicked != null)
                    {
                        object senderOClicked = senderFClicked.DataContext;

                        if (senderFClicked is Panel && senderOClicked != null)
                        {
                            // The Panel's DataContext is cast straight to Task, so a Panel bound
                            // to some other object throws here.
                            Task task = (Task)senderOClicked;
                            selectedItem = task.Item;
                        }
                    }
                }

                if (selectedItem == null)
                    selectedItem = (object)ganttChartTaskListView.SelectedItem;

                if (selectedItem == null)
                    return;

                string strHideMessage    = string.Empty; // Sicherheitsabfrage
                string strItemId         = string.Empty;
                string strItemName       = string.Empty;
                bool   bIsObject         = false;
                enLogTypes enType        = enLogTypes.TypeHideProject;
                // lProId names the project that owned the hidden item and decides below whether
                // the chart is emptied.
                long lProId              = 0;

                // Projekt Id
                if (selectedItem is ItemBaseGanttViewModel)
                    lProId = GetCurrentProjectId(selectedItem as ItemBaseGanttViewModel);

                
                
                if (selectedItem is TaskViewGanttViewModel || selectedItem is TaskViewModel)
                {
                    enType = enLogTypes.TypeHideTask;

                    if (selectedItem is TaskViewGanttViewModel)
                    {
                        TaskViewGanttViewModel task = selectedItem as TaskViewGanttViewModel;
                        strItemName   = task.Content;
                        strItemId     = task.Number;
                        // bIsObject marks a Gantt row, so hiding goes through HideGanttItem, which
                        // edits both the chart and the tree. Tree nodes go through
                        // HideTreeViewModel.
                        bIsObject     = true;
                    }
                    else
                        if (selectedItem is TaskViewModel)
                        {  
                            TaskViewModel task = selectedItem as TaskViewModel;
                            strItemName = task.TaskName;
                            strItemId = task.TaskNumber;

                            lProId = task.ProjectId;
                        }
                
                        
                    strHideMessage      = ResourceTimePlanner.Properties.Resources.TaskHideMessage;
                }
                else if (selectedItem is SectionViewGanttViewModel || selectedItem is SectionViewModel)
                {
                    enType = enLogTypes.TypeHideSection;

                    if (selectedItem is SectionViewGanttViewModel)
                    {
                        SectionViewGanttViewModel section = selectedItem as SectionViewGanttViewModel;
                        strItemName = section.Content;
                        strItemId   = section.Number;
                        bIsObject   = true;
                    }
                    else
                        if (selectedItem is SectionViewModel)
                        {   
                            SectionViewModel section = selectedItem as SectionViewModel;
                            strItemName = section.SectionName;
                            strItemId = section.SectionNumber;

                            lProId = section.Project.P_ID;
                        }
            

                    strHideMessage = ResourceTimePlanner.Properties.Resources.SectionHideMessage;
                }
                else if (selectedItem is ProjectViewGanttViewModel || selectedItem is ProjectViewModel)
                {
                    enType = enLogTypes.TypeHideProject;

                    if (selectedItem is ProjectViewGanttViewModel)
                    {
                        ProjectViewGanttViewModel project = selectedItem as ProjectViewGanttViewModel;
                        strItemName      = project.Content;
                        strItemId        = project.Number;
                        bIsObject        = true;

                        // The chart's ItemsSource is detached before a project row is hidden.
                        ganttChartTaskListView.ItemsSource = null;
                    }
                    else
                        if (selectedItem is ProjectViewModel)
                        {
                            ProjectViewModel project = selectedItem as ProjectViewModel;
                            strItemName = project.ProjectName;
                            strItemId = project.ProjectNumber;

                            lProId = project.P_ID;
                        }
                

                    strHideMessage = ResourceTimePlanner.Properties.Resources.ProjectHideMessage;
                }


                // The resource text is formatted with "number - name", for example "P-17 -
                // Rollout". If the item matched none of the three kinds, the message stays empty
                // and the prompt shows no text.
                strHideMessage = string.Format(strHideMessage, strItemId + " - " + strItemName);
                MessageBoxResult messageBoxResult = RadMessageBox.Show(this, strHideMessage, ResourceTimePlanner.Properties.Resources.Question, MessageBoxButton.YesNo, MessageBoxImage.Question);

                // Only an explicit No cancels; any other result goes ahead with the hide.
                if (messageBoxResult.Equals(MessageBoxResult.No))
                    return;

                // Blocks SetSaveRequired while rows are removed, so hiding does not mark the plan
                // as unsaved. It is reset at the end of the method.
                CancelSaveRequired = true;
                bool bShow = false;

                if(bIsObject)
                    bShow = HideGanttItem(selectedItem as ItemBaseGanttViewModel);
                else
                    bShow = HideTreeViewModel(selectedItem as TreeViewItemViewModel);

                // alle Tasks sind versteckt --> aktuelles Projekt zurücksetzen
                if (ganttChartTaskListView.TaskManager.Tasks.Count > 0)
                {
                    // When the first Gantt row is the project that owned the hidden item and no
                    // visible task rows are left, the whole chart is replaced by an empty
                    // TaskManager. lProId stays 0 when no
                    // project id could be found, so this branch then only matches a project whose
                    // P_ID is 0.
                    ProjectViewGanttViewModel project = ganttChartTaskListView.TaskManager.Tasks[0].Item as ProjectViewGanttViewModel;

                    if (project != null)
                    {
                        if(project.Entity.P_ID.Equals(lProId) && !ganttChartTaskListView.TaskManager.Tasks.Cast<Task>().Any(t => t.Item is TaskViewGanttViewModel && t.IsVisible))
                             ganttChartTaskListView.TaskManagerSource = new TaskManager();
                    }
                }
               
                // The action is logged only when the hide reported success, using the same "number
                // - name" text as the prompt.
                if(bShow)
                    CUserActionDbLogger.LogActionStat(enType, CurrentUserLogin, strItemId + " - " + strItemName);

                CancelSaveRequired = false;
            }
        }


        /// <summary>
        /// Collects the item, all of its descendants and, when it is the only child, its parent
        /// section. It hides the item, removes every collected row from the chart, and removes
        /// matching project or section nodes from the tree. It then lets RemoveUnusedGanttObjects
        /// empty a chart with only the project left. It returns false when the chart or item is
        /// missing or a step throws.
        /// </summary>
        public bool HideGanttItem(ItemBaseGanttViewModel ganttItem) 
        {
            if (ganttChartTaskListView == null)
                return false;

            List<ItemBaseGanttViewModel> liRemoveItems = new List<ItemBaseGanttViewModel>();

            ItemBaseGanttViewModel       selItem       = ganttItem;

            if (selItem == null)
                return false;

            // get next upper item
            Task t                       = ganttChartTaskListView.GetTask(selItem);

            // Example: section S holds only task T. Hiding T also removes S so no empty section
            // row is left. A parent that is not a section is never added.
            if (t.Parent != null && t.Parent.Children != null && t.Parent.Children.Count() == 1)
            {
                // remove the section, when the last or only task child is hided
                ItemBaseGanttViewModel parent    = t.Parent.Item as ItemBaseGanttViewModel;

                if (parent != null)
                {
                    if (parent is SectionViewGanttViewModel)
                        liRemoveItems.Add(parent);
                }
            }

            // get all next lower items
            if (t.Children != null)
                RemoveGanttChilds(t, ref liRemoveItems);

            // Only the selected item is marked invisible; its descendants and parent section are
            // just removed from the chart.
            selItem.SetVisibility(false);
            liRemoveItems.Add(selItem);

            try
            {
                foreach (ItemBaseGanttViewModel gItem in liRemoveItems)
                {
                    ganttChartTaskListView.TaskManager.Tasks.RemoveItem(gItem);
     
                    // remove project node from treeview
                    if (gItem is ProjectViewGanttViewModel)
                    {
                        // Project nodes are found in the tree by P_ID, and section nodes through
                        // their project and S_ID. Task rows have no tree node removed here.
                        ProjectViewModel vmPro = FindProject(((ProjectViewGanttViewModel)gItem).Entity.P_ID);

                        if (vmPro != null)
                            RemoveTreeViewItem(vmPro);
                    }
                    else
                        if (gItem is SectionViewGanttViewModel)
                        {
                            SectionViewGanttViewModel     vmGanttSect = gItem as SectionViewGanttViewModel;

                            ProjectViewModel              vmPro       = FindProject(vmGanttSect.Entity.S_FK_P_ID);
                            SectionViewModel              vmSec       = vmPro.FindSectionById(vmGanttSect.Entity.S_ID);

                            if (vmSec != null)
                                RemoveTreeViewItem(vmSec);
                        }
                }

                RemoveUnusedGanttObjects();

                return true;
            }
            catch(System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }

        }

        /// <summary>
        /// Converts the tree node to its Gantt view model and asks that to hide. The tree node is
        /// removed only when SetVisibility returns true. Chart rows are not touched here, and any
        /// other node type returns false.
        /// </summary>
        public bool HideTreeViewModel(TreeViewItemViewModel vmItem)
        {
            if (vmItem == null)
                return false;

            bool bRemove = false;
            
            if (vmItem is ProjectViewModel)
            {
                ProjectViewModel vmPro = vmItem as ProjectViewModel;

                ProjectViewGanttViewModel ganttPro = vmPro.ToGanttViewModel();

                if(ganttPro != null)
                    bRemove = ganttPro.SetVisibility(false);
            }
            else
                if(vmItem is SectionViewModel)
                {
                    SectionViewModel vmSec = vmItem as SectionViewModel;

                    SectionViewGanttViewModel ganttBg = vmSec.ToGanttViewModel();
                 
                    if(ganttBg != null)
                        bRemove = ganttBg.SetVisibility(false);
                }
                else
                    if(vmItem is TaskViewModel)
                    {
                        TaskViewModel vmTask = vmItem as TaskViewModel;

                        TaskViewGanttViewModel ganttTask = vmTask.ToGanttViewModel();

                        if(ganttTask != null)
                            bRemove = ganttTask.SetVisibility(false);
                    }

            if (bRemove)
                RemoveTreeViewItem(vmItem);

            return bRemove;
        }
        /// <summary>
        /// Post-order walk: each child's descendants are added before the child. Example: T has
        /// child A, and A has child B, so the list gains B, then A. T itself is added by the
        /// caller.
        /// </summary>
        protected void RemoveGanttChilds(Task tCurrent, ref List<ItemBaseGanttViewModel> liRemoveItems)
        {
            if (tCurrent.Children == null)
                return;

            foreach (Task t in tCurrent.Children)
            {
                RemoveGanttChilds(t, ref liRemoveItems);

                ItemBaseGanttViewModel item = t.Item as ItemBaseGanttViewModel;
                if (item != null)
                    liRemoveItems.Add(item);
            }
        }

        /// <summary>
        /// Empties the chart when it holds nothing beyond a leading project row. That means one
        /// row, or up to three rows when ShowDelimiterMilestones is on. Example: with the setting
        /// on, three rows starting with a project are cleared, but four rows are kept. An empty
        /// chart, or one whose first row is not a project, is left alone.
        /// </summary>
        public void RemoveUnusedGanttObjects()
        {
            int iNodeCount = 1;

            if(Settings.Default.ShowDelimiterMilestones == true)
                iNodeCount = 3;

            if (ganttChartTaskListView.TaskManager.Tasks.Count == 0 || ganttChartTaskListView.TaskManager.Tasks.Count > iNodeCount)
                return;

            ProjectViewGanttViewModel project = ganttChartTaskListView.TaskManager.Tasks[0].Item as ProjectViewGanttViewModel;

            if (project == null)
                return;

            ganttChartTaskListView.TaskManager.Tasks.ClearItems();
        }

        private void OnDragQuery(object sender, DragDropQueryEventArgs e)
        {
            // Only drags that start on a StackPanel inside a ListBox get a payload. The payload is
            // the list's selected item, and the cue shows that item with the list's own item
            // template.
            StackPanel panel   = e.Options.Source as StackPanel;
            ListBox    listBox = panel.ParentOfType<ListBox>();

            if (e.Options.Status == DragStatus.DragQuery && listBox != null)
            {
                e.Options.Payload = listBox.SelectedItem;
                ContentControl dragCue       = new ContentControl();
                dragCue.ContentTemplate      = listBox.ItemTemplate;
                dragCue.Content              = listBox.SelectedItem;
                e.Options.DragCue            = dragCue;
                e.Options.ArrowCue           = RadDragAndDropManager.GenerateArrowCue();
            }

            // The drag query is approved only when the pointer is not over a ScrollBar, so
            // pressing on a scroll bar does not start a drag.
            ScrollBar scrollBar = e.GetElement<ScrollBar>(e.Options.CurrentDragPoint);
            if (scrollBar == null)
            {
                e.QueryResult = true;
            }
        }
    

     
        private void ganttChartTaskListView_NewPredecessor(object sender, NewItemEventArgs e)
        {
            // Parameters is expected to be an object array whose first element is the predecessor;
            // ParentItem is the successor.
            TaskViewGanttViewModel taskPred = ((object[])e.Parameters)[0] as TaskViewGanttViewModel;
            TaskViewGanttViewModel taskSucc = e.ParentItem as TaskViewGanttViewModel;

            if (taskPred != null && taskSucc != null)
            {
                 // A link is rejected when the predecessor finishes after the successor starts.
                 // Example: predecessor finish 16:00 and successor start 08:00 the same day is
                 // cancelled, while equal times are accepted.
                 if(taskPred.Finish > taskSucc.Start)
                 {
                     e.Cancel = true;
                     return;
                 }

                 taskPred.Successors.Add(taskSucc);
            }
            
            // Reached for every link that was not cancelled, including links where either end is
            // not a task row, in which case no successor is recorded.
            SetSaveRequired(true);
        }

        private void ganttChartTaskListView_PredecessorActivated(object sender, PredecessorActivatedEventArgs e)
        {

        }

        private void txtContent_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {

            // Flags unsaved changes only for an initialized DlhSoft TextBox whose new text is
            // non-empty and has at least one change, so clearing a field to empty does not flag
            // it.
            if (!(sender is DlhSoft.Windows.Controls.TextBox))
                return;

            if (!((DlhSoft.Windows.Controls.TextBox)sender).IsInitialized)
                return;

            if (String.IsNullOrEmpty(((DlhSoft.Windows.Controls.TextBox)sender).Text))
                return;

            if (e.Changes.Count > 0)
            {
                SetSaveRequired(true);
            }
        }

        private void dtpStart_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Date changes flag unsaved work only when the picker is initialized and the row
            // behind it is a task. Section and project rows are ignored.
            if (!(sender is RadDateTimePicker))
                return;

            // Context

            FrameworkElement senderFClicked = e.OriginalSource as FrameworkElement;

            if (senderFClicked == null)
                return;

            Task task = senderFClicked.DataContext as Task;

            if (task == null)
                return;

            // dtp

            RadDateTimePicker dateTimePicker = sender as RadDateTimePicker;
            if (!dateTimePicker.IsInitialized)
                return;

            if (!(task.Item is TaskViewGanttViewModel))
                return;

            SetSaveRequired(true);
        }

        private void chkbxIsMilestone_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!(sender is System.Windows.Controls.CheckBox))
                return;

            System.Windows.Controls.CheckBox chkbx = sender as System.Windows.Controls.CheckBox;
            // Clicks raised before the check box has initialized are ignored.
            if(!chkbx.IsInitialized)
                return;

            SetSaveRequired(true);
        }

        private void checkBoxShowCriticalPath_Click(object sender, RoutedEventArgs e)
        {
            if (! (sender is System.Windows.Controls.CheckBox))
                return;

            System.Windows.Controls.CheckBox checkShowCriticalPath = sender as System.Windows.Controls.CheckBox;

            

            // A fresh query helper colours or uncolours the critical tasks to match the check box.
            // An indeterminate (null) state uncolours them.
            CGanttChartAsynchDataQuery gChartDataQueryAsynch = new CGanttChartAsynchDataQuery(ganttChartTaskListView, AppDisplayState);

            if (checkShowCriticalPath.IsChecked == true)
                gChartDataQueryAsynch.ColorizeCriticalTasksAsynchHelper();
            else
                gChartDataQueryAsynch.UnColorizeCriticalTasksAsynchHelper();

            gChartDataQueryAsynch = null;
        }

        private void checkBoxShowHidden_Click(object sender, RoutedEventArgs e)
        {
            // Reset hidden tasks

            foreach (Task t in ganttChartTaskListView.TaskManager.Tasks)
            {
                if (t.IsVisible == false)
                    t.IsVisible = true;
            }
        }


        public void SetSaveRequired(bool bSaveMode)
        {
            // While CancelSaveRequired is set, nothing changes at all, including a request to
            // clear the unsaved state.
            if (CancelSaveRequired)
                return;
                   

            // FindResource throws when the "sbbtnSave" resource is missing. It is looked up before
            // the branch because both branches use it.
            Storyboard storyboard = (Storyboard)this.FindResource("sbbtnSave");

            // Showing the label and image, running the storyboard and setting SaveRequired all
            // happen together, and are undone together in the else branch.
            if (bSaveMode)
            {
                LabelUnsavedChanges.Visibility = Visibility.Visible;
                ImageUnsavedChanges.Visibility = Visibility.Visible;

                storyboard.Begin();
                SaveRequired = true;
            }
            else
            {
                LabelUnsavedChanges.Visibility = Visibility.Hidden;
                ImageUnsavedChanges.Visibility = Visibility.Hidden;

                storyboard.Stop();
                SaveRequired = false;
            }
        }

        public bool RefreshTask(tbl_Task dbTask)
        {
            CancelSaveRequired = true;

            // Child tasks are refreshed first, recursively, so a task's chart row is rebuilt only
            // after all of its descendants.
            foreach(tbl_Task taChild in dbTask.tbl_TaskChilds)
            {
                RefreshTask(taChild);
            }

            CGanttChartAsynchDataQuery gChartDataQueryAsynch = new CGanttChartAsynchDataQuery(ganttChartTaskListView, AppDisplayState);

            // The query needs the login, import flag, display state and both expired-modification
            // settings before RefreshTask runs.
            gChartDataQueryAsynch.CurrentLogin                          = CurrentUserLogin;
            gChartDataQueryAsynch.IsImportSystem                        = IsImportSystem;
            gChartDataQueryAsynch.DisplayState                          = AppDisplayState;         
            gChartDataQueryAsynch.AllowExpiredTaskModification          = Settings.Default.AllowExpiredTaskModification;
            gChartDataQueryAsynch.AllowExpiredProjectModification       = Settings.Default.AllowExpiredProjectModification;

            bool bRet = gChartDataQueryAsynch.RefreshTask(dbTask);

            // When the row refresh fails, the selected tree node's handler runs again to reload
            // the chart.
            if(!bRet)
                treeViewProjects_Selected(null, null);

            gChartDataQueryAsynch = null;

            CancelSaveRequired  = false;

            // The separate task list control is refreshed for the same T_ID as well.
            ucTaskList.RefreshTask(dbTask.T_ID);

            CancelSaveRequired  = false;
            
            return bRet;
        }


        /// <summary>
        /// Delegates to the entity overload, which also walks Entity's child tasks.
        /// </summary>
        public bool RefreshTask(TaskViewGanttViewModel vmTask)
        {
            return RefreshTask(vmTask.Entity);
        }


        /// <summary>
        /// Loads the general task list again for its date range, e.g. after a task was created.
        /// </summary>
        public void RebindTaskList()
        {
            // Replaces the task list's DataContext with tasks loaded for its current start and end
            // dates.
            ucTaskList.DataContext = TaskViewModel.GetTasks(ucTaskList.TaskListStartDate, ucTaskList.TaskListEndDate);
        }

        /// <summary>
        /// Configures the query as the task refresh does, but refreshes the task's parent rows and
        /// does not touch the task list control.
        /// </summary>
        public bool RefreshTaskParents(tbl_Task dbTask)
        {
            CancelSaveRequired = true;

            CGanttChartAsynchDataQuery gChartDataQueryAsynch = new CGanttChartAsynchDataQuery(ganttChartTaskListView, AppDisplayState);

            gChartDataQueryAsynch.CurrentLogin              = CurrentUserLogin;
            gChartDataQueryAsynch.IsImportSystem            = IsImportSystem;

            gChartDataQueryAsynch.AllowExpiredTaskModification = Settings.Default.AllowExpiredTaskModification;
            gChartDataQueryAsynch.AllowExpiredProjectModification = Settings.Default.AllowExpiredProjectModification;
            
            gChartDataQueryAsynch.DisplayState = AppDisplayState;

            bool bRet = gChartDataQueryAsynch.RefreshTaskParents(dbTask);

            gChartDataQueryAsynch = null;
            CancelSaveRequired  = false;

            return bRet;
        }

        public bool RefreshTask(tbl_Sections dbSec)
        {
            CancelSaveRequired = true;

            CGanttChartAsynchDataQuery gChartDataQueryAsynch = new CGanttChartAsynchDataQuery(ganttChartTaskListView, AppDisplayState);

            // Only the login and import flag are set before the section row is refreshed.
            gChartDataQueryAsynch.CurrentLogin = CurrentUserLogin;
            gChartDataQueryAsynch.IsImportSystem = IsImportSystem;

            bool bRet = gChartDataQueryAsynch.RefreshSection(dbSec);

            gChartDataQueryAsynch = null;
            CancelSaveRequired = false;

            return bRet;
        }


        public bool RefreshTask(SectionViewGanttViewModel vmSec)
        {
            return RefreshTask(vmSec.Entity);
        }

     

        public bool RefreshTask(tbl_Project dbPro)
        {
            CancelSaveRequired = true;

            CGanttChartAsynchDataQuery gChartDataQueryAsynch = new CGanttChartAsynchDataQuery(ganttChartTaskListView, AppDisplayState);

            gChartDataQueryAsynch.CurrentLogin = CurrentUserLogin;
            gChartDataQueryAsynch.IsImportSystem = IsImportSystem;

            // Refreshes the project's chart row, then the projects summary control for the same
            // P_ID.
            bool bRet = gChartDataQueryAsynch.RefreshProject(dbPro);

            gChartDataQueryAsynch = null;

            ucProjectsSummary.RefreshProject(dbPro.P_ID);

            CancelSaveRequired = false;

            return bRet;
        }

     
        public bool RefreshTask(ProjectViewGanttViewModel vmPro)
        {
            return RefreshTask(vmPro.Entity);
        }

        /// <summary>
        /// Saves the project's calculated data through the query, then refreshes the matching tree
        /// node. The save result is returned unchanged.
        /// </summary>
        public bool SaveProjectCalcData(tbl_Project project)
        {
            CGanttChartAsynchDataQuery gChartDataQueryAsynch = new CGanttChartAsynchDataQuery(ganttChartTaskListView, AppDisplayState);
             
            bool bRet = gChartDataQueryAsynch.SaveProjectCalcData(project);

            ProjectViewModel vmPro = FindProject(project.P_ID);
            vmPro.Refresh();

            return bRet;
        }

        public bool SaveTaskCalcData(tbl_Task task)
        {
            CGanttChartAsynchDataQuery gChartDataQueryAsynch = new CGanttChartAsynchDataQuery(ganttChartTaskListView, AppDisplayState);

            // Saves the task's calculated data and returns the query's result.
            return gChartDataQueryAsynch.SaveTaskCalcData(task);
        }
    }
}
