/*
 * Code-behind for the planner's main window. It exposes the display state, login, permission,
 * import flag and appointment colours as dependency properties that also raise
 * INotifyPropertyChanged, and it keeps the permission in step with the logged-in user and the
 * display state. It wires Telerik drag-and-drop so a selected employee, article or machine can be
 * dropped onto the gantt chart. A task-level assignment runs on the UI thread. A section- or
 * project-level assignment runs on a BackgroundWorker while a modal wait dialog is shown, and the
 * entity context is saved when it succeeds. Dragging gantt thumbs, or dropping one task's effort
 * onto another, marks the window as needing a save.
 */
using DlhSoft.Windows.Controls;
using DlhSoft.Windows.Data;
using ResourceTimePlanner.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using System.ComponentModel;
using ResourceTimePlanner.Properties;
using Task = DlhSoft.Windows.Data.Task;
using Point = System.Windows.Point;
using Telerik.Windows.Controls.Navigation;
using Telerik.Windows.Controls.Input;
using Telerik.Windows.Controls.GridView;
using ResourceTimePlanner.Dlg;
using System.ComponentModel.Design.Serialization;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using ResourceTimePlanner.Ctrl;
using ResourceTimePlanner.Ctrl.UserControls;
using System.Security.Cryptography;
using ResourceTimePlanner.Threads.Data;

namespace ResourceTimePlanner {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public partial class MainWindow : Window, System.ComponentModel.INotifyPropertyChanged

    {

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Provides a handler for when a property value changes.
        /// </summary>
        /// <param name="name"></param>
        protected void OnPropertyChanged(string name)
        {
            // The event is raised only when at least one handler is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Set to false in the constructor; the drag handlers below call SetSaveRequired(true) when
        /// the user actually changed something.
        /// </summary>
        public bool SaveRequired { get; set; }

        public bool CancelSaveRequired { get; set; }

        public DateTime? LastTouch { get; set; }

        public TreeViewItemViewModel LastTreeSelection { get; set; }
        /// <summary>
        /// Created in InitAssignmentWorkerThread and used only for section- and project-level
        /// drops. Its IsBusy flag keeps to one assignment at a time.
        /// </summary>
        private BackgroundWorker m_BgwResourceAssign;
        private BackgroundWorker m_BgwRefreshControls;
        /// <summary>
        /// A single dialog instance, created once with the worker. It is shown modally right after
        /// each section or project assignment is started.
        /// </summary>
        private WaitProgressDlg m_dlgWaitProgress;

        #region DependencyProperties

        #region AppDisplayState

        private static void OnAppDisplayStateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Permissions depend on the display state, so assigning the state through this property
        /// also recomputes CurrentUserPermission for the logged-in user. WPF bindings call SetValue
        /// directly and skip this setter, but the CurrentUserPermission getter recomputes on each
        /// read anyway.
        /// </summary>
        public enDisplayStates AppDisplayState
        {
            get { return (enDisplayStates)GetValue(AppDisplayStateProperty); }
            set
            {
                SetValue(AppDisplayStateProperty, value);
                // With no user logged in, the stored permission is left as it is.
                if (CurrentUserLogin != null)
                {
                    CurrentUserPermission = CurrentUserLogin.GetPermissions(AppDisplayState);
                }
                OnPropertyChanged("AppDisplayState");
            }
        }

        #endregion AppDisplayState

        #region IsValidLogin

        private static void OnIsValidLoginChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {

        }

        public bool IsValidLogin
        {
            get { return (bool)GetValue(IsValidLoginProperty); }
            set
            {
                SetValue(IsValidLoginProperty, value);
                OnPropertyChanged("IsValidLogin");
            }
        }

        #endregion IsValidLogin

        #region CurrentUserLogin

        /// <summary>
        /// Assigning a user recomputes the permission for the current display state. Assigning null
        /// stores null but raises no PropertyChanged and leaves the stored permission untouched.
        /// </summary>
        public HumanResourceViewModel CurrentUserLogin
        {
            get { return (HumanResourceViewModel)GetValue(CurrentUserLoginProperty); }
            set
            {
                SetValue(CurrentUserLoginProperty, value);
                if (value != null)
                {
                    CurrentUserPermission = value.GetPermissions(AppDisplayState);
                    OnPropertyChanged("CurrentUserLogin");
                }
            }
        }

        #endregion CurrentUserLogin

        #region IsImportSystem

        private static void OnIsImportSystemChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            MainWindow gantt = source as MainWindow;

            if (gantt != null)
            {

            }
        }

        public bool IsImportSystem
        {
            get { return (bool)GetValue(IsImportSystemProperty); }
            set
            {
                SetValue(IsImportSystemProperty, value);
                OnPropertyChanged("IsImportSystem");
            }
        }

        #endregion IsImportSystem

        #region CurrentUserPermission

        private static void CurrentUserPermissionChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            MainWindow gantt = source as MainWindow;

            if (gantt != null)
            {

            }
        }

        /// <summary>
        /// The getter derives the permission from CurrentUserLogin and AppDisplayState on every
        /// read, so it stays correct even when either was changed through SetValue rather than
        /// through its CLR setter.
        /// </summary>
        public enPermission CurrentUserPermission
        {
            get
            {
                // The stored value is the fallback used when nobody is logged in.
                enPermission ePermission = (enPermission)GetValue(CurrentUserPermissionProperty);
                if (CurrentUserLogin != null)
                {
                    ePermission = CurrentUserLogin.GetPermissions(AppDisplayState);
                }
                // A read writes the recomputed value back through the setter only when it differs
                // from the stored one, so a listener that reads it on PropertyChanged gets no
                // second notification. When no user is logged in, the stored value is returned
                // unchanged.
                if (!ePermission.Equals(GetValue(CurrentUserPermissionProperty)))
                    CurrentUserPermission = ePermission;

                return ePermission;
            }
            set
            {
                SetValue(CurrentUserPermissionProperty, value);
                OnPropertyChanged("CurrentUserPermission");
            }
        }

        #endregion CurrentUserPermission

        #region HolidayAppointmentsColor

        private static void HolidayAppointmentsColorChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            MainWindow main = source as MainWindow;

            if (main != null)
            {

            }
        }

        /// <summary>
        /// Stored as a plain string; nothing in this file parses or checks it.
        /// </summary>
        public string HolidayAppointmentsColor
        {
            get { return (string)GetValue(HolidayAppointmentsColorProperty); }
            set
            {
                SetValue(HolidayAppointmentsColorProperty, value);
                OnPropertyChanged("HolidayAppointmentsColor");
            }
        }

        #endregion HolidayAppointmentsColor

        #region TrainingAppointmentsColor

        private static void TrainingAppointmentsColorChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            MainWindow main = source as MainWindow;

            if (main != null)
            {

            }
        }

        public string TrainingAppointmentsColor
        {
            get { return (string)GetValue(TrainingAppointmentsColorProperty); }
            set
            {
                SetValue(TrainingAppointmentsColorProperty, value);
                OnPropertyChanged("TrainingAppointmentsColor");
            }
        }

        #endregion TrainingAppointmentsColor

        #region IllnessAppointmentsColor

        private static void IllnessAppointmentsColorChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            MainWindow main = source as MainWindow;

            if (main != null)
            {

            }
        }

        public string IllnessAppointmentsColor
        {
            get { return (string)GetValue(IllnessAppointmentsColorProperty); }
            set
            {
                SetValue(IllnessAppointmentsColorProperty, value);
                OnPropertyChanged("IllnessAppointmentsColor");
            }
        }

        #endregion IllnessAppointmentsColor

        #endregion DependencyProperties


        #region cTor

        /// <summary>
        /// InitializeComponent must run first so the named controls used below exist. The workers
        /// are created before any drop can reach OnHRTaskAssocDropInfo, which relies on them.
        /// </summary>
        public MainWindow() {
            InitializeComponent();
            // if MainWindow is not set as the MainWindow of the application, then the Closing event won't be fired.
            Application.Current.MainWindow = this;

            // The scope date pickers start from the page the gantt timeline currently shows.
            radDatePickerScopeStart.SelectedValue = ganttChartTaskListView.TimelinePageStart;
            radDatePickerScopeEnd.SelectedValue = ganttChartTaskListView.TimelinePageFinish;

            // Enable drag-and-drop of humanresources to timeline
            // (also possible with overriding AllowDrop to OnDragOver and OnDrop in the GanttChartTaskListView class as an alternative)
            RadDragAndDropManager.AddDragQueryHandler(ListBoxEmployees, OnDragQuery);
            // All three resource list boxes share the same drag-query handler, so employees,
            // articles and machines drag the same way.
            RadDragAndDropManager.AddDragQueryHandler(ListBoxArticles, OnDragQuery);
            RadDragAndDropManager.AddDragQueryHandler(ListBoxMachines, OnDragQuery);
            // The drop-query handler accepts the drop, the drop-info handler does the assignment
            // once the drop completes, and SetAllowDrop lets the gantt view take part in Telerik
            // drag-and-drop at all.
            RadDragAndDropManager.AddDropQueryHandler(ganttChartTaskListView, OnHRTaskAssocDropQuery);
            RadDragAndDropManager.AddDropInfoHandler(ganttChartTaskListView, OnHRTaskAssocDropInfo);
            RadDragAndDropManager.SetAllowDrop(ganttChartTaskListView, true);

            SaveRequired = false;
            InitAssignmentWorkerThread();
            InitCtrlRefresherThread();

            // The status bar binds directly to this window's properties, such as SaveRequired and
            // IsValidLogin.
            statBarBottom.DataContext = this;
        }
        #endregion cTor

        /// <summary>
        /// Copies the Effort of a dragged task onto the task under the drop point. Both tasks must
        /// wrap a TaskViewGanttViewModel, and read-only targets are ignored. For example, a task
        /// with effort 8h dropped onto one with 4h sets it to 8h and requires a save, while equal
        /// efforts change nothing and leave the event unhandled.
        /// </summary>
        private void ganttChartTaskListView_Drop(object sender, DragEventArgs e)
        {
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element == null)
                return;
            var dstItem = element.DataContext as Task;
            if (dstItem == null)
                return;

            DataObject obj = e.Data as DataObject;
            var srSection = obj.GetData(typeof(DlhSoft.Windows.Data.Task)) as Task;
            if (srSection == null)
                return;
            if (!(dstItem.Item is TaskViewGanttViewModel) || !(srSection.Item is TaskViewGanttViewModel))
                return;
            TaskViewGanttViewModel tge = (TaskViewGanttViewModel)dstItem.Item;
            if (tge == null)
                return;
            if (!tge.IsReadOnly)
            {
                if (!dstItem.Effort.Equals(srSection.Effort))
                {
                    dstItem.Effort = srSection.Effort;

                    SetSaveRequired(true);

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Shows Move over editable task rows and None over read-only or non-task rows. When the
        /// element under the pointer has no Task DataContext, the event is left unhandled and its
        /// effects stay unchanged.
        /// </summary>
        private void ganttChartTaskListView_DragOver(object sender, DragEventArgs e)
        {
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element == null)
                return;
            var dstItem = element.DataContext as Task;
            if (dstItem == null)
                return;

            if (!(dstItem.Item is TaskViewGanttViewModel))
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return;
            }
            TaskViewGanttViewModel tge = (TaskViewGanttViewModel)dstItem.Item;
            if (tge == null)
                return;
            if (tge.IsReadOnly)
            {
                e.Effects = DragDropEffects.None;
            }
            else
            {
                e.Effects = DragDropEffects.Move;
            }
            e.Handled = true;
        }
  
        #region SaveRequired 

        /// <summary>
        /// This handler and the three below it are identical. Each marks the plan as needing a save
        /// only when the thumb actually moved.
        /// </summary>
        private void UpdateDurationDragTaskThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // If no dragging action took place, no need for doing anything.
            if (e.HorizontalChange == 0 && e.VerticalChange == 0)
                return;

            SetSaveRequired(true);
        }

        private void UpdateCompletedDurationDragTaskThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // If no dragging action took place, no need for doing anything.
            if (e.HorizontalChange == 0 && e.VerticalChange == 0)
                return;

            SetSaveRequired(true);
        }

        private void UpdateDragTaskThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // If no dragging action took place, no need for doing anything.
            if (e.HorizontalChange == 0 && e.VerticalChange == 0)
                return;

            SetSaveRequired(true);
        }

        private void UpdateDragMilestoneThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // If no dragging action took place, no need for doing anything.
            if (e.HorizontalChange == 0 && e.VerticalChange == 0)
                return;

            SetSaveRequired(true);
        }

        #endregion SaveRequired

   

        private void OnEffortMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Runs the resource assignment for a completed Telerik drop. The dragged StackPanel only
        /// locates its parent ListBox, and that list box's SelectedItem is the resource that gets
        /// assigned. The target task is found by hit-testing under the mouse.
        /// </summary>
        private void OnHRTaskAssocDropInfo(object sender, DragDropEventArgs e)
        {
            if (e.Options.Status != DragStatus.DropComplete)
                return;

            
            StackPanel src = e.Options.Source as StackPanel;
            if (src == null)
                return;

            FrameworkElement destElement = e.Options.Destination;
            if (destElement == null)
                return;

            if (!(destElement is GanttChartTaskListView))
                return;

            GanttChartTaskListView destGanttView = destElement as GanttChartTaskListView;
            ItemsControl destControl1 = destGanttView.BaseGanttChartItemsControl;
            Point pos = Mouse.GetPosition(destControl1);

            // The chart bars are hit-tested first. If nothing is hit there, the task list part of
            // the view is tried, so a drop onto a row's grid cell also finds its task.
            HitTestResult result1 = VisualTreeHelper.HitTest(destControl1, pos);
            if (result1 == null)
            {
                destControl1 = destGanttView.BaseNodeListView;
                pos = Mouse.GetPosition(destControl1);

                result1 = VisualTreeHelper.HitTest(destControl1, pos);
            }
            if (result1 == null)
                return;

            // The exact visual hit must itself carry the Task as DataContext; a hit on an element
            // with any other DataContext ends the drop.
            FrameworkElement element = result1.VisualHit as FrameworkElement;
            if (element == null || element.DataContext == null || !(element.DataContext is Task))
                return;

            Task dstTask = element.DataContext as Task;
            if (dstTask == null)
                return;

            ListBox srcListBox = src.ParentOfType<ListBox>();
            if (srcListBox == null || srcListBox.SelectedItem == null)
                return;

            // Without assign rights and write permission for the current display state, the drop
            // does nothing.
            if (!CanAssign(AppDisplayState))
            {
                return;
            }
            tbl_HumanResources hr = null;
            tbl_ArticleResources ar= null;
            tbl_MachineResources mcr = null;
            // At most one of the three is set, in the order human, article, machine; any other
            // selected item type ends the drop.
            if (srcListBox.SelectedItem is tbl_HumanResources)
            {
                hr = srcListBox.SelectedItem as tbl_HumanResources;
            }
            else if (srcListBox.SelectedItem is tbl_ArticleResources)
            {
                ar = srcListBox.SelectedItem as tbl_ArticleResources;
            }
            else if (srcListBox.SelectedItem is tbl_MachineResources)
            {
                mcr = srcListBox.SelectedItem as tbl_MachineResources;
            }
            if (hr == null && ar == null && mcr == null)
                return;

            bool bAssigned = false;
            // A single task is assigned synchronously with a true flag. Sections and projects go
            // through the background worker with a false flag, because assigning to a whole
            // section or project may take longer.
            if (dstTask.Item is TaskViewGanttViewModel)
            {
                // assign directly to TaskView
                TaskViewGanttViewModel ganttItem = dstTask.Item as TaskViewGanttViewModel;
                // Read-only tasks and milestones never take resources.
                if (ganttItem.IsReadOnly)
                    return;
                if (ganttItem.IsMilestone)
                {
                    return;
                }
                if (hr != null)
                { bAssigned = ganttItem.AssignResource(hr, true); }
                else if (ar != null)
                { bAssigned = ganttItem.AssignResource(ar, true); }
                else if (mcr != null)
                { bAssigned = ganttItem.AssignResource(mcr, true); }
                // The task is refreshed only when the assignment reported success.
                if (bAssigned)
                {
                    RefreshTask(ganttItem.Entity);
                }
            }
            else if (dstTask.Item is SectionViewGanttViewModel)
            {
                var ganttSectionItem = dstTask.Item as SectionViewGanttViewModel;

                // AsssignData carries the resource and target to the worker and brings IsOk and
                // ProjectId back to the completion handler.
                AsssignData data = new AsssignData();
                data.HrToAssign = hr;
                data.ArToAssign = ar;
                data.MrToAssign = mcr;
                data.GanttItem = ganttSectionItem;
                // A drop made while an earlier assignment is still running is silently ignored.
                if (m_BgwResourceAssign.IsBusy)
                    return;
                // The worker must start before ShowDialog, because ShowDialog blocks this handler
                // until the dialog closes. Any exception from showing it is traced and swallowed,
                // so the drop handler returns normally.
                m_BgwResourceAssign.RunWorkerAsync(data);
                try
                {
                    m_dlgWaitProgress.ShowDialog();
                }
                catch (Exception exp)
                {
                    System.Diagnostics.Trace.TraceError(exp.ToString());
                }
            }
            else if (dstTask.Item is ProjectViewGanttViewModel)
            {
                var ganttProjectItem = dstTask.Item as ProjectViewGanttViewModel;
                
                AsssignData data = new AsssignData();

                data.HrToAssign = hr;
                data.ArToAssign = ar;
                data.MrToAssign = mcr;
                data.GanttItem = ganttProjectItem;
                if (m_BgwResourceAssign.IsBusy)
                    return;
                m_BgwResourceAssign.RunWorkerAsync(data);
                try
                {
                    m_dlgWaitProgress.ShowDialog();
                }
                catch (Exception exp)
                {
                    System.Diagnostics.Trace.TraceError(exp.ToString());
                }
            }
        }

        /// <summary>
        /// Resources may be assigned by a logged-in user whose groups allow assigning and who may
        /// write in the given display state.
        /// </summary>
        public bool CanAssign(enDisplayStates enState)
        {
            // Without a logged-in user, nothing can be assigned.
            if (CurrentUserLogin == null)
                return false;

            // Both conditions are needed: the CanAssignRes flag alone is not enough if the user
            // may only read in this state.
            return CurrentUserLogin.CanAssignRes && CurrentUserLogin.GetPermissions(enState).Equals(enPermission.Write);
        }

        /// <summary>
        /// Accepts any destination query whose destination and original source are framework
        /// elements. All real checks, such as the target type, read-only state and rights, happen
        /// later in OnHRTaskAssocDropInfo.
        /// </summary>
        private void OnHRTaskAssocDropQuery(object sender, DragDropQueryEventArgs e)
        {
            var destElement = e.Options.Destination as FrameworkElement;
            if (e.Options.Status == DragStatus.DropDestinationQuery && destElement != null)
            {
                FrameworkElement element = e.OriginalSource as FrameworkElement;
                if (element == null)
                    return;

                e.QueryResult = true;
                e.Handled = true;
            }
        }

        private void InitAssignmentWorkerThread()
        {
            // Wires DoWork, completion and progress handlers onto one worker, and creates the wait
            // dialog used alongside it.
            m_BgwResourceAssign = new BackgroundWorker();
            m_BgwResourceAssign.DoWork += bgwResourceAssign_DoWork;
            m_BgwResourceAssign.RunWorkerCompleted += bgwResourceAssign_RunWorkerCompleted;
            m_BgwResourceAssign.ProgressChanged += bgwHrAssign_ProgressChanged;
            m_dlgWaitProgress = new WaitProgressDlg();
        }

        /// <summary>
        /// Runs on a worker thread. It assigns the resource to the section or project, records the
        /// owning project's id, and saves the shared entity context when the assignment succeeded.
        /// </summary>
        private void bgwResourceAssign_DoWork(object sender, DoWorkEventArgs e)
        {
            // An argument that is not AsssignData yields a null Result, which the completion
            // handler receives.
            e.Result = null;
            if (!(e.Argument is AsssignData))
                return;

            AsssignData data = e.Argument as AsssignData;
            if (data.GanttItem is SectionViewGanttViewModel)
            {
                var ganttSectionItem = data.GanttItem as SectionViewGanttViewModel;
                if (data.HrToAssign != null)
                { data.IsOk = ganttSectionItem.AssignResource(data.HrToAssign, false); }
                else if (data.ArToAssign != null)
                { data.IsOk = ganttSectionItem.AssignResource(data.ArToAssign, false); }
                else if (data.MrToAssign != null)
                { data.IsOk = ganttSectionItem.AssignResource(data.MrToAssign, false); }
                // For a section the project id comes from its parent project; for a project it is
                // the project's own id.
                data.ProjectId = ganttSectionItem.Entity.tbl_Project.P_ID;
            }
            else if (data.GanttItem is ProjectViewGanttViewModel)
            {
                var ganttProjectItem = data.GanttItem as ProjectViewGanttViewModel;
                if (data.HrToAssign != null)
                { data.IsOk = ganttProjectItem.AssignResource(data.HrToAssign, false); }
                else if (data.ArToAssign != null)
                { data.IsOk = ganttProjectItem.AssignResource(data.ArToAssign, false); }
                else if (data.MrToAssign != null)
                { data.IsOk = ganttProjectItem.AssignResource(data.MrToAssign, false); }
                data.ProjectId = ganttProjectItem.Entity.P_ID;
            }

            // Nothing is saved when the assignment failed. A failing SaveChanges turns IsOk to
            // false, and the exception itself is discarded.
            if (data.IsOk)
            {
                try
                {
                    App.DBEntities.SaveChanges();
                    data.IsOk = true;
                }
                catch (Exception)
                {
                    data.IsOk = false;
                }
            }
            // The same AsssignData instance is returned, carrying the outcome to
            // RunWorkerCompleted on the UI thread.
            e.Result = data;
        }

    }
}
